/*
 * Holds the whole state of a two-player card match and runs its turns, combat and card-effect
 * dispatch. Nearly every public member is static and forwards to one current instance behind
 * model; CreateCopy pushes that instance onto oldModels and swaps in a deep copy with no Gameplay
 * link, and CleanupTesting pops it back. Sides are 0 and 1: plain accessors read curSide and Enemy
 * ones read 1 - curSide, so several methods switch curSide and then restore it. Update drives the
 * timed phases, _GameStateActivate does each phase's entry work, and the broadcast methods poll
 * every card in play for hooks, bonuses and vetoes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System; //<-- to get DateTime ::

public class GameModel
{
	/// <summary>
	/// Phases set by _GameStateActivate and advanced by Update. victory, defeat and tie are end
	/// states: they pass the input, animation and lock guards that drop every other request, and
	/// once one is reached only the victory/defeat pair can still turn into tie. waiting polls the
	/// lobby, initializing picks the starting side, and discard ends the turn one second after
	/// entry.
	/// </summary>
	public enum GameStateType
	{
		initializing,
		dealing,
		draw,
		sacrifice,
		action,
		target,
		discard,
		victory,
		defeat,
		tie,
		
		waiting, 
	}			
	
	/// <summary>
	/// Index (0 or 1) of the side that plain accessors such as GetHero, HandCount and GetAlly read;
	/// the Enemy accessors use 1 - curSide. EndTurn flips it, and helpers like Draw and
	/// GetRelativeScore set it temporarily and put it back.
	/// </summary>
	int curSide;
	/// <summary>
	/// True on models built by the copy constructor. Attack checks it to resolve combat at once
	/// instead of starting the animation coroutine.
	/// </summary>
	bool _isSimulating = false;
	
	/// <summary>
	/// The instance behind every static member. The first GameModel constructed while it is empty
	/// claims it, the model getter creates one lazily, and CreateCopy and CleanupTesting replace
	/// it.
	/// </summary>
	static GameModel _model = null;
	Gameplay _game = null;
	GameStateType gameState;
	/// <summary>
	/// Raised by EndTurn for its whole sequence so that state changes requested by turn-end and
	/// turn-start hooks are dropped, except victory, defeat and tie; EndTurn lowers it just before
	/// activating draw itself.
	/// </summary>
	bool _lockGameState = false;
	
	int _turnCounter = 0;
	/// <summary>
	/// Static, so one instance is shared by the live model and every copy rather than being part of
	/// the copied state.
	/// </summary>
	public static ShadowEraCard drawDamage = new ShadowEraCard(0, 0);
	/// <summary>
	/// Set by Cast when a cost is paid from a hero's shadow energy; Cast then fires
	/// OnUsedShadowEnergy for zero-target plays. Attack and entering the action phase reset it.
	/// </summary>
	public static bool usedShadowEnergy = false;
	
	/// <summary>
	/// Reads and replaces the list on the current model. Assigning swaps the list reference, while
	/// UnhighlightCards clears the list in place.
	/// </summary>
	public static List<ShadowEraCard> highlightedCards {
		get { return model._highlightedCards; }
		set { model._highlightedCards = value; }
	}
	List<ShadowEraCard> _highlightedCards = new List<ShadowEraCard>();
	
	/// <summary>
	/// Seconds spent in the current state. Update adds frame time except while doingAttackAnimation
	/// is set, and every accepted state change resets it to 0; the waiting, dealing and draw
	/// handlers also rewind it themselves.
	/// </summary>
	float _stateTime = 0;
	/// <summary>
	/// Combat and targeting scratch state shared by Cast, Attack, the attack parts and card code
	/// through the static properties below. Cast stores the casting card here as the attacker while
	/// its targets are being picked.
	/// </summary>
	ShadowEraCard __attacker = null;
	ShadowEraCard __target = null;
	bool __isMultipleTargets = false;
	int __targetsNeeded = 0;
	int __targetsPicked = 0;
	/// <summary>
	/// Set by _Attack_Setup and cleared by _Attack_Cleanup. While set, _GameStateActivate ignores
	/// every request except end states, Update freezes stateTime, and Draw skips the hand refresh.
	/// </summary>
	bool __doingAttackAnimation = false;
	/// <summary>
	/// Set during the first strike when the target is sent back to hand or is left disabled;
	/// _Attack_Part2 and its animation then skip retaliation. Cleared again by setup and cleanup.
	/// </summary>
	bool __abortCombat = false;
	/// <summary>
	/// Holds 1 or 2 while the matching attack part runs, readable through attackPart by anything
	/// called during that part.
	/// </summary>
	int _attackPart = 0;
	bool __isAbility = false;
	bool __isAttacking = false;
	
	/// <summary>
	/// Parallel queues: index k of each list forms one pending attack. QueueAttack appends to both
	/// together, and the draw phase in Update consumes one pair per second from the front, removing
	/// both entries together.
	/// </summary>
	List<ShadowEraCard> queuedAttackers = new List<ShadowEraCard>();
	List<ShadowEraCard> queuedTargets = new List<ShadowEraCard>();
	
	/// <summary>
	/// Equipment looked up once in _Attack_Setup and reused by both strike parts, the animations
	/// and the unparenting in _DoAttackAnimation; these fields are not refreshed if a piece breaks
	/// during the combat.
	/// </summary>
	ShadowEraCard attackerWeapon;
	ShadowEraCard attackerArmor;
	ShadowEraCard targetWeapon;
	ShadowEraCard targetArmor;
			
	/// <summary>
	/// Per-side zones indexed by side number (0 or 1). Both constructors fill every list slot, so
	/// the arrays never hold null lists; hero slots stay null until SetHero fills them.
	/// </summary>
	ShadowEraCard[] hero = new ShadowEraCard[2];
	List<ShadowEraCard>[] allies = new List<ShadowEraCard>[2];
	List<ShadowEraCard>[] items = new List<ShadowEraCard>[2];
	List<ShadowEraCard>[] resources = new List<ShadowEraCard>[2];
	List<ShadowEraCard>[] hand = new List<ShadowEraCard>[2];
	public List<ShadowEraCard>[] deck = new List<ShadowEraCard>[2];
	List<ShadowEraCard>[] graveyard = new List<ShadowEraCard>[2];
	/// <summary>
	/// Hand limit per side, 7 on construction; Draw does nothing when the hand is exactly at this
	/// size.
	/// </summary>
	int[] maxHandSize = new int[2];
	int[] cardBack = new int[2];
	bool[] canViewTopCard = new bool[2];
	
	/// <summary>
	/// Backing store for available mana. The copy constructor sets enabled to false on its own
	/// store before writing mana into it, and Update calls data.Update every frame.
	/// </summary>
	EncryptedData data = new EncryptedData();
	/// <summary>
	/// Available mana is not a plain field: it is read and written through data under one fixed
	/// integer key, so every access goes through EncryptedData's GetInt and SetInt.
	/// </summary>
	int _availableMana
	{
		get { return data.GetInt(8372); }
		set { data.SetInt(8372, value); }
	}
	
	public GameModel()
	{
		// Only a model built while no current model exists becomes the current one; later
		// constructions leave model unchanged until something assigns it.
		if (_model == null) {
			_model = this; // temp
		}
		
		// Empty zones for both sides, a hand limit of 7, the top-card view flag off and card back
		// 0.
		for (int side = 0; side < 2; side++) {
			allies[side] = new List<ShadowEraCard>();
			items[side] = new List<ShadowEraCard>();
			resources[side] = new List<ShadowEraCard>();
			hand[side] = new List<ShadowEraCard>();
			deck[side] = new List<ShadowEraCard>();
			graveyard[side] = new List<ShadowEraCard>();
			maxHandSize[side] = 7;
			canViewTopCard[side] = false;
			cardBack[side] = 0;
		}
	}
	
	/// <summary>
	/// Builds the copy used by CreateCopy: every card in every zone and both heroes goes through
	/// ShadowEraCard's copy constructor, so the copy's lists hold their own card objects. The copy
	/// has no Gameplay link and isSimulating is true, so while it is current every branch guarded
	/// by game being non-null is skipped and Attack resolves synchronously.
	/// </summary>
	public GameModel(GameModel copy)
	{
		// Disabled before _availableMana is written further down, so the copied mana goes into a
		// disabled store.
		data.enabled = false;
			
		// Each list is pre-sized to the source count here and filled in the second pass below.
		for (int side = 0; side < 2; side++) {
			allies[side] = new List<ShadowEraCard>(copy.allies[side].Count);
			items[side] = new List<ShadowEraCard>(copy.items[side].Count);
			resources[side] = new List<ShadowEraCard>(copy.resources[side].Count);
			hand[side] = new List<ShadowEraCard>(copy.hand[side].Count);
			deck[side] = new List<ShadowEraCard>(copy.deck[side].Count);
			graveyard[side] = new List<ShadowEraCard>(copy.graveyard[side].Count);
		}
		
		for (int side = 0; side < 2; side++) {
			maxHandSize[side] = copy.maxHandSize[side];
			if (copy.hero[side] != null) {
				hero[side] = new ShadowEraCard(copy.hero[side]);
			}
			
			for (int i = 0; i < copy.allies[side].Count; i++) {
				allies[side].Add(new ShadowEraCard(copy.allies[side][i]));
			}
			
			for (int i = 0; i < copy.items[side].Count; i++) {
				items[side].Add(new ShadowEraCard(copy.items[side][i]));
			}
			
			for (int i = 0; i < copy.resources[side].Count; i++) {
				resources[side].Add(new ShadowEraCard(copy.resources[side][i]));
			}
			
			for (int i = 0; i < copy.hand[side].Count; i++) {
				hand[side].Add(new ShadowEraCard(copy.hand[side][i]));
			}
			
			for (int i = 0; i < copy.deck[side].Count; i++) {
				deck[side].Add(new ShadowEraCard(copy.deck[side][i]));
			}
			
			for (int i = 0; i < copy.graveyard[side].Count; i++) {
				graveyard[side].Add(new ShadowEraCard(copy.graveyard[side][i]));
			}
			
			maxHandSize[side] = copy.maxHandSize[side];
			cardBack[side] = copy.cardBack[side];
		}
		
		curSide = copy.curSide;
		// With _game null, the static game property returns null while this copy is current, so
		// camera moves, highlighting and animations are skipped.
		_game = null;
		_availableMana = copy._availableMana;
		_highlightedCards = new List<ShadowEraCard>();
		gameState = copy.gameState;
		_turnCounter = copy._turnCounter;
		_stateTime = copy._stateTime;
		_isSimulating = true;
	}
	
	public static bool isSimulating
	{
		get { return model._isSimulating; }
		set { model._isSimulating = value; }
	}
	
	/// <summary>
	/// Creates a model on first read when none exists. Setting it replaces the instance that every
	/// static member reads and writes.
	/// </summary>
	public static GameModel model {
		get {
			if (_model == null) {
				_model = new GameModel();
			}
			return _model; 
		}
		set { _model = value; }
	}
	
	/// <summary>
	/// The Gameplay scene object; null on copies and when no scene is attached, and most UI work in
	/// this class checks it for null first.
	/// </summary>
	public static Gameplay game {
		get { return model._game; }
		set { model._game = value; }
	}
	
	public static GameModel.GameStateType CurGameState()
	{
		return model.gameState;
	}
	
	public static bool lockGameState {
		get { return model._lockGameState; }
		set { model._lockGameState = value; }
	}
	
	public static int availableMana {
		get { return model._availableMana; }
		set { model._availableMana = value; }
	}
	
	public static int turnCounter {
		get { return model._turnCounter; }
		set { model._turnCounter = value; }
	}
	
	public static float stateTime {
		get { return model._stateTime; }
		set { model._stateTime = value; }
	}
	
	public static ShadowEraCard attacker {
		get { return model.__attacker; }
		set { model.__attacker = value; }
	}
	
	public static ShadowEraCard target {
		get { return model.__target; }
		set { model.__target = value; }
	}
	
	public static bool isMultipleTargets {
		get { return model.__isMultipleTargets; }
		set { model.__isMultipleTargets = value; }
	}
	
	public static int targetsNeeded {
		get { return model.__targetsNeeded; }
		set { model.__targetsNeeded = value; }
	}
	
	public static int targetsPicked {
		get { return model.__targetsPicked; }
		set { model.__targetsPicked = value; }
	}
	
	public static bool doingAttackAnimation {
		get { return model.__doingAttackAnimation; }
		set { model.__doingAttackAnimation = value; }
	}
	
	public static bool abortCombat {
		get { return model.__abortCombat; }
		set { model.__abortCombat = value; }
	}
	
	public static int attackPart {
		get { return model._attackPart; }
		set { model._attackPart = value; }
	}
	
	public static bool isAbility {
		get { return model.__isAbility; }
		set { model.__isAbility = value; }
	}
	
	public static bool isAttacking {
		get { return model.__isAttacking; }
		set { model.__isAttacking = value; }
	}
	
	/// <summary>
	/// Pushes the current model onto oldModels, makes a deep copy current and rebuilds the
	/// highlight list on the copy. Each call needs a matching CleanupTesting to bring the previous
	/// model back. More than 100 stacked copies logs an error and requests the discard state.
	/// </summary>
	public static void CreateCopy()
	{
		GameModel newModel = new GameModel(model);
		GameModel oldModel = model;
		oldModels.Add(oldModel);
		model = newModel;
		GetActionReadyCards();
		if (oldModels.Count > 100) {
			Debug.LogError("****** Too many GameModel copies detected. Aborting...");
			GameStateActivate(GameModel.GameStateType.discard);
		}
	}
	/// <summary>
	/// Stack of models displaced by CreateCopy; the last element is the one CleanupTesting
	/// restores.
	/// </summary>
	public static List<GameModel> oldModels = new List<GameModel>();
	
	/// <summary>
	/// Restores the most recently pushed model, dropping the current one, then rebuilds highlights
	/// for it. With oldModels empty the index is -1 and the list indexer throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static void CleanupTesting()
	{
		model = oldModels[oldModels.Count - 1];
		oldModels.RemoveAt(oldModels.Count - 1);
		GetActionReadyCards();
	}
	
	public static int CurSide()
	{
		return model.curSide;
	}
	
	public static void SetCurSide(int side)
	{
		model.curSide = side;
	}
	
	/// <summary>
	/// Sets the card back of curSide, not of a chosen side.
	/// </summary>
	public static void SetCardBack(int backNo) 
	{
		model.cardBack[model.curSide] = backNo;
	}
	
	public static int CardBack(int side)
	{
		return model.cardBack[side];
	}
	
	/// <summary>
	/// A null card clears the current side's hero; any other card is stored under its own
	/// ownerSide, whichever side is current.
	/// </summary>
	public static void SetHero(ShadowEraCard card)
	{
		if (card == null) {
			model.hero[model.curSide] = null;
		} else {
			model.hero[card.ownerSide] = card;
		}
	}
	
	public static ShadowEraCard GetHero()
	{
		return model.hero[model.curSide];
	}
	
	public static ShadowEraCard GetEnemyHero()
	{
		return model.hero[1 - model.curSide];
	}
	
	public static ShadowEraCard GetFirstHero()
	{
		return model.hero[0];
	}
	
	public static ShadowEraCard GetSecondHero()
	{
		return model.hero[1];
	}
	
	/// <summary>
	/// Looks up by the card's ownerSide, so it returns the hero of whoever owns an ally, item or
	/// the hero itself.
	/// </summary>
	public static ShadowEraCard GetHero(ShadowEraCard card) {
		return model.hero[card.ownerSide];
	}
	
	//---------------------------------------------
	//- SIDE 
	//---------------------------------------------
	
	//- ALLIES -------------------------------------
	
	public static void AddAlly(ShadowEraCard card)
	{
		// The new ally is exhausted and gets its own OnSummoned first, then every other ally and
		// every item is notified, current side first and then the other side, regardless of which
		// side owns the card. The card skips itself among allies, and summonedAlready is set only
		// after all notifications have run.
		model.allies[card.ownerSide].Add(card);
		card.SetExhausted(true);
		card.OnSummoned(card);
		
		int _originalSide = CurSide();
		for (int i = 0; i < model.allies[_originalSide].Count; i++) {
			ShadowEraCard refCard = model.allies[_originalSide][i];
			if (card == refCard) {
				continue; // cards should not effect themselves?
			}
			refCard.OnSummoned(card);
		}
		for (int i = 0; i < model.items[_originalSide].Count; i++) {
			ShadowEraCard refCard = model.items[_originalSide][i];
			refCard.OnSummoned(card);
		}
		
		_originalSide = 1 - _originalSide;
		for (int i = 0; i < model.allies[_originalSide].Count; i++) {
			ShadowEraCard refCard = model.allies[_originalSide][i];
			if (card == refCard) {
				continue; // cards should not effect themselves?
			}
			refCard.OnSummoned(card);
		}
		for (int i = 0; i < model.items[_originalSide].Count; i++) {
			ShadowEraCard refCard = model.items[_originalSide][i];
			refCard.OnSummoned(card);
		}
		
		card.summonedAlready = true;
	}
	
	public static void RemoveAlly(ShadowEraCard card)
	{
		model.allies[card.ownerSide].Remove(card);
	}
	
	public static int EnemyAlliesCount()
	{
		return model.allies[1 - model.curSide].Count;
	}
	
	public static ShadowEraCard GetEnemyAlly(int index)
	{
		return model.allies[1 - model.curSide][index];
	}
	
	public static int AlliesCount(int side)
	{
		return model.allies[side].Count;
	}
	
	public static int AlliesCount()
	{
		return model.allies[model.curSide].Count;
	}
	
	public static ShadowEraCard GetAlly(int side, int index)
	{
		return model.allies[side][index];
	}
	
	public static ShadowEraCard GetAlly(int index)
	{
		return model.allies[model.curSide][index];
	}
	
	public static bool AlliesContains(ShadowEraCard card)
	{
		return model.allies[card.ownerSide].Contains(card);
	}
	
	/// <summary>
	/// Only heroes carry weapons here: null or non-hero cards get null. Returns the first
	/// non-exhausted weapon in the owner's items, so an exhausted weapon is treated as absent in
	/// combat; GetArmor below follows the same rule for armor.
	/// </summary>
	public static ShadowEraCard GetWeapon(ShadowEraCard card)
	{
		if (card == null || card.cardType != CardTypeEnum.Hero) {
			return null;
		}
		
		for (int i = 0; i < model.items[card.ownerSide].Count; i++) {
			ShadowEraCard itemCard = model.items[card.ownerSide][i];
			if (itemCard.cardType == CardTypeEnum.Weapon) {
				if (!itemCard.isExhausted) {
					return itemCard;
				}
			}
		}
		return null;
	}
	
	public static ShadowEraCard GetArmor(ShadowEraCard card)
	{
		if (card == null || card.cardType != CardTypeEnum.Hero) {
			return null;
		}
		
		for (int i = 0; i < model.items[card.ownerSide].Count; i++) {
			ShadowEraCard itemCard = model.items[card.ownerSide][i];
			if (itemCard.cardType == CardTypeEnum.Armor) {
				if (!itemCard.isExhausted) {
					return itemCard;
				}
			}
		}
		return null;
	}
	
	//- ITEMS -------------------------------------
	
	public static void AddItem(ShadowEraCard card)
	{
		// A side keeps one weapon and one armor: each existing item of the same type is dealt 999
		// damage before the new card is appended, so the new card is never hit. Example: with a
		// weapon already in items, adding a second weapon damages the first by 999 and then adds
		// the second.
		if (card.cardType == CardTypeEnum.Weapon) {
			for (int i = 0; i < model.items[card.ownerSide].Count; i++) {
				if (model.items[card.ownerSide][i].cardType == CardTypeEnum.Weapon) {
					model.items[card.ownerSide][i].Damage(999);
				}
			}
		} else if (card.cardType == CardTypeEnum.Armor) {
			for (int i = 0; i < model.items[card.ownerSide].Count; i++) {
				if (model.items[card.ownerSide][i].cardType == CardTypeEnum.Armor) {
					model.items[card.ownerSide][i].Damage(999);
				}
			}
		}
		
		model.items[card.ownerSide].Add(card);
	}
	
	public static void RemoveItem(ShadowEraCard card)
	{
		model.items[card.ownerSide].Remove(card);
	}
	
	public static int EnemyItemsCount()
	{
		return model.items[1 - model.curSide].Count;
	}
	
	public static ShadowEraCard GetEnemyItem(int index)
	{
		return model.items[1 - model.curSide][index];
	}
	
	public static int ItemsCount(int side)
	{
		return model.items[side].Count;
	}
	
	public static int ItemsCount()
	{
		return model.items[model.curSide].Count;
	}
	
	public static ShadowEraCard GetItems(int side, int index)
	{
		return model.items[side][index];
	}
	
	public static ShadowEraCard GetItems(int index)
	{
		return model.items[model.curSide][index];
	}
	
	public static bool ItemsContains(ShadowEraCard card)
	{
		return model.items[card.ownerSide].Contains(card);
	}
	
	//- RESOURCES -------------------------------------
	
	public static void AddResource(ShadowEraCard card)
	{
		// Moves a hand card into resources. SetCard(0, ...) marks it ready: UpdateAvailableMana
		// counts resources whose cardNumber is 0, Cast sets spent ones to -1, and EndTurn resets
		// them to 0.
		RemoveHand(card);
		model.resources[card.ownerSide].Add(card);
		card.SetCard(0, card.ownerSide);
		card.HighlightCard(false);
	}
	
	public static void RemoveResource(ShadowEraCard card)
	{
		model.resources[card.ownerSide].Remove(card);
	}
	
	public static int ResourcesCount()
	{
		return model.resources[model.curSide].Count;
	}
	
	public static int EnemyResourcesCount()
	{
		return model.resources[1 - model.curSide].Count;
	}
	
	public static ShadowEraCard GetResource(int i)
	{
		return model.resources[model.curSide][i];
	}
	
	public static ShadowEraCard GetEnemyResource(int i)
	{
		return model.resources[1 - model.curSide][i];
	}
	
	/// <summary>
	/// Checks the current side's resources, not the card owner's as the hand and ally checks do.
	/// </summary>
	public static bool ResourcesContains(ShadowEraCard card)
	{
		return model.resources[model.curSide].Contains(card);
	}
	
	public static bool EnemyResourcesContains(ShadowEraCard card)
	{
		return model.resources[1 - model.curSide].Contains(card);
	}
	
	//- HAND -------------------------------------
	
	public static void AddHand(ShadowEraCard card)
	{
		// Doubles as a move into the hand: after adding to the owner's hand it removes the card
		// from that side's deck, allies and items, which is how Draw takes the top card off the
		// deck. Graveyard and resources are not touched.
		model.hand[card.ownerSide].Add(card);
		RemoveDeck(card);
		RemoveAlly(card);
		RemoveItem(card);
	}
	
	public static void RemoveHand(ShadowEraCard card)
	{
		model.hand[card.ownerSide].Remove(card);
	}
	
	public static int HandCount()
	{
		return model.hand[model.curSide].Count;
	}
	
	public static int EnemyHandCount()
	{
		return model.hand[1 - model.curSide].Count;
	}
	
	public static int HandCount(int side)
	{
		return model.hand[side].Count;
	}
	
	public static bool HandContains(ShadowEraCard card)
	{
		return model.hand[card.ownerSide].Contains(card);
	}
	
	public static bool EnemyHandContains(ShadowEraCard card)
	{
		return model.hand[1 - model.curSide].Contains(card);
	}
	
	public static ShadowEraCard GetHand(int i)
	{
		return model.hand[model.curSide][i];
	}
	
	public static ShadowEraCard GetEnemyHand(int i)
	{
		return model.hand[1 - model.curSide][i];
	}
	
	public static void SortHand()
	{
		// Orders the current hand by set, then card number, then list position. Key = set * 100000
		// + number * 10 + index; for set value 1, number 57 at index 3 the key is 100000 + 570 + 3
		// = 100573. The index is read from the list while it is being sorted and is added as a
		// tie-breaker between copies of the same card.
		model.hand[model.curSide].Sort(delegate(ShadowEraCard o1, ShadowEraCard o2) { 
			int a = ((int)o1.cardSet * 100000 + o1.cardNumber * 10 + model.hand[model.curSide].IndexOf(o1));
			int b = ((int)o2.cardSet * 100000 + o2.cardNumber * 10 + model.hand[model.curSide].IndexOf(o2));
			return a - b; 
		});
	}
	
	//- DECK -------------------------------------
	
	public static void ShuffleDeck(int seed)
	{
		// creates same shuffled deck every time for testing
		int oldSeed = UnityEngine.Random.seed;
		// UnityEngine.Random is global, so the caller's seed value is saved before seeding and
		// written back after the shuffle.
		UnityEngine.Random.seed = seed;
		ShuffleDeck();
		UnityEngine.Random.seed = oldSeed;
	}
	
	public static void ShuffleDeck()
	{
		// Builds a random permutation by repeatedly moving a random card from the current side's
		// deck into a new list until the deck is empty. The deck slot then points at the new list,
		// so a reference held to the old list is left empty.
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		
		while (model.deck[model.curSide].Count > 0) {
			int i = UnityEngine.Random.Range(0, model.deck[model.curSide].Count);
			cards.Add(model.deck[model.curSide][i]);
			model.deck[model.curSide].RemoveAt(i);
		}
		
		model.deck[model.curSide] = cards;
	}
	
	public static void AddDeck(ShadowEraCard card)
	{
		model.deck[card.ownerSide].Add(card);
	}
	
	public static int DeckCount()
	{
		return model.deck[model.curSide].Count;
	}
	
	public static int EnemyDeckCount()
	{
		return model.deck[1 - model.curSide].Count;
	}
	
	public static int DeckCount(int side)
	{
		return model.deck[side].Count;
	}
	
	public static void RemoveDeck(ShadowEraCard card)
	{
		model.deck[card.ownerSide].Remove(card);
	}
	
	public static ShadowEraCard GetDeck(int i)
	{
		return model.deck[model.curSide][i];
	}
	
	public static ShadowEraCard GetEnemyDeck(int i)
	{
		return model.deck[1 - model.curSide][i];
	}
	
	public static bool DeckContains(ShadowEraCard card)
	{
		return model.deck[card.ownerSide].Contains(card);
	}
	
	public static bool EnemyDeckContains(ShadowEraCard card)
	{
		return model.deck[1 - model.curSide].Contains(card);
	}
	
	// -------------------------
	
	public static bool IsCardOrphaned(ShadowEraCard card)
	{
		// A card counts as orphaned when it is in none of its owner's hand, items or allies and
		// not in its original owner's graveyard; deck, resources and the hero slot are not among
		// the zones checked.
		if (HandContains(card)) {
			return false;
		}
		
		if (ItemsContains(card)) {
			return false;
		}
		
		if (AlliesContains(card)) {
			return false;
		}
		
		if (GraveyardContains(card)) {
			return false;
		}
		
		return true;
	}
	
	//- GRAVE -------------------------------------
	
	public static void AddGraveyard(ShadowEraCard card)
	{
		// Removes the card from every board and hand zone of its current owner, then files it
		// under its original owner. Removing before adding keeps it in that graveyard once and
		// moves it to the end; SetCard is then called with its current number and the original
		// owner. The deck is not searched.
		RemoveAlly(card);
		model.items[card.ownerSide].Remove(card);
		model.resources[card.ownerSide].Remove(card);
		model.hand[card.ownerSide].Remove(card);		
		
		model.graveyard[card.originalOwner].Remove(card);
		model.graveyard[card.originalOwner].Add(card);
		card.SetCard(card.cardNumber, card.originalOwner);
		
		// A card with a scene object is detached from any parent, such as the camera during
		// combat, and reset to unit scale.
		if (card.gameObject != null) {
			card.gameObject.transform.parent = null;
			card.gameObject.transform.localScale = new Vector3(1, 1, 1);
		}
	}
	
	public static void RemoveGraveyard(ShadowEraCard card)
	{
		// Removes from both the current and the original owner's graveyard, since AddGraveyard
		// files by originalOwner while ownerSide may differ.
		model.graveyard[card.ownerSide].Remove(card);
		model.graveyard[card.originalOwner].Remove(card);
	}
	
	public static int GraveyardCount(int side)
	{
		return model.graveyard[side].Count;
	}
	
	public static int GraveyardCount()
	{
		return model.graveyard[model.curSide].Count;
	}
	
	public static int EnemyGraveyardCount()
	{
		return model.graveyard[1 - model.curSide].Count;
	}
	
	public static bool GraveyardContains(ShadowEraCard card)
	{
		// Looks in the original owner's graveyard, matching where AddGraveyard files cards.
		return model.graveyard[card.originalOwner].Contains(card);
	}
	
	public static ShadowEraCard GetGraveyard(int side, int i)
	{
		return model.graveyard[side][i];
	}
	
	public static ShadowEraCard GetGraveyard(int i)
	{
		return model.graveyard[model.curSide][i];
	}
	
	public static ShadowEraCard GetEnemyGraveyard(int i)
	{
		return model.graveyard[1 - model.curSide][i];
	}
	
	//- OTHER -------------------------------------
	
	public static int MaxHandSize()
	{
		// Limit for the current side; Draw compares the hand count against it.
		return model.maxHandSize[model.curSide];
	}
	
	public static int MaxHandSize(int side)
	{
		return model.maxHandSize[side];
	}
	
	public static bool CanViewTopCard()
	{
		return model.canViewTopCard[model.curSide];
	}
	
	public static void SetCanViewTopCard(bool setting)
	{
		model.canViewTopCard[model.curSide] = setting;
	}
	
	public static bool CanViewEnemyHand()
	{
		// Only the current side's items are asked; the next method asks the enemy's items on the
		// enemy's behalf.
		for (int i = 0; i < ItemsCount(); i++) {
			if (GetItems(i).cardScript.CanViewEnemyHand(model.curSide)) {
				return true;
			}
		}
		return false;
	}
	
	public static bool CanEnemyViewEnemyHand()
	{
		for (int i = 0; i < EnemyItemsCount(); i++) {
			if (GetEnemyItem(i).cardScript.CanViewEnemyHand(1 - model.curSide)) {
				return true;
			}
		}
		return false;
	}
	
	//---------------------------------------------
	//- FUNCTIONS
	//---------------------------------------------
	
	public static void EndTurn()
	{
		// Locking first means any state change requested by the turn-end and turn-start hooks
		// below is ignored unless it is an end state; the draw state is activated only after
		// unlocking.
		lockGameState = true;
		
		// Restarts the multiplayer move clock with 60 seconds for the next turn.
		GameManager.lastMpMove = System.DateTime.Now;
		GameManager.mpTurnTime = 60;
		
		// pre-turn sequence
		ShadowEraCard card = GetHero();
		if (card != null) {
			card.OnTurnEnd();
		}
			
		// A hook may remove cards from the list being walked. When the count changes the index
		// steps back one and the count is re-read. Example: allies A, B, C; B's hook removes B,
		// the count drops from 3 to 2, i goes back to 0 and then forward to 1, which is now C, so
		// no card is skipped.
		int allCount = AlliesCount();
		for (int i = 0; i < AlliesCount(); i++) {
			card = GetAlly(i);
			card.OnTurnEnd();
			if (allCount != AlliesCount()) {
				i--;
				allCount = AlliesCount();
				continue;
			}
		}
			
		int itemCount = ItemsCount();
		for (int i = 0; i < ItemsCount(); i++) {
			card = GetItems(i);
			card.OnTurnEnd();
			if (itemCount != ItemsCount()) {
				i--;
				itemCount = ItemsCount();
				continue;
			}
		}
		
		// Readies the current side's hero, allies and items for that side's next turn; allies
		// still under disabledCountdown stay exhausted but get their ability back.
		card = GetHero();
		if (card != null) {
			card.SetAbilityExhausted(false);
			card.SetExhausted(false);
		}
			
		for (int i = 0; i < AlliesCount(); i++) {
			card = GetAlly(i);
			card.SetAbilityExhausted(false);
			if (card.disabledCountdown == 0) {
				card.SetExhausted(false);
			}
		}
			
		for (int i = 0; i < ItemsCount(); i++) {
			card = GetItems(i);
			card.SetAbilityExhausted(false);
			card.SetExhausted(false);
		}
		
		// Enemy items usable by anyone also have their ability refreshed at the end of each turn.
		for (int i = 0; i < EnemyItemsCount(); i++) {
			card = GetEnemyItem(i);
			if (card.usableByAnyone) {
				if (card.isAbilityExhausted) {
					card.SetAbilityExhausted(false);
				}
			}
		}
		
		// Every resource of the side that just played is set back to 0, the ready marker that
		// UpdateAvailableMana counts.
		for (int i = 0; i < ResourcesCount(); i++) {
			GetResource(i).SetCard(0, GetResource(i).ownerSide);
		}
		
		// From here the plain accessors refer to the side whose turn begins, so the turn-start
		// hooks below run for that side's hero, allies and items, using the same step-back walk as
		// above.
		SetCurSide(1 - model.curSide);
		
		if (GetHero() != null) {
			GetHero().OnTurnStart();
		}
		
		allCount = AlliesCount();
		for (int i = 0; i < AlliesCount(); i++) {
			GetAlly(i).OnTurnStart();
			if (allCount != AlliesCount()) {
				i--;
				allCount = AlliesCount();
				continue;
			}
		}
		
		itemCount = ItemsCount();
		for (int i = 0; i < ItemsCount(); i++) {
			GetItems(i).OnTurnStart();
			if (itemCount != ItemsCount()) {
				i--;
				itemCount = ItemsCount();
				continue;
			}
		}
		
		// turnCounter becomes positive after the first EndTurn, which is what lets the draw state
		// grant shadow energy and draw a card.
		turnCounter++;
		lockGameState = false;
		
		if (game != null) {
			game.blockedInput = false;
			game.blockedInputCountdown = 0;
		}
		
		// Input blocking is cleared just before so the countdown guard in _GameStateActivate does
		// not drop this change.
		GameStateActivate(GameModel.GameStateType.draw);
	}
	
	/// <summary>
	/// Counts protectors on the enemy side, hero included. GetAttackTargets uses a nonzero count to
	/// limit ally targets to protectors.
	/// </summary>
	public static int EnemyProtectorCount()
	{
		int count = 0;
		if (GetEnemyHero() != null && GetEnemyHero().IsProtector()) {
			count++;
		}
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			if (GetEnemyAlly(i).IsProtector()) {
				count++;
			}
		}
		return count;
	}
	
	/// <summary>
	/// Scores the board from side 0's view and flips the sign when side 1 is current, so a larger
	/// value favours the current side. Hero health counts 5 per point, resources 2, hand cards 1,
	/// living allies their health plus cost plus attack, and weapons and armor their cost. Example:
	/// heroes at 20 and 18 give +10, four resources against three add +2.
	/// </summary>
	public static float GetRelativeScore()
	{
		float score = 0;
		if (model.hero[0] != null) {
			score += model.hero[0].curHealth * 5;
		}
		if (model.hero[1] != null) {
			score -= model.hero[1].curHealth * 5;
		}
		score += model.resources[0].Count * 2;
		score -= model.resources[1].Count * 2;
		score += model.hand[0].Count;
		score -= model.hand[1].Count;
		
		int _originalSide = CurSide();
		
		// curSide is set to each ally's side while it is scored so CanAttack is judged from that
		// side, and the original side is restored afterwards.
		SetCurSide(0);
		for (int i = 0; i < model.allies[0].Count; i++) {
			ShadowEraCard card = model.allies[0][i];
			if (card.curHealth > 0) {
				score += card.curHealth;
				score += card.castCost;
				// Exhaustion is cleared around CanAttack so an ally's attack counts even when it
				// already acted this turn, then the saved flag is put back.
				bool exhausted = card.isExhausted;
				card.isExhausted = false;
				if (card.CanAttack()) {
					score += card.attack;
				}
				card.isExhausted = exhausted;
			}
		}

		SetCurSide(1);
		for (int i = 0; i < model.allies[1].Count; i++) {
			ShadowEraCard card = model.allies[1][i];
			if (card.curHealth > 0) {
				score -= card.curHealth;
				score -= card.castCost;
				bool exhausted = card.isExhausted;
				card.isExhausted = false;
				if (card.CanAttack()) {
					score -= card.attack;
				}
				card.isExhausted = exhausted;
			}
		}
		
		SetCurSide(_originalSide);
		for (int i = 0; i < model.items[0].Count; i++) {
			ShadowEraCard card = model.items[0][i];
			if (card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon) {
				score += card.castCost;
			}
		}
		for (int i = 0; i < model.items[1].Count; i++) {
			ShadowEraCard card = model.items[1][i];
			if (card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon) {
				score -= card.castCost;
			}
		}
		
		// A dead hero swings the score by 999. Side 0's hero is checked first, so when both heroes
		// are dead the result is -999 before the sign flip.
		if (model.hero[0] != null && model.hero[0].curHealth <= 0) {
			score -= 999;
		} else if (model.hero[1] != null && model.hero[1].curHealth <= 0) {
			score += 999;
		}
		
		
		// Example: a raw score of +12 read while side 1 is current is returned as -12.
		if (CurSide() != 0) {
			score *= -1;
		}
		
		
		
		
		return score;
	}
	
	/// <summary>
	/// Hard state change; the overload with softChange true only switches away from action or
	/// target.
	/// </summary>
	public static void GameStateActivate(GameModel.GameStateType newState)
	{
		model._GameStateActivate(newState, false);
	}
	
	public static void GameStateActivate(GameModel.GameStateType newState, bool softChange)
	{
		model._GameStateActivate(newState, softChange);
	}
	
	/// <summary>
	/// Applies a state change and runs the new state's entry work. Requests are dropped while the
	/// input countdown runs, an attack animation runs, or the state is locked, unless the new state
	/// is victory, defeat or tie. Highlights are cleared and the hand refreshed before the
	/// end-state checks, so even a request rejected there clears highlights.
	/// </summary>
	void _GameStateActivate(GameModel.GameStateType newState, bool softChange) 
	{
		// Pauses controllers for half a second on every request, including ones dropped by the
		// guards below.
		if (game != null) {
			game.PauseControllers(0.5f);
		}
		
		if (game != null && game.blockedInputCountdown > 0 && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie) {
			return;
		}
		if (doingAttackAnimation && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie) {
			return;
		}
		if (lockGameState && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie) {
			return;
		}
		
		UnhighlightCards();
		if (game != null) {
			game.HideCard();
			game.UpdateHand();
		}
		// Side on entry; the branches below use it to choose camera positions and whether
		// highlights are shown for side 0.
		int _originalSide = CurSide();
		
		// Once defeat is reached, a victory request becomes tie and anything else is ignored;
		// victory mirrors this with defeat, and tie accepts nothing. Example: with defeat already
		// active, a later victory request turns the result into tie.
		if (gameState == GameStateType.defeat) {
			if (newState == GameStateType.victory) {
				newState = GameStateType.tie;
			} else {
				return;
			}
		}
		if (gameState == GameStateType.victory) {
			if (newState == GameStateType.defeat) {
				newState = GameStateType.tie;
			} else {
				return;
			}
		}
		if (gameState == GameStateType.tie) {
			return;
		}

		// A soft change replaces the state only while in action or target, which is how
		// _Attack_Cleanup returns to action. In any other state nothing changes and stateTime
		// keeps running; in sacrifice the hand is re-highlighted because the clearing above
		// emptied the list.
		if (softChange) {
			if (gameState == GameStateType.action || gameState == GameStateType.target) {
				gameState = newState;				
			} else {
				if (gameState == GameStateType.sacrifice) {
					if (_originalSide == 0) {
						for (int i = 0; i < HandCount(); i++) {
							highlightedCards.Add(GetHand(i));
						}
						if (game != null) {
							game.HighlightCards();
						}
					} else {
						for (int i = 0; i < HandCount(); i++) {
							highlightedCards.Add(GetHand(i));
						}
					}
				}
				return;
			}
		} else {
			gameState = newState;
		}
		
		// Every accepted change restarts the state clock that Update's timed transitions compare
		// against.
		stateTime = 0;
		
		switch (gameState) {
			case GameStateType.waiting:
				if (game != null) {
					CameraControl.MoveCamera(CameraControl.CameraPosition.All);
				}
				break;
			case GameStateType.initializing:
				turnCounter = 0;
				if (game != null) {
					CameraControl.MoveCamera(CameraControl.CameraPosition.All);
				}
				// Without a scene, or with GameManager.mid at 0, the starting side is random.
				// Otherwise it comes from the parity of mid, inverted for the player whose name
				// equals mpName2, so the two players get opposite sides. Example: mid 7 gives side
				// 1 to one player and side 0 to the other.
				if (game == null || GameManager.mid == 0) {
					SetCurSide(UnityEngine.Random.Range(0, 2));
				} else {
		            int sideNumber = GameManager.mid%2;                
		            if (GameManager.mpName2 == GameManager.Instance.playerName) {
						sideNumber = 1 - sideNumber;
					}
					SetCurSide(sideNumber);
				}
				break;
			case GameStateType.dealing:
				if (game != null) {
					CameraControl.MoveCamera(CameraControl.CameraPosition.All);
				}
				GameManager.lastMpMove = System.DateTime.Now;
				break;
			case GameStateType.draw:
				if (game != null) {
					if (_originalSide == 0) {
						CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
					} else {
						CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
					}
					// Mana is recounted here only when a scene is attached; GetActionReadyCards
					// recounts it again on entering action.
					UpdateAvailableMana();
				}
				// The first draw state, entered with turnCounter 0, grants no shadow energy and
				// draws nothing; on later turns the current hero gains one shadow energy unless a
				// card prevents it, then the side on entry draws one card.
				if (turnCounter > 0) {
					if (GetHero() != null && !PreventTurnShadowEnergyGain()) {
						GetHero().SetShadowEnergy(GetHero().shadowEnergy + 1);
					}
					
					Draw(_originalSide);
				}
				GameManager.lastMpMove = System.DateTime.Now;
				break;
			case GameStateType.sacrifice:
				if (game != null) {
					if (_originalSide == 0) { 
						CameraControl.MoveCamera(CameraControl.CameraPosition.Hero);
					} else {
						CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
					}
				}
				
				// The whole hand is highlighted for either side, but only side 0 gets the
				// highlight shown and help hints. The hints fire for no resources, exactly one
				// resource, or more than five resources or fewer than three hand cards; the last
				// can appear together with either of the first two.
				if (_originalSide == 0) {
					for (int i = 0; i < HandCount(); i++) {
						highlightedCards.Add(GetHand(i));
					}
					if (game != null) {
						game.HighlightCards();
						if (ResourcesCount() == 0) {
							game.ShowHelp(HeaderMenu.HelpID.sacrifice);
						}
						if (ResourcesCount() == 1) {
							game.ShowHelp(HeaderMenu.HelpID.sacrificeMore);
						}
						if (ResourcesCount() > 5 || HandCount() < 3) {
							game.ShowHelp(HeaderMenu.HelpID.sacrificeSkip);
						}
					}
				} else {
					for (int i = 0; i < HandCount(); i++) {
						highlightedCards.Add(GetHand(i));
					}
				}
				GameManager.lastMpMove = System.DateTime.Now;
				break;
			case GameStateType.action:
				CameraControl.MoveCamera(CameraControl.CameraPosition.All);
				// Entering action clears the shadow-energy flag and rebuilds the highlight list
				// from scratch; for side 0 the help hint depends on whether anything ended up
				// highlighted.
				usedShadowEnergy = false;
				GetActionReadyCards();
			if (_originalSide == 0) {
				if (game != null) {
					game.HighlightCards();
					if (highlightedCards.Count == 0) {
						game.ShowHelp(HeaderMenu.HelpID.action0);
					} else {
						game.ShowHelp(HeaderMenu.HelpID.action1);
					}
				}
			}
				break;
			case GameStateType.target:
				if (game != null) {
					if (_originalSide == 0) {
						game.ShowHelp(HeaderMenu.HelpID.target);
					}
				}
				break;
			// discard only moves the camera; Update calls EndTurn one second after entry.
			case GameStateType.discard:
				if (game != null) {
					if (_originalSide == 0) {
						CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
					} else {
						CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
					}
				}
				break;
		}
	}
	
	/// <summary>
	/// Sets the state directly, bypassing every guard, end-state rule and entry action of
	/// _GameStateActivate; only the state clock is reset.
	/// </summary>
	public static void SetGameState(GameModel.GameStateType newState)
	{
		model.gameState = newState;
		stateTime = 0;
	}
	
	/// <summary>
	/// Shuffles in place: elements are drawn at random into a temporary list and then copied back,
	/// so the caller's list reference stays the same object, unlike ShuffleDeck.
	/// </summary>
	public static void ShuffleList(List<int> cards)
	{
		List<int> temp = new List<int>();
		int index = 0;
		while (cards.Count > 0) {
			index = UnityEngine.Random.Range(0, cards.Count);
			temp.Add(cards[index]);
			cards.RemoveAt(index);
		}
		for (int i = 0; i < temp.Count; i++) {
			cards.Add(temp[i]);
		}
	}
	
	/// <summary>
	/// Draws the top card, the last element of the deck, for the given side. curSide is switched to
	/// that side so the plain accessors apply, and restored on each of the three exits. A full hand
	/// draws nothing; an empty deck instead deals 1 damage to that side's hero.
	/// </summary>
	public static void Draw(int side) 
	{
		int _originalSide = CurSide();
		SetCurSide(side);
		
		if (HandCount() == MaxHandSize()) {
			SetCurSide(_originalSide);
			return;
		}
		
		if (DeckCount() == 0) {
			if (GetHero() != null) {
				GetHero().Damage(1, 0.1f);
			}
			SetCurSide(_originalSide);
			return;
		}
		
		int cardInex = DeckCount() - 1;
		ShadowEraCard newCard = GetDeck(cardInex);
		AddHand(newCard);
		if (newCard.gameObject != null) {
			// Only side 0's drawn card is rotated, and not while observing; every drawn card with
			// a scene object is lifted 2 units.
			if (CurSide() == 0 && !GameManager.mpIsObserving) {
				sTween.rotateBy(newCard.gameObject, 0.5F, 0, 0, 0, -0.5F);
			}
			Vector3 pos = newCard.gameObject.transform.position;
			pos.y += 2;
			newCard.gameObject.transform.position = pos;
		}
		if (game != null) {
			if (!doingAttackAnimation) {
				game.UpdateHand();
			}
		}
		
		SetCurSide(_originalSide);
	}
	
	//---------------------------------------------
	//- Game Logic
	//---------------------------------------------
	
	public static void UpdateAvailableMana()
	{
		// Recomputes mana as the number of current-side resources marked ready (cardNumber 0).
		// Example: five resources with two marked -1 by Cast give 3.
		availableMana = 0;
		for (int i = 0; i < ResourcesCount(); i++) {
			if (GetResource(i).cardNumber == 0) {
				availableMana++;
			}
		}
	}
		
	public static List<ShadowEraCard> GetAttackTargets() {
		return GetAttackTargets(null, false);
	}

	/// <summary>
	/// Lists the enemy hero and allies the attacker may attack now; a null attacker is allowed and
	/// is passed on to the card checks. A card qualifies when it can be targeted, can be attacked,
	/// is not hidden by active stealth, and accepts this attacker; an attacker that ignores stealth
	/// skips the second and third tests.
	/// </summary>
	public static List<ShadowEraCard> GetAttackTargets(ShadowEraCard attacker, bool doHighlight) 
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		ShadowEraCard card = GetEnemyHero();
		if (card != null && card.CanBeTargetedBy(attacker)) {
			if (card.CanBeAttacked() || (attacker != null && attacker.IgnoresStealth())) {
				// Stealth only hides a card when its countdown is running and CheckCanUseStealth
				// lets it use stealth.
				if (card.stealthCountdown == 0 || !CheckCanUseStealth(card) || (attacker != null && attacker.IgnoresStealth())) {
					if (card.CanBeAttackedBy(attacker)) {
						targets.Add(card);
					}
				}
			}
		}
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			card = GetEnemyAlly(i);
			// Protector rule: while the enemy has any protector, hero included, only protector
			// allies qualify unless the attacker ignores protectors. The hero itself is not
			// filtered by this rule. Example: a protector hero with no protector allies leaves no
			// ally targets, while the hero can still be chosen.
			if (EnemyProtectorCount() == 0 || card.IsProtector() || (attacker != null && attacker.IgnoresProtector())) {
				if (card.CanBeTargetedBy(attacker)) {
					
					if (card.CanBeAttacked() || (attacker != null && attacker.IgnoresStealth())) {
						if (card.stealthCountdown == 0 || !CheckCanUseStealth(card) || (attacker != null && attacker.IgnoresStealth())) {
							if (card.CanBeAttackedBy(attacker)) {
								targets.Add(card);
							}
						}
					}
				}
			}
		}
		// With doHighlight the result is copied into a new highlight list, so later edits to
		// either list do not affect the other.
		if (doHighlight) {
			model._highlightedCards = new List<ShadowEraCard>(targets);
			if (game != null) {
				game.HighlightCards();
			}
		}
		
		return targets;
	}
	
	/// <summary>
	/// Clears the visual highlight on every listed card, then empties the list itself.
	/// </summary>
	public static void UnhighlightCards()
	{
		for (int i = 0; i < highlightedCards.Count; i++) {
			highlightedCards[i].HighlightCard(false);
		}
		highlightedCards.Clear();
	}
	
	//---------------------------------------------
	//- STATE MACHINE
	//---------------------------------------------
	
	public static void Update(float deltaTime)
	{
		// Advances the current state's clock and its timed transitions; end states return instead
		// of break, with the same effect.
		model.data.Update(deltaTime);
		if (!doingAttackAnimation) {
			stateTime += deltaTime;
		}
		
		switch (GameModel.CurGameState()) {
			// waiting refreshes the move clock, starts the match once mpName2 is filled in, maps a
			// finished lobby to tie, victory or defeat, and otherwise pings the lobby on the first
			// pass and every five seconds.
			case GameStateType.waiting:
				GameManager.lastMpMove = System.DateTime.Now;
				if (GameManager.mpName2 != string.Empty) {
					game.StartMPGame();
				} else if (GameManager.mpState == "finished") {
					if (GameManager.mpVictor == "DRAW") {
						GameModel.GameStateActivate(GameModel.GameStateType.tie);
					} else if (GameManager.mpVictor == GameManager.Instance.playerName) {
						GameModel.GameStateActivate(GameModel.GameStateType.victory);
					} else {
						GameModel.GameStateActivate(GameModel.GameStateType.defeat);
					}
				} else if (game.firstPing || stateTime > 5) {
					game.firstPing = false;
					GameManager.LobbyPing();
					stateTime = 0;
				}
				break;
			case GameStateType.initializing:
				// initializing hands over to dealing after two seconds.
				if (stateTime > 2) {
					GameModel.GameStateActivate(GameModel.GameStateType.dealing);
				}
				break;
			case GameStateType.dealing:
				// Each half second both sides draw one card until the current side holds six; the
				// while loop catches up when one frame covers several intervals. Example:
				// stateTime 1.2 with 4 cards runs two rounds to 6 cards and leaves 0.2. Sacrifice
				// follows once a further second builds up with no draws.
				if (HandCount() < 6) {
					while (stateTime >= 0.5f && HandCount() < 6) {
						Draw(0);
						Draw(1);
						stateTime -= 0.5f;
					}
				}
				if (stateTime > 1) {
					GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
				}
				break;
			case GameStateType.draw:
				// Queued attacks run one per second, and the draw state moves on to sacrifice only
				// once the queue is empty.
				if (stateTime > 1 && !doingAttackAnimation) {
					if (model.queuedAttackers.Count > 0) {
						// A queued attack happens only if its attacker is still an ally in play.
						// If the queued target has left, a replacement is chosen among the current
						// side's other allies, and only if the attacker can still attack.
						if (AlliesContains(model.queuedAttackers[0])) {
							if (AlliesContains(model.queuedTargets[0])) {
								Attack(model.queuedAttackers[0], model.queuedTargets[0]);
							} else {
								List<ShadowEraCard> allies = new List<ShadowEraCard>();
								for (int i = 0; i < AlliesCount(); i++) {
									if (GetAlly(i) != model.queuedAttackers[0]) {
										allies.Add(GetAlly(i));
									}
								}
								if (allies.Count != 0 && model.queuedAttackers[0].CanAttack()) {
									// The replacement index is mid modulo the candidate count, or
									// qid when mid is 0. Example: mid 10 with three candidates
									// picks index 1.
									int index = 0;
									if (GameManager.mid != 0) {
										index = GameManager.mid % allies.Count;
									} else {
										index = GameManager.qid % allies.Count;
									}
									Attack(model.queuedAttackers[0], allies[index]);
								}
							}
						}
						
						// The pair is dropped whether or not an attack happened, and the clock
						// restarts so the next pair waits another second.
						stateTime = 0;
						model.queuedAttackers.RemoveAt(0);
						model.queuedTargets.RemoveAt(0);
					} else {
						GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
					}
				}
				break;
			case GameStateType.discard:
				if (stateTime > 1) {
					GameModel.EndTurn();
				}
				break;
			case GameStateType.victory:
				// End states load their result scene after one second and mark the game as
				// exiting; a model without a scene just stays in the end state.
				if (stateTime > 1) {
					if (game != null) {
						GameManager.LoadScene("Victory");
						game.exiting = true;
					}
				}
				return;
			case GameStateType.defeat:
				if (stateTime > 1) {
					if (game != null) {
						GameManager.LoadScene("Defeat");
						game.exiting = true;
					}
				}
				return;
			case GameStateType.tie:
				if (stateTime > 1) {
					if (game != null) {
						GameManager.LoadScene("Draw");
						game.exiting = true;
					}
				}
				return;
		}
	}
	
	/// <summary>
	/// Plays a card from hand or activates the ability of a card in play. A card in its owner's
	/// hand is cast and pays GetSummoningCost; any other card uses its ability and pays
	/// AbilityCost. Zero-target plays resolve at once and return to action; others enter target
	/// with their valid targets highlighted.
	/// </summary>
	public static void Cast(ShadowEraCard card) 
	{
		ShadowEraCard hero = GetHero();
		int _originalSide = CurSide();
		if (game != null) {
			game.clickedCard = null;
		}
		isAbility = false;
		
		int amountNeeded;
		if (HandContains(card)) {
			RemoveHand(card);
			isAbility = false;
			amountNeeded = GetSummoningCost(card);
		} else {
			isAbility = true;
			amountNeeded = card.AbilityCost();
		}
		
		usedShadowEnergy = false;
		int count = 0;
		// Hero abilities spend the hero's own shadow energy; armor, weapon and usesShadowEnergy
		// abilities spend the current hero's energy; everything else spends ready resources.
		if (isAbility && card.cardType == CardTypeEnum.Hero) {
			usedShadowEnergy = true;
			card.SetShadowEnergy(card.shadowEnergy - amountNeeded);
		} else if (isAbility && (card.cardType == CardTypeEnum.Armor || 
				card.cardType == CardTypeEnum.Weapon)) {
			usedShadowEnergy = true;
			hero.SetShadowEnergy(hero.shadowEnergy - amountNeeded);
		} else if (isAbility && card.usesShadowEnergy) {
			usedShadowEnergy = true;
			hero.SetShadowEnergy(hero.shadowEnergy - amountNeeded);
		} else {
			if (amountNeeded > 0) {
				// Marks the first amountNeeded ready resources as spent (-1). Example: cost 3 with
				// resources 0, -1, 0, 0, 0 spends those at positions 0, 2 and 3. With fewer ready
				// resources than needed, all ready ones are spent and no error is raised.
				for (int i = 0; i < ResourcesCount(); i++) {
					if (GetResource(i).cardNumber == 0) {
						GetResource(i).SetCard(-1, _originalSide);
						count++;
						if (count == amountNeeded) {
							break;
						}
					}
				}
				UpdateAvailableMana();
			}
		}
		if (card.gameObject != null) {
			Vector3 pos = card.gameObject.transform.position;
			pos.y += 0.1f;
			// Spawns the Activated prefab from Resources as a child of the card, so it follows the
			// card.
			GameObject newSpell = (GameObject)GameObject.Instantiate(Resources.Load("Activated"), pos, card.gameObject.transform.rotation);
			newSpell.transform.parent = card.gameObject.transform;
		}
		float waitTime = 1.0f;
		if (game != null) {
			game.UpdateHand(_originalSide, waitTime, false);
		}
		
		highlightedCards.Remove(card);
		card.HighlightCard(false);
		
		// For abilities the ability target count replaces the cast count; more than one target
		// sets isMultipleTargets.
		targetsNeeded = card.NumberOfTargets();
		if (isAbility) {
			targetsNeeded = card.NumberOfAbilityTargets();
		}
		if (targetsNeeded > 1) {
			isMultipleTargets = true;
		} else {
			isMultipleTargets = false;
		}
		if (targetsNeeded == 0) {
			// A zero-target play adds 15 seconds to the multiplayer turn clock before resolving.
			GameManager.mpTurnTime += 15;
			if (isAbility) {
				card.OnUseAbility();
			} else {
				card.OnCast();
			}
			if (usedShadowEnergy) {
				OnUsedShadowEnergy(card);
			}
			GameModel.GameStateActivate(GameModel.GameStateType.action);
		} else {
			if (isAbility) {
				attacker = card;
				targetsPicked = 0;
				card.StartTargeting();
				// The target list is assigned after the state change because activating clears
				// highlightedCards; assigning first would lose it.
				GameModel.GameStateActivate(GameModel.GameStateType.target);
				highlightedCards = card.GetAbilityTargets();
			} else {
				attacker = card;
				targetsPicked = 0;
				card.StartTargeting();
				GameModel.GameStateActivate(GameModel.GameStateType.target);
				highlightedCards = card.GetTargets();
			}
			if (game != null) {
				game.HighlightCards();
			}
		}
	}
	
	/// <summary>
	/// Queues an attack for the draw phase of Update; the two lists stay aligned because both
	/// entries are added here.
	/// </summary>
	public static void QueueAttack(ShadowEraCard _attacker, ShadowEraCard _target) 
	{
		model.queuedAttackers.Add(_attacker);
		model.queuedTargets.Add(_target);
	}
	
	/// <summary>
	/// Resolves combat at once when there is no scene or the model is a copy, otherwise blocks
	/// input and runs the animated version as a coroutine on Gameplay. When the target is a
	/// defender against this attacker, its retaliation resolves before the first strike.
	/// _Attack_Cleanup ends both paths.
	/// </summary>
	public static void Attack(ShadowEraCard _attacker, ShadowEraCard _target) 
	{
		usedShadowEnergy = false;
		attacker = _attacker;
		target = _target;
		model._Attack_Setup();
		if (game == null || isSimulating) {
			if (_target.IsDefender(_attacker)) {
				model._Attack_Part2();
				model._Attack_Part1();
			} else {
				model._Attack_Part1();
				model._Attack_Part2();
			}
			model._Attack_Cleanup();
		} else {
			game.BlockInput(true);
			game.StartCoroutine(model._DoAttackAnimation());
		}
	}
	
	void _Attack_Setup()
	{
		if (game != null) {
			game.HideCard();
		}
		// Set even on copies, so _GameStateActivate ignores non-end requests made during combat
		// until cleanup clears it.
		doingAttackAnimation = true;
		abortCombat = false;
		UnhighlightCards();

		// equiptments
		attackerArmor = GetArmor(attacker);
		attackerWeapon = GetWeapon(attacker);
		targetArmor = GetArmor(target);
		targetWeapon = GetWeapon(target);
		if (attackerArmor != null && attackerArmor.cardNumber == 164 && attackerArmor.cardSet == CardSet.Crystals) { // for invisibility, cant use SetActive since it changes the script on self..
			attackerWeapon = null;
		}
		if (targetArmor != null && targetArmor.cardNumber == 164 && targetArmor.cardSet == CardSet.Crystals) { // for invisibility, cant use SetActive since it changes the script on self..
			targetWeapon = null;
		}

		// Live game only: stops running tweens, parents both cards to the camera and moves them to
		// their combat positions over half a second, with weapons placed 4.5 units to one side of
		// their holder and armor 4.5 units to the other.
		if (game != null && !isSimulating) {
			sTween.stop(attacker.gameObject);
			sTween.stop(target.gameObject);

			attacker.gameObject.transform.parent = Camera.mainCamera.transform;
			target.gameObject.transform.parent = Camera.mainCamera.transform;

			sTween.moveTo( attacker.gameObject, 0.5F, 0, CameraControl.GetAttackPos(attacker, true));
			sTween.rotateTo( attacker.gameObject, 0.5F, 0, 90, 180, 0);
			sTween.scaleTo( attacker.gameObject, 0.5F, 0, Vector3.one);

			sTween.moveTo( target.gameObject, 0.5F, 0, CameraControl.GetAttackPos(target, false));
			sTween.rotateTo( target.gameObject, 0.5F, 0, 90, 180, 0);
			sTween.scaleTo( target.gameObject, 0.5F, 0, Vector3.one);

			if (attackerWeapon != null) {
				attackerWeapon.gameObject.transform.parent = attacker.gameObject.transform;
				sTween.moveTo( attackerWeapon.gameObject, 0.5F, 0, 4.5F, -0.5F, 0);
				sTween.rotateTo( attackerWeapon.gameObject, 0.5F, 0, 0, 0, 0);
				sTween.scaleTo( attackerWeapon.gameObject, 0.5F, 0, Vector3.one);
			}
			if (attackerArmor != null) {
				attackerArmor.gameObject.transform.parent = attacker.gameObject.transform;
				sTween.moveTo( attackerArmor.gameObject, 0.5F, 0, -4.5F, -0.5F, 0);
				sTween.rotateTo( attackerArmor.gameObject, 0.5F, 0, 0, 0, 0);
				sTween.scaleTo( attackerArmor.gameObject, 0.5F, 0, Vector3.one);
			}

			if (targetWeapon != null) {
				targetWeapon.gameObject.transform.parent = target.gameObject.transform;
				sTween.moveTo( targetWeapon.gameObject, 0.5F, 0, 4.5F, -0.5F, 0);
				sTween.rotateTo( targetWeapon.gameObject, 0.5F, 0, 0, 0, 0);
				sTween.scaleTo( targetWeapon.gameObject, 0.5F, 0, Vector3.one);
			}
			if (targetArmor != null) {
				targetArmor.gameObject.transform.parent = target.gameObject.transform;
				sTween.moveTo( targetArmor.gameObject, 0.5F, 0, -4.5F, -0.5F, 0);
				sTween.rotateTo( targetArmor.gameObject, 0.5F, 0, 0, 0, 0);
				sTween.scaleTo( targetArmor.gameObject, 0.5F, 0, Vector3.one);
			}
		}

		// FLAME TOKEN
		if (attacker.cardType == CardTypeEnum.Ally && target.cardNumber == 57 && target.cardSet == CardSet.Crystals) {
			// An ally fighting that card is set on fire only while it is alive and out of the
			// graveyard; the check runs in both directions.
			if (attacker.curHealth > 0 && !GraveyardContains(attacker)) {
				attacker.SetOnFire(target);
			}
		}
		if (target.cardType == CardTypeEnum.Ally && attacker.cardNumber == 57 && attacker.cardSet == CardSet.Crystals) {
			if (target.curHealth > 0 && !GraveyardContains(target)) {
				target.SetOnFire(attacker);
			}
		}

		// PASSIVE ABILITIES		
		OnEnterCombat(attacker, target);
	}
	
	/// <summary>
	/// The attacker's strike. It stops early when combat was aborted or either card is already
	/// dead; otherwise it computes damage, applies it, wears both sides' equipment and triggers
	/// item and card specials keyed on the health actually lost.
	/// </summary>
	void _Attack_Part1()
	{
		attackPart = 1;
		if (abortCombat) { // artifact
			return;
		}
		
		// attacker died during a preceding ability
		if (attacker.curHealth <= 0 || GraveyardContains(attacker)) {
			return;
		}
		
		// target is at zero health
		if (target.curHealth <= 0 || GraveyardContains(target)) {
			return;
		}
		
		//=======================================
		// ADD ATTACK
		//=======================================
		
		int hpBefore = target.curHealth;
		int attackDamage = attacker.attack;
		if (attackerWeapon != null) {
			attackDamage += attackerWeapon.attack;
			if (attackerWeapon.cardNumber == 184 && attackerWeapon.cardSet == CardSet.Crystals) { // HANDY
				attackerWeapon.OnSpecialCase();
			}
			attackDamage += GetAttackDamageIncrease(attackerWeapon, attackDamage);
			// Every strike costs the weapon durability; at 0 or below its scene object is
			// unparented and moved half a unit below the attacker.
			attackerWeapon.DecreaseDurability();
			
			if (attackerWeapon.durability <= 0) {
				if (attackerWeapon.gameObject != null) {
					attackerWeapon.gameObject.transform.parent = null;
					Vector3 pos = attacker.gameObject.transform.position;
					pos.y -= 0.5f;
					sTween.moveTo( attackerWeapon.gameObject, 0.5F, 1, pos);
				}
			}
		}
		attackDamage += GetAttackDamageIncrease(attacker, attackDamage);
		if (targetArmor != null) {
			// Armor defense is skipped when the attacker's weapon is the Crystals card 197; the
			// armor reductions further down still apply.
			if (attackerWeapon == null || attackerWeapon.cardNumber != 197 || attackerWeapon.cardSet != CardSet.Crystals) {
				attackDamage -= targetArmor.defense;
			}
			
			if (targetArmor.cardNumber == 162 && targetArmor.cardSet == CardSet.Crystals) { // SWAMP ARMOR
				attacker.Freeze(2);
			} else if (targetArmor.cardNumber == 163 && targetArmor.cardSet == CardSet.Crystals) { // THUNDER ARMOR
				attacker.Damage(1, 0.1f, target, false, false, AttackTypeEnum.Electric);
			}
			
			attackDamage -= GetAttackDamageReduction(targetArmor, attackDamage);
		}	
		attackDamage -= GetAttackDamageReduction(target, attackDamage);
		
		// Negative totals and undamageable targets both become 0, and Damage is still called with
		// that 0.
		if (attackDamage < 0 || !target.CanBeDamaged()) {
			attackDamage = 0;
		}
		
		// A weapon's attack type replaces the attacker's own for the damage call.
		AttackTypeEnum attackType = attacker.attackType;
		if (attackerWeapon != null) {
			attackType = attackerWeapon.attackType;
		}
		target.Damage(attackDamage, 0, attacker, true, false, attackType);
		
		if (targetArmor != null) {
			targetArmor.DecreaseDurability();
			if (targetArmor.durability <= 0) {
				if (targetArmor.gameObject != null) {
					targetArmor.gameObject.transform.parent = null;
					Vector3 pos = target.gameObject.transform.position;
					pos.y -= 0.5f;
					sTween.moveTo( targetArmor.gameObject, 0.5F, 1, pos);
				}
			}
		}
		
		// From here attackDamage is the health the target actually lost, which can differ from the
		// computed amount. Example: a target at 5 that ends at 2 gives 3 whatever was computed.
		// Each special below requires this to be above 0 or the target to be dead.
		attackDamage = hpBefore - target.curHealth;
		
		if (attackDamage > 0 && attacker.cardNumber == 10 && attacker.cardSet == CardSet.Crystals && target.cardType == CardTypeEnum.Hero) { // BEAR
			attacker.OnSpecialCase();
		}

		// ITEM STUFF
		if (attackDamage > 0 && attackerWeapon != null) {
			for (int i = 0; i < attackerWeapon.attachedCards.Count; i++) {
				if (attackerWeapon.attachedCards[i].cardNumber == 104 && attackerWeapon.attachedCards[i].cardSet == CardSet.Crystals) { // VENOM
					target.Poison(GetHero(attackerWeapon));
				}
			}
		}
		if (attackDamage > 0 && attackerArmor != null && attackerArmor.cardNumber == 166 && attackerArmor.cardSet == CardSet.Crystals && // MASK OF THEFT
				target.cardType == CardTypeEnum.Hero && HandCount() < MaxHandSize() &&
				EnemyHandCount() > 0) {
			
			// The stolen card's index is mid, or qid when mid is 0, modulo the enemy hand size, so
			// it does not depend on Random. Example: mid 11 with 4 enemy cards picks index 3.
			int index = 0;
			if (GameManager.mid != 0) {
				index = GameManager.mid % EnemyHandCount();
			} else {
				index = GameManager.qid % EnemyHandCount();
			}
			ShadowEraCard stolenCard = GetEnemyHand(index);
			RemoveHand(stolenCard);
			// Reassigning ownerSide before AddHand files the card in the current side's hand.
			stolenCard.ownerSide = CurSide();
			AddHand(stolenCard);
		}
		if (attackDamage > 0 && attackerWeapon != null && target.cardType == CardTypeEnum.Hero 
				&& attackerWeapon.cardNumber == 195 && attackerWeapon.cardSet == CardSet.Crystals) { // TAX EVASION
			attackerWeapon.OnSpecialCase();
		}
		
		// ON ATTACK DAMAGE
		if (attackDamage > 0) {
			OnAttackDamage(attacker, target);
		}
		
		// KILLED
		if (target.curHealth <= 0 || GraveyardContains(target)) {
			// ITEM STUFF
			if (attackerWeapon != null && attackerWeapon.cardNumber == 185 && attackerWeapon.cardSet == CardSet.Crystals) { // INTERROGATION
				attackerWeapon.OnSpecialCase();
			}
			if (attackerWeapon != null && attackerWeapon.cardNumber == 199 && attackerWeapon.cardSet == CardSet.Crystals // MEDICINE 
					&& target.cardType == CardTypeEnum.Ally) {
				attackerWeapon.OnSpecialCase();
			}
			
			if (attacker.cardNumber == 54 && attacker.cardSet == CardSet.Crystals && attacker.curHealth > 0 // OGRE
					&& !GraveyardContains(attacker) && target.cardType == CardTypeEnum.Ally) {
				// Growth on a kill: +1 base attack with attack recomputed, and when allowed +1 max
				// health followed by Damage(-1) on itself.
				attacker.baseAttack++;
				attacker.UpdateAttack();
				if (attacker.CanIncreaseMaxHealth()) {
					attacker.maxHealth++;
					attacker.Damage(-1, 0, attacker);
				}
			}
		}
		
		// GENTLEMAN BALLERINA'S KNIFE
		if (attackDamage > 0 && attackerWeapon != null && target.cardType == CardTypeEnum.Ally 
				&& attackerWeapon.cardNumber == 200 && attackerWeapon.cardSet == CardSet.Crystals // GENTLEMAN'S KNIFE
				&& target.curHealth > 0 && !GraveyardContains(target)
				&& HandCount(target.originalOwner) < 7) {
			// The target returns to its original owner's hand with its card reset, and abortCombat
			// cancels retaliation. Requires that owner's hand to hold fewer than 7 cards.
			target.ResetCard();
			RemoveAlly(target);
			target.ownerSide = target.originalOwner;
			AddHand(target);
			abortCombat = true;
		}
		
		// STUN
		if (target.disabledCountdown > 0) {
			// A target left disabled by this strike also cancels retaliation.
			abortCombat = true;
		}
	}
	
	/// <summary>
	/// Retaliation. A hero target strikes back only while holding a weapon; allies always may. Both
	/// cards must be alive and out of the graveyard, combat not aborted, and both the target and
	/// the attacker's weapon must allow defending. Damage mirrors _Attack_Part1 using defend
	/// bonuses and reductions.
	/// </summary>
	void _Attack_Part2()
	{
		attackPart = 2;
		// Health captured before retaliation so the loss can be measured afterwards.
		int hpBefore = attacker.curHealth;
		int defendDamage = 0;
		
		if (target.cardType != CardTypeEnum.Hero || targetWeapon != null) {
			if (!abortCombat && target.curHealth > 0 && !GraveyardContains(target) 
					&& attacker.curHealth > 0 && !GraveyardContains(attacker)) {
				if (target.CanDefend() && attacker.CanOpponentDefend(target)) {
					if (attackerWeapon == null || attackerWeapon.CanOpponentDefend(target)) {
						defendDamage = target.attack;
						if (targetWeapon != null) {
							defendDamage += targetWeapon.attack;
							defendDamage += GetDefendDamageIncrease(targetWeapon, defendDamage);
							if (targetWeapon.cardNumber != 194 || targetWeapon.cardSet != CardSet.Crystals) { // BACKLINER, that has its own script
								targetWeapon.DecreaseDurability();
							}
							
							if (targetWeapon.durability <= 0) {
								if (targetWeapon.gameObject != null) {
									targetWeapon.gameObject.transform.parent = null;
									Vector3 pos = target.gameObject.transform.position;
									pos.y -= 0.5f;
									sTween.moveTo( targetWeapon.gameObject, 0.5F, 1, pos);
								}
							}
						}
						// Example: target attack 2, weapon 1, no bonuses and attacker armor
						// defense 1 give 2; the defense is skipped when the target's weapon is the
						// Crystals card 197.
						defendDamage += GetDefendDamageIncrease(target, defendDamage);
						
						if (attackerArmor != null) {
							if (targetWeapon == null || targetWeapon.cardNumber != 197 || targetWeapon.cardSet != CardSet.Crystals) {
								defendDamage -= attackerArmor.defense;
							}
							
							defendDamage -= GetDefendDamageReduction(attackerArmor, defendDamage);
						}
						defendDamage -= GetDefendDamageReduction(attacker, defendDamage);
	
						if (defendDamage < 0 || !attacker.CanBeDamaged()) {
							defendDamage = 0;
						}
						
						AttackTypeEnum attackType = target.attackType;
						if (targetWeapon != null) {
							attackType = targetWeapon.attackType;
						}
						
						attacker.Damage(defendDamage, 0, target, true, false, attackType);
						if (attackerArmor != null) {
							attackerArmor.DecreaseDurability();
							if (attackerArmor.durability <= 0) {
								if (attackerArmor.gameObject != null) {
									attackerArmor.gameObject.transform.parent = null;
									Vector3 pos = attacker.gameObject.transform.position;
									pos.y -= 0.5f;
									sTween.moveTo( attackerArmor.gameObject, 0.5F, 1, pos);
								}
							}
						}
						
						// Measured loss, used by the specials below in place of the computed
						// amount.
						defendDamage = hpBefore - attacker.curHealth;
						
						// ON ATTACK DAMAGE
						if (defendDamage > 0) {
							OnAttackDamage(target, attacker);
						}
						
						if (defendDamage > 0 && target.cardNumber == 10 && attacker.cardNumber <= 20) { // BEAR
							target.OnSpecialCase();
						}
						
						// ITEM STUFF
						if (defendDamage > 0 && targetWeapon != null) {
							for (int i = 0; i < targetWeapon.attachedCards.Count; i++) {
								if (targetWeapon.attachedCards[i].cardNumber == 104 && targetWeapon.attachedCards[i].cardSet == CardSet.Crystals) { // VENOM
									attacker.Poison(GetHero(targetWeapon));
								}
							}
						}
						if (defendDamage > 0 && targetArmor != null && targetArmor.cardNumber == 166 
								&& targetArmor.cardSet == CardSet.Crystals && ItemsContains(targetArmor) && attacker.cardType == CardTypeEnum.Hero 
								&& EnemyHandCount() < MaxHandSize() && HandCount() > 0) { // MASK OF THEFT
						
							// Mirror of the theft in part 1: a card is taken from the current
							// side's hand and its ownerSide flipped before AddHand, so it lands in
							// the other side's hand. The armor must still be in play for this to
							// fire.
							int index = 0;
							if (GameManager.mid != 0) {
								index = GameManager.mid % HandCount();
							} else {
								index = GameManager.qid % HandCount();
							}
							ShadowEraCard stolenCard = GetHand(index);
							RemoveHand(stolenCard);
							stolenCard.ownerSide = 1 - stolenCard.ownerSide;
							AddHand(stolenCard);
						}
						
						// KILLED
						if (attacker.curHealth <= 0 || GraveyardContains(attacker)) {
							// ITEM STUFF
							if (targetWeapon != null && targetWeapon.cardNumber == 185 && targetWeapon.cardSet == CardSet.Crystals) { // INTERROGATION
								targetWeapon.OnSpecialCase();
							}
							if (targetWeapon != null && targetWeapon.cardNumber == 199 && targetWeapon.cardSet == CardSet.Crystals // MEDICINE 
									&& attacker.cardType == CardTypeEnum.Ally) {
								targetWeapon.OnSpecialCase();
							}
							
							if (target.cardNumber == 54 && target.cardSet == CardSet.Crystals && target.curHealth > 0 // OGRE
									&& !GraveyardContains(target) && attacker.cardType == CardTypeEnum.Ally) {
								// Same growth as in part 1, applied to the defender.
								target.baseAttack++;
								target.UpdateAttack();
								if (target.CanIncreaseMaxHealth()) {
									target.maxHealth++;
									target.Damage(-1, 0, target);
								}
							}
						}
						
						// TAX EVASION
						if (defendDamage > 0 && targetWeapon != null && attacker.cardType == CardTypeEnum.Hero 
								&& targetWeapon.cardNumber == 195 && targetWeapon.cardSet == CardSet.Crystals) {
							targetWeapon.OnSpecialCase();
						}
						
						// GENTLEMEN BALLERINA'S KNIFE
						if (defendDamage > 0 && targetWeapon != null && attacker.cardType == CardTypeEnum.Ally && targetWeapon.cardNumber == 200 && 
								targetWeapon.cardSet == CardSet.Crystals && attacker.curHealth > 0 && !GraveyardContains(attacker) &&
								HandCount(attacker.originalOwner) < 7) {
							// The attacker returns to its original owner's hand with its card
							// reset, if that hand holds fewer than 7 cards.
							attacker.ResetCard();
							RemoveAlly(attacker);
							attacker.ownerSide = attacker.originalOwner;
							AddHand(attacker);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Finishes a combat on both paths. A surviving attacker's attackCount rises and it is
	/// exhausted unless an attachment allows a second attack, a hook says it should stay ready, it
	/// went back to hand, or it does not belong to the current side.
	/// </summary>
	void _Attack_Cleanup()
	{
		if (!GraveyardContains(attacker)) {
			bool exhausted = true;
			
			attacker.attackCount++;
			
			for (int i = 0; i < attacker.attachedCards.Count; i++) {
				// With either attachment the first attack leaves the card ready, since attackCount
				// becomes 1, below 2; after the second attack it is 2 and exhaustion applies.
				if (attacker.attachedCards[i].cardNumber == 114 && attacker.attachedCards[i].cardSet == CardSet.Crystals && attacker.attackCount < 2) { // QUICKSILVER
					exhausted = false;
				}
				
				if (attacker.attachedCards[i].cardNumber == 84 && attacker.attachedCards[i].cardSet == CardSet.Crystals && attacker.attackCount < 2) { // BONE CLUB
					exhausted = false;
				}
			}
			
			if (!ShouldExhaustAfterAttack(attacker)) {
				exhausted = false;
			}
			
			if (HandContains(attacker)) {
				exhausted = false;
			}
			
			if (CurSide() != attacker.ownerSide) {
				exhausted = false;
			}
			
			if (exhausted) {
				attacker.SetExhausted(true);
			}
		}
		
		
		// Cleared before the state change so the animation guard in _GameStateActivate lets the
		// soft return to action through; OnExitCombat runs after that change.
		doingAttackAnimation = false;
		abortCombat = false;
		GameModel.GameStateActivate(GameModel.GameStateType.action, true);

		OnExitCombat(attacker, target);
	}
	
	
	// ===========================================
	// ~ SHOW ATTACKS ~
	// ===========================================
	
	IEnumerator _Attack_Anim_Part1()
	{
		// Picks the effect prefab from the attacker's attack type, with the weapon's type
		// overriding it, spawns it on the target, and applies the strike between two 2-second
		// waits. When combat was aborted or either card is dead, _Attack_Part1 is not called at
		// all and attackPart keeps its previous value.
		if (!abortCombat && attacker.curHealth > 0 && !GraveyardContains(attacker) 
				&& target.curHealth > 0 && !GraveyardContains(target)) {
			string attackName = "attacks/AttackSword";
			switch (attacker.attackType) {
				case AttackTypeEnum.Sword: attackName = "attacks/AttackSword"; break;
				case AttackTypeEnum.Claw:  attackName = "attacks/AttackClaw"; break;
				case AttackTypeEnum.Bow:   attackName = "attacks/AttackBow"; break;
				case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw"; break;
				case AttackTypeEnum.Magic: attackName = "attacks/AttackSword"; break;
			}
			if (attackerWeapon != null) {
				switch (attackerWeapon.attackType) {
					case AttackTypeEnum.Sword: attackName = "attacks/AttackSword"; break;
					case AttackTypeEnum.Claw:  attackName = "attacks/AttackClaw"; break;
					case AttackTypeEnum.Bow:   attackName = "attacks/AttackBow"; break;
					case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw"; break;
					case AttackTypeEnum.Magic: attackName = "attacks/AttackSword"; break;
				}
			}
			
			GameObject attackAnim = (GameObject)GameObject.Instantiate(Resources.Load(attackName), target.gameObject.transform.position, target.gameObject.transform.rotation);
			attackAnim.transform.parent = target.gameObject.transform;
			
			yield return new WaitForSeconds(2);
			
			_Attack_Part1();
			yield return new WaitForSeconds(2);
		}
	}
	
	IEnumerator _Attack_Anim_Part2()
	{
		// Same guards as _Attack_Part2 decide whether retaliation is shown; bow retaliation uses
		// its own prefab, and the effect spawns at the attacker's position without a parent.
		if (target.cardType != CardTypeEnum.Hero || targetWeapon != null) {
			if (!abortCombat && target.curHealth > 0 && !GraveyardContains(target) 
					&& attacker.curHealth > 0 && !GraveyardContains(attacker)) {
				if (target.CanDefend() && attacker.CanOpponentDefend(target)) {
					if (attackerWeapon == null || attackerWeapon.CanOpponentDefend(target)) {
						string attackName = "attacks/AttackSword";
						switch (target.attackType) {
							case AttackTypeEnum.Sword: attackName = "attacks/AttackSword";   break;
							case AttackTypeEnum.Claw:  attackName = "attacks/AttackClaw";    break;
							case AttackTypeEnum.Bow:   attackName = "attacks/RetaliateBow";  break;
							case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw";    break;
							case AttackTypeEnum.Magic: attackName = "attacks/AttackSword";   break;
						}
						if (targetWeapon != null) {
							switch (targetWeapon.attackType) {
								case AttackTypeEnum.Sword: attackName = "attacks/AttackSword";   break;
								case AttackTypeEnum.Claw:  attackName = "attacks/AttackClaw";    break;
								case AttackTypeEnum.Bow:   attackName = "attacks/RetaliateBow";  break;
								case AttackTypeEnum.Fangs: attackName = "attacks/AttackClaw";    break;
								case AttackTypeEnum.Magic: attackName = "attacks/AttackSword";   break;
							}
						}
						
						GameObject attackAnim = (GameObject)GameObject.Instantiate(Resources.Load(attackName), attacker.gameObject.transform.position, attacker.gameObject.transform.rotation);
						
						yield return new WaitForSeconds(2);
	
						_Attack_Part2();
						yield return new WaitForSeconds(2);
					}
				}
			}
		}
	}
	
	IEnumerator _DoAttackAnimation()
	{
		// Waits one frame and one second, giving the half-second setup tweens time to finish, then
		// plays both parts in the same order as Attack. A non-default game speed applies only
		// while the parts play.
		yield return 0;
		yield return new WaitForSeconds(1);
		
		if (GameManager.Instance.gameSpeed != 1.0f) {
			Time.timeScale = GameManager.Instance.gameSpeed;
		}
		if (target.IsDefender(attacker)) {
			yield return game.StartCoroutine(_Attack_Anim_Part2());
			yield return game.StartCoroutine(_Attack_Anim_Part1());
		} else {
			yield return game.StartCoroutine(_Attack_Anim_Part1());
			yield return game.StartCoroutine(_Attack_Anim_Part2());
		}
		if (GameManager.Instance.gameSpeed != 1.0f) {
			Time.timeScale = 1;
		}
		
		// Every combat card is unparented from the camera before input is unblocked and
		// _Attack_Cleanup runs.
		attacker.gameObject.transform.parent = null;
		target.gameObject.transform.parent = null;
		if (attackerArmor != null) {
			attackerArmor.gameObject.transform.parent = null;
		}
		if (attackerWeapon != null) {
			attackerWeapon.gameObject.transform.parent = null;
		}
		if (targetArmor != null) {
			targetArmor.gameObject.transform.parent = null;
		}
		if (targetWeapon != null) {
			targetWeapon.gameObject.transform.parent = null;
		}
		
		game.BlockInput(false);
		
		_Attack_Cleanup();
	}
	
	//---------------------------------------------
	//- CARD EFFECT RELATIONS
	//---------------------------------------------
	
	public static void GetActionReadyCards()
	{
		// Rebuilds the highlight list for the current side: affordable castable hand cards, allies
		// and hero that can attack and have a target, and cards whose ability is affordable from
		// shadow energy or mana. A hero that can both attack and use its ability is added twice.
		// Mana is recounted first because the checks below compare costs with it.
		UnhighlightCards();
		
		UpdateAvailableMana();
		for (int i = 0; i < HandCount(); i++) {
			// Hand cost includes every summoning-cost change in play, not just castCost.
			if (GetSummoningCost(GetHand(i)) <= availableMana && GetHand(i).CanCast()) {
				highlightedCards.Add(GetHand(i));
			}
		}
		
		for (int i = 0; i < AlliesCount(); i++) {
			if (GetAlly(i).CanAttack() && GetAttackTargets(GetAlly(i), false).Count > 0) {
				highlightedCards.Add(GetAlly(i));
			}
		}
		if (GetHero() != null && GetHero().CanAttack() && GetAttackTargets(GetHero(), false).Count > 0) {
			highlightedCards.Add(GetHero());
		}
		
		if (GetHero() != null && GetHero().AbilityCost() <= GetHero().shadowEnergy && GetHero().CanUseAbility()) {
			highlightedCards.Add(GetHero());
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			// Armor, weapons and usesShadowEnergy cards compare ability cost with the hero's
			// shadow energy; other items and allies compare with available mana. Enemy items are
			// offered only when usableByAnyone.
			if (card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon) {
				if (card.AbilityCost() <= GetHero().shadowEnergy && card.CanUseAbility()) {
					highlightedCards.Add(card);
				}
			} else if (card.usesShadowEnergy) {
				if (card.AbilityCost() <= GetHero().shadowEnergy && card.CanUseAbility()) {
					highlightedCards.Add(card);
				}
			} else if (card.AbilityCost() <= availableMana && card.CanUseAbility()) {
				highlightedCards.Add(card);
			}
		}
		
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (card.usesShadowEnergy) {
				if (card.AbilityCost() <= GetHero().shadowEnergy && card.CanUseAbility()) {
					highlightedCards.Add(card);
				}
			} else if (card.AbilityCost() <= availableMana && card.CanUseAbility()) {
				highlightedCards.Add(card);
			}
		}
		
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (card.usableByAnyone) {
				if (card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon || card.usesShadowEnergy) {
					if (card.AbilityCost() <= GetHero().shadowEnergy && card.CanUseAbility()) {
						highlightedCards.Add(card);
					}
				} else if (card.AbilityCost() <= availableMana && card.CanUseAbility()) {
					highlightedCards.Add(card);
				}
			}
		}
	}
	
	/// <summary>
	/// Sums attack bonuses for check from both heroes, then from check's owner's allies and items.
	/// Each ally and item sees the damage plus the bonuses so far, while the heroes see only the
	/// base. Positive bonuses are dropped when check cannot gain bonuses; negative ones still
	/// count. Example: base 3, hero +1 and an ally +2 (shown 4) return 3.
	/// </summary>
	public static int GetAttackDamageIncrease(ShadowEraCard check, int dmg)
	{
		int returnDmg = 0;
		int newDmg = 0;
		
		if (GetHero() != null) {
			newDmg = GetHero().GetAttackDamageIncrease(check, dmg);
		}
		if (!check.canGainBonus && newDmg > 0) {
			newDmg = 0;
		}
		returnDmg += newDmg;
		
		if (GetEnemyHero() != null) {
			newDmg = GetEnemyHero().GetAttackDamageIncrease(check, dmg);
		}
		if (!check.canGainBonus && newDmg > 0) {
			newDmg = 0;
		}
		returnDmg += newDmg;
		
		for (int i = 0; i < AlliesCount(check.ownerSide); i++) {
			ShadowEraCard card = GetAlly(check.ownerSide, i);
			newDmg = card.GetAttackDamageIncrease(check, dmg + returnDmg);
			if (!check.canGainBonus && newDmg > 0) {
				newDmg = 0;
			}
			returnDmg += newDmg;
		}
		
		
		for (int i = 0; i < ItemsCount(check.ownerSide); i++) {
			ShadowEraCard card = GetItems(check.ownerSide, i);
			newDmg = card.GetAttackDamageIncrease(check, dmg + returnDmg);
			if (!check.canGainBonus && newDmg > 0) {
				newDmg = 0;
			}
			returnDmg += newDmg;
		}
		
		return returnDmg;
	}
	
	/// <summary>
	/// Like GetAttackDamageIncrease but for retaliation, and check's own attachments are also
	/// asked, after the heroes and before the allies.
	/// </summary>
	public static int GetDefendDamageIncrease(ShadowEraCard check, int dmg)
	{
		int returnDmg = 0;
		int newDmg = 0;
		
		if (GetHero() != null) {
			newDmg = GetHero().GetDefendDamageIncrease(check, dmg);
		}
		if (!check.canGainBonus && newDmg > 0) {
			newDmg = 0;
		}
		returnDmg += newDmg;
		
		if (GetEnemyHero() != null) {
			newDmg = GetEnemyHero().GetDefendDamageIncrease(check, dmg);
		}
		if (!check.canGainBonus && newDmg > 0) {
			newDmg = 0;
		}
		returnDmg += newDmg;
		
		for (int i = 0; i < check.attachedCards.Count; i++) {
			newDmg = check.attachedCards[i].GetDefendDamageIncrease(check, dmg + returnDmg);
			if (!check.canGainBonus && newDmg > 0) {
				newDmg = 0;
			}
			returnDmg += newDmg;
		}
		for (int i = 0; i < AlliesCount(check.ownerSide); i++) {
			ShadowEraCard card= GetAlly(check.ownerSide, i);
			newDmg = card.GetDefendDamageIncrease(check, dmg + returnDmg);
			if (!check.canGainBonus && newDmg > 0) {
				newDmg = 0;
			}
			returnDmg += newDmg;
		}
		
		for (int i = 0; i < ItemsCount(check.ownerSide); i++) {
			ShadowEraCard card = GetItems(check.ownerSide, i);
			newDmg = card.GetDefendDamageIncrease(check, dmg + returnDmg);
			if (!check.canGainBonus && newDmg > 0) {
				newDmg = 0;
			}
			returnDmg += newDmg;
		}
		
		return returnDmg;
	}
	
	/// <summary>
	/// Sums reductions from both heroes, check's attachments, and its owner's allies and items,
	/// with no bonus filter. Later contributors are passed dmg plus the reductions gathered so far;
	/// the caller subtracts the total. GetDefendDamageReduction below works the same way.
	/// </summary>
	public static int GetAttackDamageReduction(ShadowEraCard check, int dmg)
	{
		int returnDmg = 0;
		
		if (GetHero() != null) {
			returnDmg += GetHero().GetAttackDamageReduction(check, dmg);
		}
		if (GetEnemyHero() != null) {
			returnDmg += GetEnemyHero().GetAttackDamageReduction(check, dmg);
		}
		
		for (int i = 0; i < check.attachedCards.Count; i++) {
			returnDmg += check.attachedCards[i].GetAttackDamageReduction(check, dmg + returnDmg);
		}
		
		for (int i = 0; i < AlliesCount(check.ownerSide); i++) {
			ShadowEraCard card= GetAlly(check.ownerSide, i);
			returnDmg += card.GetAttackDamageReduction(check, dmg + returnDmg);
		}
		for (int i = 0; i < ItemsCount(check.ownerSide); i++) {
			ShadowEraCard card = GetItems(check.ownerSide, i);
			returnDmg += card.GetAttackDamageReduction(check, dmg + returnDmg);
		}
		return returnDmg;
	}
	
	public static int GetDefendDamageReduction(ShadowEraCard check, int dmg)
	{
		int returnDmg = 0;
		
		if (GetHero() != null) {
			returnDmg += GetHero().GetDefendDamageReduction(check, dmg);
		}
		if (GetEnemyHero() != null) {
			returnDmg += GetEnemyHero().GetDefendDamageReduction(check, dmg);
		}
		for (int i = 0; i < check.attachedCards.Count; i++) {
			returnDmg += check.attachedCards[i].GetDefendDamageReduction(check, dmg + returnDmg);
		}
		for (int i = 0; i < AlliesCount(check.ownerSide); i++) {
			ShadowEraCard card= GetAlly(check.ownerSide, i);
			returnDmg += card.GetDefendDamageReduction(check, dmg + returnDmg);
		}
		for (int i = 0; i < ItemsCount(check.ownerSide); i++) {
			ShadowEraCard card = GetItems(check.ownerSide, i);
			returnDmg += card.GetDefendDamageReduction(check, dmg + returnDmg);
		}
		return returnDmg;
	}
	
	/// <summary>
	/// Tells every card in play that damagedCard took damage: both heroes, the current side's
	/// allies with their attachments and its items, then the other side's. Item attachments are not
	/// told.
	/// </summary>
	public static void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		// HERO		
		if (GetHero() != null) {
			GetHero().OnDamage(damagedCard, di);
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().OnDamage(damagedCard, di);
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card= GetAlly(i);
			card.OnDamage(damagedCard, di);
			
			List<ShadowEraCard> cards = card.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnDamage(damagedCard, di);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			card.OnDamage(damagedCard, di);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			card.OnDamage(damagedCard, di);

			List<ShadowEraCard> cards = card.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnDamage(damagedCard, di);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			card.OnDamage(damagedCard, di);
		}
	}
	
	/// <summary>
	/// Attack-damage hooks run relative to the attacker's owner rather than the current side. The
	/// attacker's own items pass them on to their attachments, as a weapon's enchantment needs.
	/// </summary>
	public static void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		// HERO		
		if (GetHero() != null) {
			GetHero().OnAttackDamage(attacker, target);
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().OnAttackDamage(attacker, target);
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(attacker.ownerSide); i++) {
			ShadowEraCard card= GetAlly(attacker.ownerSide, i);
			card.OnAttackDamage(attacker, target);
			
			List<ShadowEraCard> cards = card.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnAttackDamage(attacker, target);
			}
		}
		for (int i = 0; i < ItemsCount(attacker.ownerSide); i++) {
			ShadowEraCard card = GetItems(attacker.ownerSide, i);
			card.OnAttackDamage(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].OnAttackDamage(attacker, target);
			}
		}
		
		// ENEMY
		for (int i = 0; i < AlliesCount(1 - attacker.ownerSide); i++) {
			ShadowEraCard card = GetAlly(1 - attacker.ownerSide, i);
			card.OnAttackDamage(attacker, target);

			List<ShadowEraCard> cards = card.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnAttackDamage(attacker, target);
			}
		}
		for (int i = 0; i < ItemsCount(1 - attacker.ownerSide); i++) {
			ShadowEraCard card = GetItems(1 - attacker.ownerSide, i);
			card.OnAttackDamage(attacker, target);
		}
	}
	
	/// <summary>
	/// Same broadcast for a destroyed card, with sides taken from CurSide rather than from the
	/// card.
	/// </summary>
	public static void OnDestroyed(ShadowEraCard card)
	{
		// HERO		
		if (GetHero() != null) {
			GetHero().OnDestroyed(card);
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().OnDestroyed(card);
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(CurSide()); i++) {
			ShadowEraCard reaction= GetAlly(CurSide(), i);
			reaction.OnDestroyed(card);
			
			List<ShadowEraCard> cards = reaction.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnDestroyed(card);
			}
		}
		for (int i = 0; i < ItemsCount(CurSide()); i++) {
			ShadowEraCard reaction = GetItems(CurSide(), i);
			reaction.OnDestroyed(card);
		}
		
		// ENEMY
		for (int i = 0; i < AlliesCount(1 - CurSide()); i++) {
			ShadowEraCard reaction = GetAlly(1 - CurSide(), i);
			reaction.OnDestroyed(card);

			List<ShadowEraCard> cards = reaction.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnDestroyed(card);
			}
		}
		for (int i = 0; i < ItemsCount(1 - CurSide()); i++) {
			ShadowEraCard reaction = GetItems(1 - CurSide(), i);
			reaction.OnDestroyed(card);
		}
	}

	/// <summary>
	/// Broadcast after a shadow-energy payment, in the same order as OnDestroyed; Cast calls it
	/// only for zero-target plays.
	/// </summary>
	public static void OnUsedShadowEnergy(ShadowEraCard card)
	{
		// HERO		
		if (GetHero() != null) {
			GetHero().OnUsedShadowEnergy(card);
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().OnUsedShadowEnergy(card);
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(CurSide()); i++) {
			ShadowEraCard reaction= GetAlly(CurSide(), i);
			reaction.OnUsedShadowEnergy(card);
			
			List<ShadowEraCard> cards = reaction.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnUsedShadowEnergy(card);
			}
		}
		for (int i = 0; i < ItemsCount(CurSide()); i++) {
			ShadowEraCard reaction = GetItems(CurSide(), i);
			reaction.OnUsedShadowEnergy(card);
		}
		
		// ENEMY
		for (int i = 0; i < AlliesCount(1 - CurSide()); i++) {
			ShadowEraCard reaction = GetAlly(1 - CurSide(), i);
			reaction.OnUsedShadowEnergy(card);

			List<ShadowEraCard> cards = reaction.attachedCards;
			for (int j = 0; j < cards.Count; j++) {
				cards[j].OnUsedShadowEnergy(card);
			}
		}
		for (int i = 0; i < ItemsCount(1 - CurSide()); i++) {
			ShadowEraCard reaction = GetItems(1 - CurSide(), i);
			reaction.OnUsedShadowEnergy(card);
		}
	}
	
	/// <summary>
	/// Any hero, ally or item on either side can veto haste for check; the first false returns at
	/// once, so later cards are not asked. Attachments are not consulted.
	/// </summary>
	public static bool CheckCanUseHaste(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (!GetHero().CheckCanUseHaste(check)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().CheckCanUseHaste(check)) {
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.CheckCanUseHaste(check)) {
				return false;
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.CheckCanUseHaste(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.CheckCanUseHaste(check)) {
				return false;
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.CheckCanUseHaste(check)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Same veto rule for ambush, also without attachments.
	/// </summary>
	public static bool CheckCanUseAmbush(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (!GetHero().CheckCanUseAmbush(check)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().CheckCanUseAmbush(check)) {
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.CheckCanUseAmbush(check)) {
				return false;
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.CheckCanUseAmbush(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.CheckCanUseAmbush(check)) {
				return false;
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.CheckCanUseAmbush(check)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Same veto rule for passive abilities, also without attachments.
	/// </summary>
	public static bool CheckCanUsePassiveAbilities(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (!GetHero().CheckCanUsePassiveAbilities(check)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().CheckCanUsePassiveAbilities(check)) {
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.CheckCanUsePassiveAbilities(check)) {
				return false;
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.CheckCanUsePassiveAbilities(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.CheckCanUsePassiveAbilities(check)) {
				return false;
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.CheckCanUsePassiveAbilities(check)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Same veto rule for abilities in general.
	/// </summary>
	public static bool CheckCanUseAbilities(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (!GetHero().CheckCanUseAbilities(check)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().CheckCanUseAbilities(check)) {
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.CheckCanUseAbilities(check)) {
				return false;
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.CheckCanUseAbilities(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.CheckCanUseAbilities(check)) {
				return false;
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.CheckCanUseAbilities(check)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Veto rule that also asks ally attachments, though not the heroes' attachments.
	/// </summary>
	public static bool CheckCanUseProtector(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (!GetHero().CheckCanUseProtector(check)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().CheckCanUseProtector(check)) {
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.CheckCanUseProtector(check)) {
				return false;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (!card.attachedCards[j].CheckCanUseProtector(check)) {
					return false;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.CheckCanUseProtector(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.CheckCanUseProtector(check)) {
				return false;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (!card.attachedCards[j].CheckCanUseProtector(check)) {
					return false;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.CheckCanUseProtector(check)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Opposite sense: any one card answering true makes check immune, and the first true returns
	/// at once.
	/// </summary>
	public static bool CheckImmuneToEnemyAttachments(ShadowEraCard check)
	{
		// HERO		
		if (GetHero() != null) {
			if (GetHero().CheckImmuneToEnemyAttachments(check)) {
				return true;
			}
		}
		if (GetEnemyHero() != null) {
			if (GetEnemyHero().CheckImmuneToEnemyAttachments(check)) {
				return true;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (card.CheckImmuneToEnemyAttachments(check)) {
				return true;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (card.attachedCards[j].CheckImmuneToEnemyAttachments(check)) {
					return true;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (card.CheckImmuneToEnemyAttachments(check)) {
				return true;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (card.CheckImmuneToEnemyAttachments(check)) {
				return true;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (card.attachedCards[j].CheckImmuneToEnemyAttachments(check)) {
					return true;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (card.CheckImmuneToEnemyAttachments(check)) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Stealth veto including ally attachments; GetAttackTargets treats a false result as the card
	/// being exposed.
	/// </summary>
	public static bool CheckCanUseStealth(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (!GetHero().CheckCanUseStealth(check)) {
				
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().CheckCanUseStealth(check)) {
			
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.CheckCanUseStealth(check)) {
		
				return false;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (!card.attachedCards[j].CheckCanUseStealth(check)) {
				
					return false;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.CheckCanUseStealth(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.CheckCanUseStealth(check)) {
				return false;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (!card.attachedCards[j].CheckCanUseStealth(check)) {
					return false;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.CheckCanUseStealth(check)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Any true grants steadfast; unlike the veto checks, hero attachments are asked too.
	/// </summary>
	public static bool CheckHasSteadfast(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			if (GetHero().CheckHasSteadfast(check)) {
				return true;
			}
			
			for (int j = 0; j < GetHero().attachedCards.Count; j++) {
				if (GetHero().attachedCards[j].CheckHasSteadfast(check)) {
					return true;
				}
			}
		}
		if (GetEnemyHero() != null) {
			if (GetEnemyHero().CheckHasSteadfast(check)) {
				return true;
			}
			
			for (int j = 0; j < GetEnemyHero().attachedCards.Count; j++) {
				if (GetEnemyHero().attachedCards[j].CheckHasSteadfast(check)) {
					return true;
				}
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (card.CheckHasSteadfast(check)) {
				return true;
			}
			
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (card.attachedCards[j].CheckHasSteadfast(check)) {
					return true;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (card.CheckHasSteadfast(check)) {
				return true;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (card.CheckHasSteadfast(check)) {
				return true;
			}
			
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (card.attachedCards[j].CheckHasSteadfast(check)) {
					return true;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (card.CheckHasSteadfast(check)) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Calls the card script's combat-entry hook on every card in play, hero and ally attachments
	/// included; _Attack_Setup fires it after equipment is captured. OnExitCombat and OnTargeted
	/// follow the same order.
	/// </summary>
	public static void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target) 
	{
		// HERO
		if (GetHero() != null) {
			GetHero().cardScript.OnEnterCombat(attacker, target);
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				GetHero().attachedCards[i].cardScript.OnEnterCombat(attacker, target);
			}
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().cardScript.OnEnterCombat(attacker, target);
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				GetEnemyHero().attachedCards[i].cardScript.OnEnterCombat(attacker, target);
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			card.cardScript.OnEnterCombat(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].cardScript.OnEnterCombat(attacker, target);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			card.cardScript.OnEnterCombat(attacker, target);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			card.cardScript.OnEnterCombat(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].cardScript.OnEnterCombat(attacker, target);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			card.cardScript.OnEnterCombat(attacker, target);
		}
	}
	
	/// <summary>
	/// Fired by _Attack_Cleanup after the return to action has been requested.
	/// </summary>
	public static void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target) 
	{
		// HERO
		if (GetHero() != null) {
			GetHero().cardScript.OnExitCombat(attacker, target);
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				GetHero().attachedCards[i].cardScript.OnExitCombat(attacker, target);
			}
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().cardScript.OnExitCombat(attacker, target);
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				GetEnemyHero().attachedCards[i].cardScript.OnExitCombat(attacker, target);
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			card.cardScript.OnExitCombat(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].cardScript.OnExitCombat(attacker, target);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			card.cardScript.OnExitCombat(attacker, target);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			card.cardScript.OnExitCombat(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].cardScript.OnExitCombat(attacker, target);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			card.cardScript.OnExitCombat(attacker, target);
		}
	}
	/// <summary>
	/// Same order as OnEnterCombat, for a card being targeted.
	/// </summary>
	public static void OnTargeted(ShadowEraCard attacker, ShadowEraCard target)
	{
		// HERO
		if (GetHero() != null) {
			GetHero().cardScript.OnTargeted(attacker, target);
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				GetHero().attachedCards[i].cardScript.OnTargeted(attacker, target);
			}
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().cardScript.OnTargeted(attacker, target);
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				GetEnemyHero().attachedCards[i].cardScript.OnTargeted(attacker, target);
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			card.cardScript.OnTargeted(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].cardScript.OnTargeted(attacker, target);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			card.cardScript.OnTargeted(attacker, target);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			card.cardScript.OnTargeted(attacker, target);
			for (int j = 0; j < card.attachedCards.Count; j++) {
				card.attachedCards[j].cardScript.OnTargeted(attacker, target);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			card.cardScript.OnTargeted(attacker, target);
		}
	}
	
	/// <summary>
	/// Broadcast for a shadow-energy gain, in the same order.
	/// </summary>
	public static void OnGainedShadowEnergy(ShadowEraCard card)
	{
		// HERO
		if (GetHero() != null) {
			GetHero().cardScript.OnGainedShadowEnergy(card);
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				GetHero().attachedCards[i].cardScript.OnGainedShadowEnergy(card);
			}
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().cardScript.OnGainedShadowEnergy(card);
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				GetEnemyHero().attachedCards[i].cardScript.OnGainedShadowEnergy(card);
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard ally = GetAlly(i);
			ally.cardScript.OnGainedShadowEnergy(card);
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				ally.attachedCards[j].cardScript.OnGainedShadowEnergy(card);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard items = GetItems(i);
			items.cardScript.OnGainedShadowEnergy(card);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GetEnemyAlly(i);
			ally.cardScript.OnGainedShadowEnergy(card);
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				ally.attachedCards[j].cardScript.OnGainedShadowEnergy(card);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard items = GetEnemyItem(i);
			items.cardScript.OnGainedShadowEnergy(card);
		}
	}
	
	/// <summary>
	/// Any card answering false keeps the attacker ready after combat.
	/// </summary>
	public static bool ShouldExhaustAfterAttack(ShadowEraCard card) 
	{
		// Hero
		if (GetHero() != null) {
			if (!GetHero().cardScript.ShouldExhaustAfterAttack(card)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().cardScript.ShouldExhaustAfterAttack(card)) {
				return false;
			}
		}
		
		// Own
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard ally = GetAlly(i);
			if (!ally.cardScript.ShouldExhaustAfterAttack(card)) {
				return false;
			}
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				if (!ally.attachedCards[j].cardScript.ShouldExhaustAfterAttack(card)) {
					return false;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard items = GetItems(i);
			if (!items.cardScript.ShouldExhaustAfterAttack(card)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GetEnemyAlly(i);
			if (!ally.cardScript.ShouldExhaustAfterAttack(card)) {
				return false;
			}
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				if (!ally.attachedCards[j].cardScript.ShouldExhaustAfterAttack(card)) {
					return false;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard items = GetEnemyItem(i);
			if (!items.cardScript.ShouldExhaustAfterAttack(card)) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Any true cancels the draw-phase shadow energy gain for the current hero.
	/// </summary>
	public static bool PreventTurnShadowEnergyGain()
	{
		// Hero
		if (GetHero() != null) {
			if (GetHero().cardScript.PreventTurnShadowEnergyGain()) {
				return true;
			}
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				if (GetHero().attachedCards[i].cardScript.PreventTurnShadowEnergyGain()) {
					return true;
				}
			}
		}
		if (GetEnemyHero() != null) {
			if (GetEnemyHero().cardScript.PreventTurnShadowEnergyGain()) {
				return true;
			}
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				if (GetEnemyHero().attachedCards[i].cardScript.PreventTurnShadowEnergyGain()) {
					return true;
				}
			}
		}
		
		// Own
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard ally = GetAlly(i);
			if (ally.cardScript.PreventTurnShadowEnergyGain()) {
				return true;
			}
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				if (ally.attachedCards[j].cardScript.PreventTurnShadowEnergyGain()) {
					return true;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard items = GetItems(i);
			if (items.cardScript.PreventTurnShadowEnergyGain()) {
				return true;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GetEnemyAlly(i);
			if (ally.cardScript.PreventTurnShadowEnergyGain()) {
				return true;
			}
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				if (ally.attachedCards[j].cardScript.PreventTurnShadowEnergyGain()) {
					return true;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard items = GetEnemyItem(i);
			if (items.cardScript.PreventTurnShadowEnergyGain()) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Sums every card's reduction for damage to check. Unlike the attack and defend reductions,
	/// each card sees the original damage, not a running total. Example: two cards each reducing 1
	/// from 4 give 2.
	/// </summary>
	public static int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) 
	{
		int reduceDmg = 0;
		
		// HERO
		if (GetHero() != null) {
			reduceDmg += GetHero().GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				reduceDmg += GetHero().attachedCards[i].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		if (GetEnemyHero() != null) {
			reduceDmg += GetEnemyHero().GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				reduceDmg += GetEnemyHero().attachedCards[i].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard ally = GetAlly(i);
			reduceDmg += ally.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				reduceDmg += ally.attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard items = GetItems(i);
			reduceDmg += items.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GetEnemyAlly(i);
			reduceDmg += ally.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				reduceDmg += ally.attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard items = GetEnemyItem(i);
			reduceDmg += items.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
		}
		
		return reduceDmg;
	}
	
	/// <summary>
	/// castCost plus every increase reported in play, with no lower bound on the result. Example:
	/// cost 3 with one ally adding 1 and an enemy item adding 1 gives 5. Cast and
	/// GetActionReadyCards both use this.
	/// </summary>
	public static int GetSummoningCost(ShadowEraCard card)
	{
		int cost = card.castCost;
		
		// HERO
		if (GetHero() != null) {
			cost += GetHero().cardScript.GetSummoningCostIncrease(card);
			for (int i = 0; i < GetHero().attachedCards.Count; i++) {
				cost += GetHero().attachedCards[i].cardScript.GetSummoningCostIncrease(card);
			}
		}
		if (GetEnemyHero() != null) {
			cost += GetEnemyHero().cardScript.GetSummoningCostIncrease(card);
			for (int i = 0; i < GetEnemyHero().attachedCards.Count; i++) {
				cost += GetEnemyHero().attachedCards[i].cardScript.GetSummoningCostIncrease(card);
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard ally = GetAlly(i);
			cost += ally.cardScript.GetSummoningCostIncrease(card);
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				cost += ally.attachedCards[j].cardScript.GetSummoningCostIncrease(card);
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard items = GetItems(i);
			cost += items.cardScript.GetSummoningCostIncrease(card);
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GetEnemyAlly(i);
			cost += ally.cardScript.GetSummoningCostIncrease(card);
			for (int j = 0; j < ally.attachedCards.Count; j++) {
				cost += ally.attachedCards[j].cardScript.GetSummoningCostIncrease(card);
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard items = GetEnemyItem(i);
			cost += items.cardScript.GetSummoningCostIncrease(card);
		}
		
		return cost;
	}
	
	//---------------------------------------------
	//- SIMULATE
	//---------------------------------------------
	
	public static void Simulate(float seconds)
	{
		// Advances every card in play by the given seconds, heroes first; cards in hand, deck or
		// graveyard are not updated.
		if (GetHero() != null) {
			GetHero().Update(seconds);
		}
		
		if (GetEnemyHero() != null) {
			GetEnemyHero().Update(seconds);	
		}
		
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			card.Update(seconds);
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			card.Update(seconds);
		}
		
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			card.Update(seconds);
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			card.Update(seconds);
		}
	}
	
	//- DEFENDER ---------------------------------------
	
	public static bool CheckCanUseDefender(ShadowEraCard check) 
	{
		// HERO		
		if (GetHero() != null) {
			// Defender veto over every card in play, including ally attachments; the first false
			// returns at once.
			if (!GetHero().cardScript.CheckCanUseDefender(check)) {
				return false;
			}
		}
		if (GetEnemyHero() != null) {
			if (!GetEnemyHero().cardScript.CheckCanUseDefender(check)) {
				return false;
			}
		}
		
		// OWN
		for (int i = 0; i < AlliesCount(); i++) {
			ShadowEraCard card = GetAlly(i);
			if (!card.cardScript.CheckCanUseDefender(check)) {
				return false;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (!card.attachedCards[j].cardScript.CheckCanUseDefender(check)) {
					return false;
				}
			}
		}
		for (int i = 0; i < ItemsCount(); i++) {
			ShadowEraCard card = GetItems(i);
			if (!card.cardScript.CheckCanUseDefender(check)) {
				return false;
			}
		}
		
		// ENEMY
		for (int i = 0; i < EnemyAlliesCount(); i++) {
			ShadowEraCard card = GetEnemyAlly(i);
			if (!card.cardScript.CheckCanUseDefender(check)) {
				return false;
			}
			for (int j = 0; j < card.attachedCards.Count; j++) {
				if (!card.attachedCards[j].cardScript.CheckCanUseDefender(check)) {
					return false;
				}
			}
		}
		for (int i = 0; i < EnemyItemsCount(); i++) {
			ShadowEraCard card = GetEnemyItem(i);
			if (!card.cardScript.CheckCanUseDefender(check)) {
				return false;
			}
		}
		
		return true;
	}
}
