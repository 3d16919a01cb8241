/*
 * Models one card instance in a duel: its identity, stats, status effects and attachments, plus
 * the per-card behaviour object (cardScript) that most rule questions and events are handed to.
 * SetCard is the central step: it decodes the packed card number, picks cardScript by set and
 * number, resets stats, loads the face texture, calls cardScript.Init, and then derives base
 * values and refreshes the numbers shown on the card. Damage is built in Damage, either applied at
 * once or queued with a delay, and resolved in _DoDamage, with Update counting down queued damage,
 * running the two-second death timer and spawning floating damage digits. DestroyCard calls
 * ResetCard, which reuses SetCard to return the card to its starting state, before board-wide
 * death triggers run. The static helpers decode packed numbers (510000 for sleeves, 10000 for the
 * expansion set, 1000 for foil) and decide hero eligibility and search filtering.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A plain class with no base type; its scene presence is the optional gameObject, and every visual
/// step checks that it exists before touching it.
/// </summary>
public class ShadowEraCard
{

#region Game Fields
	/// <summary>
	/// May be null for cards that exist only as data, such as the temporary cards CheckCard builds
	/// or cards created without a scene object; visual code checks this before use.
	/// </summary>
	public GameObject gameObject;
	/// <summary>
	/// Side index of the controlling player; Update treats the death of a side-0 hero as a defeat
	/// and any other side as a victory, and SetCard(int, int) names the scene object "Player card"
	/// for side 0 and "Enemy card" otherwise.
	/// </summary>
	public int ownerSide;
	/// <summary>
	/// -1 means not yet set; SetCard(int, int) fills it with the first side it is given and never
	/// changes it afterwards, so later changes of control keep the first owner.
	/// </summary>
	public int originalOwner = -1;
	public RarityEnum rarity;
	public UsableBy usableBy;
	/// <summary>
	/// Constructors and SetCard may raise this to Foil; SetCard never lowers it back to Normal.
	/// </summary>
	public CardFlag cardFlag = CardFlag.Normal;
	public CardSet cardSet = CardSet.Crystals;
	public CardSubType cardSubType = CardSubType.None;

	/// <summary>
	/// Set through SetCanAttack and SetCanDefend, put back to true by ResetCard, and checked by
	/// CanAttack and CanDefend along with the status countdowns.
	/// </summary>
	public bool isCanAttack = true;
	public bool isCanDefend = true;
	public bool isPlayedFaceDown = false;
	public bool isHighlighted = false;
	/// <summary>
	/// Written through SetExhausted so that the blue tint on the card stays in step with the flag.
	/// </summary>
	public bool isExhausted  = false;
	public bool isAbilityExhausted = false;

	public bool isItemCard = false;
	/// <summary>
	/// Set by OnTurnStart when that turn consumed a disabledCountdown step; RemoveNegativeEffects
	/// uses it to decide whether to clear the exhaustion that disabling caused.
	/// </summary>
	public bool wasDisabled = false;
	/// <summary>
	/// When true, CanUseAbility checks the cost against the hero's shadowEnergy rather than
	/// GameModel.availableMana, as it already does for heroes, weapons and armor.
	/// </summary>
	public bool usesShadowEnergy = false;
	public bool usableByAnyone = false;
	/// <summary>
	/// Captured from attack right after cardScript.Init in SetCard, so it holds the attack value
	/// the card was built with.
	/// </summary>
	public int originalAttack = 0;
	/// <summary>
	/// When false, UpdateAttack drops every positive attack change and GetAttackDamageIncrease and
	/// GetDefendDamageIncrease return 0; negative changes still apply.
	/// </summary>
	public bool canGainBonus = true;
	/// <summary>
	/// True from construction and from ResetCard until the card's first OnTurnStart or OnTurnEnd.
	/// </summary>
	public bool justSummoned = true;
#endregion

#region Card Data
	/// <summary>
	/// Alternative store for the numeric stats; each stat property reads and writes here only while
	/// data.enabled is true, and the copy constructor turns it off so the copy uses the plain
	/// fields.
	/// </summary>
	public EncryptedData data = new EncryptedData();

	/// <summary>
	/// Integer slot keys handed to data.GetInt and data.SetInt; each stat property uses its own
	/// member as the key.
	/// </summary>
	enum EVID {
		cardNumber=412, castCost=12, maxHealth=32, curHealth=94, durability=74, defense=842, attack=162, shadowEnergy=126,
		baseAttack=743, baseHealth=472
	}
	
	private int _cardNumber = 0;
	/// <summary>
	/// Every stat property below follows this pattern: with data.enabled the value lives in data,
	/// otherwise in the backing field. Toggling data.enabled does not move values, so a value
	/// written in one mode is not what the other mode reads.
	/// </summary>
	public int cardNumber {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.cardNumber);
			}
			return _cardNumber;
		}
		set {
			if (!data.enabled) {
				_cardNumber = value;
				return;
			}
			data.SetInt((int)EVID.cardNumber, value);
		}
	}
	
	public CardTypeEnum cardType;

	private int _castCost = 0;
	/// <summary>
	/// SetCard sets this to 100 before cardScript.Init and to 999 for card numbers 0 and -1, so
	/// those cards cost more than any normal card.
	/// </summary>
	public int castCost {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.castCost);
			}
			return _castCost;
		}
		set {
			if (!data.enabled) {
				_castCost = value;
				return;
			}
			data.SetInt((int)EVID.castCost, value);
		}
	}

	private int _maxHealth = 0;
	/// <summary>
	/// SetCard clears this to 0 before cardScript.Init; after Init it is copied into baseHealth.
	/// SetHealth hides the health number while this is 0.
	/// </summary>
	public int maxHealth {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.maxHealth);
			}
			return _maxHealth;
		}
		set {
			if (!data.enabled) {
				_maxHealth = value;
				return;
			}
			data.SetInt((int)EVID.maxHealth, value);
		}
	}

	private int _curHealth = 0;
	/// <summary>
	/// Written through SetHealth, which caps it at 40. Update reads 0 on an ally or hero as the
	/// start of death, and Damage ignores further positive damage to an ally already at 0.
	/// </summary>
	public int curHealth {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.curHealth);
			}
			return _curHealth;
		}
		set {
			if (!data.enabled) {
				_curHealth = value;
				return;
			}
			data.SetInt((int)EVID.curHealth, value);
		}
	}

	private int _durability = 0;
	/// <summary>
	/// Used only by armor and weapons: DecreaseDurability subtracts GetDurabilityLoss, and
	/// UpdateDurability clamps at 0 and destroys the item once it reaches 0.
	/// </summary>
	public int durability {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.durability);
			}
			return _durability;
		}
		set {
			if (!data.enabled) {
				_durability = value;
				return;
			}
			data.SetInt((int)EVID.durability, value);
		}
	}

	private int _defense = 0;
	/// <summary>
	/// Only meaningful for armor; SetDefense ignores any other card type.
	/// </summary>
	public int defense {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.defense);
			}
			return _defense;
		}
		set {
			if (!data.enabled) {
				_defense = value;
				return;
			}
			data.SetInt((int)EVID.defense, value);
		}
	}

	private int _attack = 0;
	/// <summary>
	/// Written through SetAttack, which clamps to 0..40, except that a hero holding shadow energy
	/// skips the upper cap and the display update.
	/// </summary>
	public int attack {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.attack);
			}
			return _attack;
		}
		set {
			if (!data.enabled) {
				_attack = value;
				return;
			}
			data.SetInt((int)EVID.attack, value);
		}
	}

	private int _baseAttack = 0;
	/// <summary>
	/// Starting value of UpdateAttack's sum; card effects raise or lower it and then call
	/// UpdateAttack to bring attack up to date.
	/// </summary>
	public int baseAttack {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.baseAttack);
			}
			return _baseAttack;
		}
		set {
			if (!data.enabled) {
				_baseAttack = value;
				return;
			}
			data.SetInt((int)EVID.baseAttack, value);
		}
	}

	private int _baseHealth = 0;
	/// <summary>
	/// Copied from maxHealth after cardScript.Init in SetCard, giving the health the card was built
	/// with.
	/// </summary>
	public int baseHealth {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.baseHealth);
			}
			return _baseHealth;
		}
		set {
			if (!data.enabled) {
				_baseHealth = value;
				return;
			}
			data.SetInt((int)EVID.baseHealth, value);
		}
	}

	private int _shadowEnergy = 0;
	/// <summary>
	/// Changed through SetShadowEnergy, which only acts on heroes and clamps to 0..10.
	/// </summary>
	public int shadowEnergy {
		get {
			if (data.enabled) {
				return data.GetInt((int)EVID.shadowEnergy);
			}
			return _shadowEnergy;
		}
		set {
			if (!data.enabled) {
				_shadowEnergy = value;
				return;
			}
			data.SetInt((int)EVID.shadowEnergy, value);
		}
	}
#endregion

#region Visuals
	/// <summary>
	/// Death timer state: Update sets isDying with a two-second deathDelay when an ally or hero
	/// reaches 0 health and resolves the death once the delay runs out.
	/// </summary>
	bool isDying = false;
	float deathDelay = 0;

	/// <summary>
	/// Child transforms cached by name the first time they are needed; cardFoil is looked up only
	/// in SetCard.
	/// </summary>
	Transform cardFront = null;
	Transform cardBack = null;
	Transform cardFoil = null;
#endregion

#region Hierarchy
	/// <summary>
	/// Host this card is attached to, or null; AttachCard sets it on the attached card and
	/// ResetCard clears it.
	/// </summary>
	public ShadowEraCard attachedTo;
	/// <summary>
	/// Cards attached to this one, in attach order; their position in the list sets their stacked
	/// visual offset.
	/// </summary>
	public List<ShadowEraCard> attachedCards = new List<ShadowEraCard>();
#endregion

#region Inherited
	/// <summary>
	/// Behaviour object chosen in SetCard from set and number; SetCard gives it this card as
	/// parent, and most queries and events of this class are passed to it.
	/// </summary>
	public SpecificCard cardScript;
	
	/// <summary>
	/// Taken from GameModel.game at construction; when it is null, Damage applies immediately
	/// instead of queueing, and input blocking and controller pauses are skipped.
	/// </summary>
	Gameplay game;
	
	public AttackTypeEnum attackType;

	/// <summary>
	/// Put back to 0 at every OnTurnStart and by ResetCard.
	/// </summary>
	public int attackCount = 0;
#endregion

#region Status Effects
	/// <summary>
	/// Turn countdowns, each active while above 0: stoned, disabled, ambush and stealth step down
	/// in OnTurnStart, frozen, webbed and distracted in OnTurnEnd; each setter overwrites rather
	/// than adds.
	/// </summary>
	public int frozenCountdown = 0;
	public int stonedCountdown = 0;
	public int distractedCountdown = 0;
	public int webbedCountdown = 0;
	public int disabledCountdown = 0;
	public int ambushCountdown = 0;
	public int stealthCountdown = 0;
	
	/// <summary>
	/// While set, OnTurnStart deals 1 fire damage, credited to fireSource unless it is null or in
	/// the graveyard.
	/// </summary>
	public bool isOnFire = false;
	public ShadowEraCard fireSource = null;
	public bool summonedAlready = false;
	
	/// <summary>
	/// While set, OnTurnStart deals 1 poison damage, credited to poisonSource under the same rule
	/// as fire.
	/// </summary>
	public bool isPoisoned = false;
	public ShadowEraCard poisonSource = null;
	
	public bool isCrippled = false;
#endregion

	/// <summary>
	/// Delayed damage entries; Update counts down each delay and passes an entry to _DoDamage when
	/// it reaches 0.
	/// </summary>
	private List<DamageInfo> pendingDamage = new List<DamageInfo>();
	/// <summary>
	/// Amounts applied since the last Update; Update adds them up and shows the total as floating
	/// red digits, then empties the list.
	/// </summary>
	private List<int> showDamage = new List<int>();
	
	/// <summary>
	/// Added to baseAttack by UpdateAttack; OnTurnStart and OnTurnEnd reset it to 0 and recompute
	/// attack.
	/// </summary>
	public int attackBonusEndTurn = 0;

	/// <summary>
	/// SetCard receives whatever cardNumber currently reads from its store; 0 or -1 make SetCard
	/// treat the card as a resource.
	/// </summary>
	public ShadowEraCard() 
	{
		game = GameModel.game;
		SetCard(cardNumber);
		HighlightCard(false);
		// In the editor this empties the shared static badCards list, so for the rest of the
		// session IsCardEnabled stops rejecting expansion numbers through that list.
		if(Application.isEditor)
			if (badCards.Count > 0)
				badCards = new List<int>();
	}

	/// <summary>
	/// Decodes a packed number before SetCard: 10000 and up marks the expansion set, then 1000 and
	/// up marks foil. Example: 11005 becomes 1005 with Expansion, then 5 with Foil. Sleeve numbers
	/// are not decoded here.
	/// </summary>
	public ShadowEraCard(int aCardNumber, int aSide) {
		if (aCardNumber >= 10000) {
			aCardNumber -= 10000;
			cardSet = CardSet.Expansion;
		}
		if (aCardNumber >= 1000) {
			aCardNumber -= 1000;
			cardFlag = CardFlag.Foil;
		}

		game = GameModel.game;
		SetCard(aCardNumber, aSide);
		HighlightCard(false);
	}

	/// <summary>
	/// Side 0 by default.
	/// </summary>
	public ShadowEraCard(int aCardNumber) : this(aCardNumber, 0) {}

	/// <summary>
	/// Packed offsets still apply, because SetCard runs GetCardInfo on the number given here.
	/// </summary>
	public ShadowEraCard(int aCardNumber, CardSet aCardSet) : this(aCardNumber, aCardSet, 0) {}

	public ShadowEraCard(int aCardNumber, CardSet aCardSet, int aSide) {
		game = GameModel.game;
		cardSet = aCardSet;
		SetCard(aCardNumber, aSide);
		HighlightCard(false);
	}

	/// <summary>
	/// Passing Foil here keeps the flag even for an unpacked number, since SetCard only ever raises
	/// cardFlag.
	/// </summary>
	public ShadowEraCard(int aCardNumber, CardSet aCardSet, int aSide, CardFlag aCardFlag) {
		game = GameModel.game;
		cardSet = aCardSet;
		cardFlag = aCardFlag;
		SetCard(aCardNumber, aSide);
		HighlightCard(false);
	}

	//Deep Copy
	public ShadowEraCard(ShadowEraCard copy) {
		// A null source leaves the new card with field defaults; SetCard never runs, so cardScript
		// stays unset.
		if(copy == null)
			return;

		// With data disabled, the copy keeps its stats in the backing fields, separate from the
		// source's store.
		data.enabled = false;
		cardSet = copy.cardSet;
		cardFlag = copy.cardFlag;
		cardSubType = copy.cardSubType;
		// Runs the private SetCard(int), which rebuilds cardScript using the cardSet assigned just
		// above and resets stats; the stats are then overwritten with the source's values.
		SetCard(copy.cardNumber);
		originalOwner = copy.originalOwner;
		ownerSide = copy.ownerSide;
		//since SetCard(copy.cardNumber) overwrites these values we need to reset the originalOwner
		cardNumber = copy.cardNumber;
		// cardType is copied after SetCard because SetCard recomputes it only for Crystals
		// numbers, leaving other sets to cardScript.Init.
		cardType = copy.cardType;
		castCost = copy.castCost;
		maxHealth = copy.maxHealth;
		curHealth = copy.curHealth;
		durability = copy.durability;
		defense = copy.defense;

		isHighlighted = copy.isHighlighted;
		isExhausted = copy.isExhausted;
		isAbilityExhausted = copy.isAbilityExhausted;
		isCanAttack = copy.isCanAttack;
		isCanDefend = copy.isCanDefend;
		attack = copy.attack;
		attackType = copy.attackType;
		isDying = copy.isDying;
		deathDelay = copy.deathDelay;

		game = copy.game;
		// Queued delayed damage is not carried over; it stays with the source card.
		pendingDamage = new List<DamageInfo>();
		shadowEnergy = copy.shadowEnergy;
		isPlayedFaceDown = copy.isPlayedFaceDown;

		attackCount = copy.attackCount;
		frozenCountdown = copy.frozenCountdown;
		stonedCountdown = copy.stonedCountdown;
		webbedCountdown = copy.webbedCountdown;
		distractedCountdown = copy.distractedCountdown;
		disabledCountdown = copy.disabledCountdown;
		wasDisabled = copy.wasDisabled;
		isOnFire = copy.isOnFire;
		isPoisoned = copy.isPoisoned;
		ambushCountdown = copy.ambushCountdown;
		stealthCountdown = copy.stealthCountdown;
		summonedAlready = copy.summonedAlready;
		isItemCard = copy.isItemCard;
		isCrippled = copy.isCrippled;

		baseAttack = copy.baseAttack;
		originalAttack = copy.originalAttack;
		canGainBonus = copy.canGainBonus;
		justSummoned = copy.justSummoned;

		// Burn and poison sources are not carried over, so any burn or poison tick on the copy is
		// credited to no source.
		fireSource = null;
		poisonSource = null;

		attackBonusEndTurn = copy.attackBonusEndTurn;

		//copy attachedCards
		for(int x = 0; x < copy.attachedCards.Count; x++) {
			ShadowEraCard attached = new ShadowEraCard(copy.attachedCards[x]);
			attached.attachedTo = this;
			this.attachedCards.Add(attached);
		}
		rarity = copy.rarity;
		usableBy = copy.usableBy;
		usesShadowEnergy = copy.usesShadowEnergy;
		usableByAnyone = copy.usableByAnyone;
	}

	/// <summary>
	/// Expansion card numbers 31 to 100 that IsCardEnabled rejects.
	/// </summary>
	static int[] badCardsArray =  {31,32,33,34,35,36,37,38,39,40,41,42,43,44,45,46,47,48,49,50,51,52,53,54,55,56,57,58,59,60,
		61,62,63,64,65,66,67,68,69,70,71,72,73,74,75,76,77,78,79,80,81,82,83,84,85,86,87,88,89,90,91,92,93,94,95,96,97,98,99,100};
	/// <summary>
	/// Shared by all instances; the default constructor may replace it with an empty list in the
	/// editor.
	/// </summary>
	static List<int> badCards = new List<int>(badCardsArray);

	//Get Set of Card
	public static CardNumberInfo GetCardInfo(int cardNumberAndSet) {
		// Defaults to Crystals with no foil flag. Checks run in order, 510000 then 10000 then
		// 1000, each subtracting its offset. Example: 11042 gives Expansion, Foil, 42; 510003
		// gives Sleeves, 3. A sleeves remainder of 10000 or more is then relabelled Expansion.
		CardNumberInfo info = new CardNumberInfo();
		info.cardSet = CardSet.Crystals;
		
		if (cardNumberAndSet >= 510000) {
			info.cardSet = CardSet.Sleeves;
			cardNumberAndSet -= 510000;
		}
		
		if (cardNumberAndSet >= 10000) {
			info.cardSet = CardSet.Expansion;
			cardNumberAndSet -= 10000;
		}
		
		if (cardNumberAndSet >= 1000) {
			info.cardFlag = CardFlag.Foil;
			cardNumberAndSet -= 1000;
		}
		
		info.cardNumber = cardNumberAndSet;
		return info;
	}
	
	/// <summary>
	/// Returns false for numbers above 200 after stripping the set and foil offsets. Expansion
	/// numbers are also rejected for two specific build URLs whose version string does not begin
	/// with "2", or when listed in badCards. Example: 10035 strips to 35, which is listed, so it
	/// returns false.
	/// </summary>
	public static bool IsCardEnabled(int cardNumberAndSet) {
		CardSet set = CardSet.Crystals;
		
		if (cardNumberAndSet >= 10000)
			set = CardSet.Expansion;
		
		// The strips here use strict greater-than, unlike the greater-or-equal tests in
		// GetCardInfo.
		int number = cardNumberAndSet;
		
		if (number > 10000)
			number = number - 10000;
		
		if (number > 1000)
			number = number - 1000;
		
		if (number > 200)
			return false;
		
		if (set == CardSet.Expansion)
		{
			if (BuildConfig.url == "http://game.cardgame.example" && !BuildConfig.version.StartsWith("2")) {
				return false;
			}
			else if (BuildConfig.url == "http://test.cardgame.example" && !BuildConfig.version.StartsWith("2")) {
				return false;
			}
			else if (badCards.Contains(number))
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Repacks the number: Crystals cards pass their plain number, any other set, sleeves included,
	/// adds 10000 so the static check treats it as expansion.
	/// </summary>
	public bool IsCardEnabled() {
		if (cardSet == CardSet.Crystals)
			return IsCardEnabled(cardNumber);
		
		return IsCardEnabled(cardNumber + 10000);
	}

	/// <summary>
	/// Decides whether a card may be used with a given hero. Sleeve numbers always pass. Hero
	/// numbers pair up, 1–2, 3–4 and so on up to 19–20, each pair naming a class and a faction. A
	/// card passes if its usableBy has either flag, or for Crystals if its number is in the listed
	/// ranges. Heroes outside 1–20 accept nothing else.
	/// </summary>
	public static bool CheckCard(int heroCard, int cardNumberAndSet) {
		if (cardNumberAndSet >= 510000)
			return true;
		
		// Strips only the foil offset from the hero number.
		if (heroCard >= 1000)
			heroCard -= 1000;
		
		CardSet set = CardSet.Crystals;
		
		if (cardNumberAndSet >= 10000)
			set = CardSet.Expansion;
		
		int cardNumber = cardNumberAndSet;
		
		if (cardNumber > 10000)
			cardNumber = cardNumber - 10000;
		
		if (cardNumber > 1000)
			cardNumber = cardNumber - 1000;
		
		
		// A temporary card built only to read usableBy; constructing it runs SetCard, and with it
		// cardScript.Init.
		ShadowEraCard card = new ShadowEraCard(cardNumber, set, 0);

		// Crystals number ranges used below, as filterCards groups them: 21–40 human allies, 41–60
		// shadow allies, 61–70 warrior, 71–80 mage, 81–90 hunter, 91–100 priest, 101–110 rogue,
		// 111–120 valnotec, 121–130 elemental, 131–140 human, 141–150 shadow, 151–160 neutral
		// abilities, 161–180 armor, 181–200 weapons.
		switch (heroCard) {
		case 1:
		case 2:
			//warrior or human
			if ((card.usableBy & UsableBy.Warrior) == UsableBy.Warrior)
				return true;
			if ((card.usableBy & UsableBy.Human) == UsableBy.Human)
				return true;

			// Expansion cards get no number-range fallback and rely on usableBy alone.
			if (set == CardSet.Crystals) {
				// Pairs 1–10 accept human allies and human abilities in every branch; pairs 11–20
				// accept shadow allies and shadow abilities instead.
				if (cardNumber <= 40 && cardNumber >= 21)
					return true;

				if (cardNumber <= 70 && cardNumber >= 61)
					return true;
				
				if (cardNumber <= 140 && cardNumber >= 131)
					return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
					return true;
				
				// Specific armor and weapon numbers for this class, taken from the 161–200 ranges.
				if (cardNumber == 161 || cardNumber == 162 || cardNumber == 163 || cardNumber == 164 || cardNumber == 165 
				    || cardNumber == 173 || cardNumber == 175 || cardNumber == 176)
					return true;
				
				if (cardNumber == 181 || cardNumber == 182 || cardNumber == 183 || cardNumber == 184
				    || cardNumber == 188 || cardNumber == 197)
					return true;
			}
			break;
		case 3:
		case 4:
			//hunter or human
			if ((card.usableBy & UsableBy.Hunter) == UsableBy.Hunter)
				return true;
			if ((card.usableBy & UsableBy.Human) == UsableBy.Human)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 40 && cardNumber >= 21)
					return true;
				
				if (cardNumber <= 90 && cardNumber >= 81)
					return true;
				
				if (cardNumber <= 140 && cardNumber >= 131)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 166 || cardNumber == 167 || cardNumber == 168 || cardNumber == 169 || cardNumber == 170
				    || cardNumber == 174 || cardNumber == 180)
				    return true;
				
				if (cardNumber == 185 || cardNumber == 186 || cardNumber == 187 || cardNumber == 194
				    || cardNumber == 196)
				    return true;
			}
			break;
		case 5:
		case 6:
			//mage or human
			if ((card.usableBy & UsableBy.Mage) == UsableBy.Mage)
				return true;
			if ((card.usableBy & UsableBy.Human) == UsableBy.Human)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 40 && cardNumber >= 21)
					return true;
				
				if (cardNumber <= 80 && cardNumber >= 71)
					return true;
				
				if (cardNumber <= 140 && cardNumber >= 131)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 162 || cardNumber == 163 || cardNumber == 172 || cardNumber == 177
				    || cardNumber == 179)
				    return true;
				
				if (cardNumber == 189 || cardNumber == 190 || cardNumber == 191 || cardNumber == 200)
				    return true;
			}
			break;
		case 7:
		case 8:
			//priest or human
			if ((card.usableBy & UsableBy.Priest) == UsableBy.Priest)
				return true;
			if ((card.usableBy & UsableBy.Human) == UsableBy.Human)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 40 && cardNumber >= 21)
					return true;
				
				if (cardNumber <= 100 && cardNumber >= 91)
					return true;
				
				if (cardNumber <= 140 && cardNumber >= 131)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 165 || cardNumber == 170 || cardNumber == 173 || cardNumber == 176
				    || cardNumber == 177)
				    return true;
				
				if (cardNumber == 181 || cardNumber == 189 || cardNumber == 190 || cardNumber == 191
				    || cardNumber == 193 || cardNumber == 195)
				    return true;
			}
			break;
		case 9:
		case 10:
			//rogue or human
			if ((card.usableBy & UsableBy.Rogue) == UsableBy.Rogue)
				return true;
			if ((card.usableBy & UsableBy.Human) == UsableBy.Human)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 40 && cardNumber >= 21)
					return true;
				
				if (cardNumber <= 110 && cardNumber >= 101)
					return true;
				
				if (cardNumber <= 140 && cardNumber >= 131)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 166 || cardNumber == 168 || cardNumber == 169 || cardNumber == 171
				    || cardNumber == 180)
				    return true;
				
				if (cardNumber == 194 || cardNumber == 196 || cardNumber == 198 || cardNumber == 200)
				    return true;
			}
			break;
		case 11:
		case 12:
			//warrior or shadow
			if ((card.usableBy & UsableBy.Warrior) == UsableBy.Warrior)
				return true;
			if ((card.usableBy & UsableBy.Shadow) == UsableBy.Shadow)
				return true;

			// Shadow heroes share the warrior armor and weapon lists of the human warrior branch.
			if (set == CardSet.Crystals) {
				if (cardNumber <= 60 && cardNumber >= 41)
					return true;
				
				if (cardNumber <= 70 && cardNumber >= 61)
					return true;
				
				if (cardNumber <= 150 && cardNumber >= 141)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 161 || cardNumber == 162 || cardNumber == 163 || cardNumber == 164 || cardNumber == 165 
				    || cardNumber == 173 || cardNumber == 175 || cardNumber == 176)
				    return true;
				
				if (cardNumber == 181 || cardNumber == 182 || cardNumber == 183 || cardNumber == 184
				    || cardNumber == 188 || cardNumber == 197)
				    return true;
			}
			break;
		case 13:
		case 14:
			//hunter or shadow
			if ((card.usableBy & UsableBy.Hunter) == UsableBy.Hunter)
				return true;
			if ((card.usableBy & UsableBy.Shadow) == UsableBy.Shadow)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 60 && cardNumber >= 41)
					return true;
				
				if (cardNumber <= 90 && cardNumber >= 81)
					return true;
				
				if (cardNumber <= 150 && cardNumber >= 141)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 166 || cardNumber == 167 || cardNumber == 168 || cardNumber == 169 || cardNumber == 170
				    || cardNumber == 174 || cardNumber == 180)
				    return true;
				
				if (cardNumber == 185 || cardNumber == 186 || cardNumber == 187 || cardNumber == 194
				    || cardNumber == 196)
				    return true;
			}
			break;
		case 15:
		case 16:
			//mage or shadow
			if ((card.usableBy & UsableBy.Mage) == UsableBy.Mage)
				return true;
			if ((card.usableBy & UsableBy.Shadow) == UsableBy.Shadow)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 60 && cardNumber >= 41)
					return true;
				
				if (cardNumber <= 80 && cardNumber >= 71)
					return true;
				
				if (cardNumber <= 150 && cardNumber >= 141)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 162 || cardNumber == 163 || cardNumber == 172 || cardNumber == 177
				    || cardNumber == 179)
				    return true;
				
				if (cardNumber == 189 || cardNumber == 190 || cardNumber == 191 || cardNumber == 200)
				    return true;
			}
			break;
		case 17:
		case 18:
			//valnotec or shadow
			if ((card.usableBy & UsableBy.Valnotec) == UsableBy.Valnotec)
				return true;
			if ((card.usableBy & UsableBy.Shadow) == UsableBy.Shadow)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 60 && cardNumber >= 41)
					return true;
				
				if (cardNumber <= 120 && cardNumber >= 111)
					return true;
				
				if (cardNumber <= 150 && cardNumber >= 141)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 167 || cardNumber == 174 || cardNumber == 178 || cardNumber == 179)
				    return true;
				
				if (cardNumber == 184 || cardNumber == 192 || cardNumber == 197 || cardNumber == 199)
				    return true;
			}
			break;
		case 19:
		case 20:
			//elemental or shadow
			if ((card.usableBy & UsableBy.Elemental) == UsableBy.Elemental)
				return true;
			if ((card.usableBy & UsableBy.Shadow) == UsableBy.Shadow)
				return true;

			if (set == CardSet.Crystals) {
				if (cardNumber <= 60 && cardNumber >= 41)
					return true;
				
				if (cardNumber <= 130 && cardNumber >= 121)
					return true;
				
				if (cardNumber <= 150 && cardNumber >= 141)
				    return true;
				
				if (cardNumber <= 160 && cardNumber >= 151)
				    return true;
				
				if (cardNumber == 161 || cardNumber == 164 || cardNumber == 172 || cardNumber == 175
				    || cardNumber == 178)
				    return true;
				
				if (cardNumber == 182 || cardNumber == 192 || cardNumber == 195)
				    return true;
			}
			break;
		}

		return false;
	}
	
	//filter cards
	public static bool filterCards(int cardNumber, CardSet cardSet, TypeSearch type, 
	                               TypeAbilities typeAbility, TypeAllies typeAlly) {
		if (type != TypeSearch.all) {
			if (type == TypeSearch.sleeves) {
				if (cardSet != CardSet.Sleeves)
					return false;
			}
			else if (cardSet == CardSet.Crystals) {
				if (type == TypeSearch.allies) {
					if (typeAlly == TypeAllies.humanAllies) {
						if (cardNumber > 40 || cardNumber < 21)
							return false;
					}
					else if (typeAlly == TypeAllies.shadowAllies) {
						if (cardNumber > 60 || cardNumber < 41)
							return false;	
					}
					else if (typeAlly == TypeAllies.allAllies) {
						if (cardNumber > 60 || cardNumber < 21)
							return false;	
					}
					else if (typeAlly == TypeAllies.otherAllies) {
						// In Crystals, "other" allies is only card 124, which the elemental
						// abilities filter excludes.
						if (cardNumber != 124)
							return false;
					}
				}
				else if (type == TypeSearch.abilities) {
					if (typeAbility == TypeAbilities.warriorAbilities) {
						if (cardNumber > 70 || cardNumber < 61)
							return false;
					}
					else if (typeAbility == TypeAbilities.mageSpells) {
						if (cardNumber > 80 || cardNumber < 71)
							return false;
					}
					else if (typeAbility == TypeAbilities.hunterAbilities) {
						if (cardNumber > 90 || cardNumber < 81)
							return false;
					}
					else if (typeAbility == TypeAbilities.priestAbilities) {
						if (cardNumber > 100 || cardNumber < 91)
							return false;
					}
					else if (typeAbility == TypeAbilities.rogueAbilities) {
						if (cardNumber > 110 || cardNumber < 101)
							return false;
					}
					else if (typeAbility == TypeAbilities.valnotecAbilities) {
						// 115 is excluded from the valnotec abilities and included in the weapons
						// filter below.
						if (cardNumber > 120 || cardNumber < 111 || cardNumber == 115)
							return false;
					}
					else if (typeAbility == TypeAbilities.elementalAbilities) {
						if (cardNumber > 130 || cardNumber < 121 || cardNumber == 124)
							return false;
					}
					else if (typeAbility == TypeAbilities.humanAbilities) {
						if (cardNumber > 140 || cardNumber < 131)
							return false;
					}
					else if (typeAbility == TypeAbilities.shadowAbilities) {
						if (cardNumber > 150 || cardNumber < 141)
							return false;
					}
					else if (typeAbility == TypeAbilities.neutralAbilities) {
						if (cardNumber > 160 || cardNumber < 151)
							return false;
					}
					else if (typeAbility == TypeAbilities.allAbilities) {
						// All abilities covers 61–160, so 115 and 124 are included here even
						// though the class filters leave them out.
						if (cardNumber > 160 || cardNumber < 61)
							return false;
					}
				}
				else if (type == TypeSearch.armors) {
					if (cardNumber > 180 || cardNumber < 161)
						return false;
				}
				else if (type == TypeSearch.weapons) {
					// Weapons are 181–200 plus 115. Example: 115 passes; 180 fails.
					if (cardNumber > 200 || (cardNumber < 181 && cardNumber != 115))
						return false;
				}
			}
			else if (cardSet == CardSet.Expansion) {
				if (type == TypeSearch.allies) {
					if (typeAlly == TypeAllies.humanAllies) {
						// Expansion human allies are 15 and below plus 151.
						if (cardNumber > 15 && cardNumber != 151)
							return false;
					}
					else if (typeAlly == TypeAllies.shadowAllies) {
						// Expansion shadow allies are 16–30 plus 152.
						if ((cardNumber <= 15 || cardNumber > 30) && cardNumber != 152)
							return false;
					}
					else if (typeAlly == TypeAllies.warriorAllies) {
						// Expansion class allies are fixed lists scattered among that class's
						// ability numbers.
						if (cardNumber != 36 && cardNumber != 38 && cardNumber != 39 && cardNumber != 40)
							return false;
					}
					else if (typeAlly == TypeAllies.mageAllies) {
						if (cardNumber != 46 && cardNumber != 50)
							return false;
					}
					else if (typeAlly == TypeAllies.hunterAllies) {
						if (cardNumber != 57 && cardNumber != 58 && cardNumber != 60)
							return false;
					}
					else if (typeAlly == TypeAllies.priestAllies) {
						if (cardNumber != 63 && cardNumber != 69 && cardNumber != 70)
							return false;
					}
					else if (typeAlly == TypeAllies.rogueAllies) {
						if (cardNumber != 71 && cardNumber != 77 && cardNumber != 80)
							return false;
					}
					else if (typeAlly == TypeAllies.valnotecAllies) {
						if (cardNumber != 86 && cardNumber != 90)
							return false;
					}
					else if (typeAlly == TypeAllies.elementalAllies) {
						if (cardNumber != 91 && cardNumber != 95 && cardNumber != 96 && cardNumber != 100)
							return false;
					}
					else if (typeAlly == TypeAllies.otherAllies) {
						// Matches any number that appears in one of the class ally lists above.
						if (cardNumber != 36 && cardNumber != 38 && cardNumber != 39 && cardNumber != 40
						    && cardNumber != 46 && cardNumber != 50 
						    && cardNumber != 57 && cardNumber != 58 && cardNumber != 60
						    && cardNumber != 63 && cardNumber != 69 && cardNumber != 70 
						    && cardNumber != 71 && cardNumber != 77 && cardNumber != 80
						    && cardNumber != 86 && cardNumber != 90 && cardNumber != 91 && cardNumber != 95 
						    && cardNumber != 96 && cardNumber != 100)
							return false;
					}
					else if (typeAlly == TypeAllies.allAllies) {
						// Passes numbers up to 30, 151 and 152, and every class ally, so the
						// result is the union of the ally filters.
						if (cardNumber > 30 && cardNumber != 151 && cardNumber != 152
						    && cardNumber != 36 && cardNumber != 38 && cardNumber != 39 && cardNumber != 40
						    && cardNumber != 46 && cardNumber != 50 
						    && cardNumber != 57 && cardNumber != 58 && cardNumber != 60
						    && cardNumber != 63 && cardNumber != 69 && cardNumber != 70 
						    && cardNumber != 71 && cardNumber != 77 && cardNumber != 80
						    && cardNumber != 86 && cardNumber != 90 && cardNumber != 91 && cardNumber != 95 
						    && cardNumber != 96 && cardNumber != 100)
							return false;
					}
				}
				else if (type == TypeSearch.abilities) {
					if (typeAbility == TypeAbilities.warriorAbilities) {
						// Each expansion class block holds a run of abilities plus one or two
						// extra numbers; the class ally numbers are the gaps.
						if (((cardNumber < 31 || cardNumber > 35) && cardNumber != 37))
							return false;
					}
					else if (typeAbility == TypeAbilities.mageSpells) {
						if (((cardNumber < 41 || cardNumber > 45) && (cardNumber < 47 || cardNumber > 49)))
							return false;
					}
					else if (typeAbility == TypeAbilities.hunterAbilities) {
						if (((cardNumber < 51 || cardNumber > 56) && cardNumber != 59))
							return false;
					}
					else if (typeAbility == TypeAbilities.priestAbilities) {
						if (((cardNumber < 64 || cardNumber > 68) && (cardNumber != 61 && cardNumber != 62)))
							return false;
					}
					else if (typeAbility == TypeAbilities.rogueAbilities) {
						if (((cardNumber < 72 || cardNumber > 76) && (cardNumber != 78 && cardNumber != 79)))
							return false;
					}
					else if (typeAbility == TypeAbilities.valnotecAbilities) {
						if (((cardNumber < 81 || cardNumber > 85) && (cardNumber < 87 || cardNumber > 89)))
							return false;
					}
					else if (typeAbility == TypeAbilities.elementalAbilities) {
						if (((cardNumber < 92 || cardNumber > 94) && (cardNumber < 97 || cardNumber > 99)))
							return false;
					}
					else if (typeAbility == TypeAbilities.humanAbilities) {
						if (cardNumber > 110 || cardNumber < 101)
							return false;
					}
					else if (typeAbility == TypeAbilities.shadowAbilities) {
						if (cardNumber > 120 || cardNumber < 111)
							return false;
					}
					else if (typeAbility == TypeAbilities.neutralAbilities) {
						if (cardNumber > 130 || cardNumber < 121)
							return false;
					}
					else {
						// Used for allAbilities and any other ability subtype: passes any class
						// ability range or the 101–130 human, shadow and neutral range.
						if (((cardNumber < 31 || cardNumber > 35) && cardNumber != 37)
						    && ((cardNumber < 41 || cardNumber > 45) && (cardNumber < 47 || cardNumber > 49))
						    && ((cardNumber < 51 || cardNumber > 56) && cardNumber != 59)
						    && ((cardNumber < 64 || cardNumber > 68) && (cardNumber != 61 && cardNumber != 62))
						    && ((cardNumber < 72 || cardNumber > 76) && (cardNumber != 78 && cardNumber != 79))
						    && ((cardNumber < 81 || cardNumber > 85) && (cardNumber < 87 || cardNumber > 89))
						    && ((cardNumber < 92 || cardNumber > 94) && (cardNumber < 97 || cardNumber > 99))
						    && (cardNumber > 130 || cardNumber < 101))
							return false;
					}
				}
				else if (type == TypeSearch.armors) {
					// Expansion armor search accepts only 134–140.
					if (cardNumber > 140 || cardNumber < 134)
						return false;
				}
				else if (type == TypeSearch.weapons) {
					// Expansion weapons are 141–150.
					if (cardNumber > 150 || cardNumber < 141)
						return false;
				}
			}
			else if (cardSet == CardSet.Sleeves) {
				return false;
			}
		}
		return true;
	}

	//public used by server to render the player's top card
	public void SetObject(GameObject obj)
	{
		// Links both ways: this card gets the object and the object's CardObject component gets
		// this card. Textures are not refreshed here.
		if (obj != null)
		{
			gameObject = obj;
			obj.GetComponent<CardObject>().cardScript = this;
		}
	}
	
	/// <summary>
	/// Per-frame step, in order: data update, script update, front/back visibility, death timer,
	/// due queued damage, then the floating total of damage taken.
	/// </summary>
	public void Update(float deltaTime)
	{
		//call Scripts OnUpdate()
		//typically not called for cards in the deck, hand, or graveyard
		data.Update(deltaTime);
		// cardScript.OnUpdate is skipped while the card is in its deck, hand or graveyard.
		if (!GameModel.DeckContains(this) && !GameModel.HandContains(this) && !GameModel.GraveyardContains(this))
			cardScript.OnUpdate(deltaTime);
		
		//Default Update ShadowEraCard
		if (gameObject && cardFront == null) {
			cardFront = gameObject.transform.Find("Card Front");
		}
		if (gameObject && cardBack == null) {
			cardBack = gameObject.transform.Find("Card Back");
		}
		// A card parented under another object shows both faces. Otherwise local z rotation near 0
		// shows only the front, near 180 only the back, and anything between (mid-flip) shows
		// both.
		if (gameObject && gameObject.transform.parent != null) {
			cardFront.gameObject.active = true;
			cardBack.gameObject.active = true;
		}
		else {
			if (gameObject && Mathf.Abs(gameObject.transform.localEulerAngles.z) < 0.1f) {
				cardFront.gameObject.active = true;
				cardBack.gameObject.active = false;
			}
			else if (gameObject && Mathf.Abs(gameObject.transform.localEulerAngles.z - 180) < 0.1f) {
				cardFront.gameObject.active = false;
				cardBack.gameObject.active = true;
			}
			else if (gameObject) {
				cardFront.gameObject.active = true;
				cardBack.gameObject.active = true;
			}
		}
		
		// Starts a two-second death for an ally or hero at 0 health and pauses controllers for
		// that long; other card types are not handled here.
		if (curHealth == 0 && !isDying) {
			if (cardType == CardTypeEnum.Ally || cardType == CardTypeEnum.Hero) {
				isDying = true;
				deathDelay = 2.0f;
				if (game != null)
					game.PauseControllers(deathDelay);
			}
		}
		
		if (isDying && deathDelay > 0) {
			deathDelay = deathDelay - deltaTime;
			if (deathDelay <= 0) {
				// When the timer ends, a side-0 hero triggers defeat and any other hero victory;
				// other cards are destroyed.
				if (cardType == CardTypeEnum.Hero) {
					if (ownerSide == 0)
						GameModel.GameStateActivate(GameModel.GameStateType.defeat);
					else
						GameModel.GameStateActivate(GameModel.GameStateType.victory);
				}
				else
					DestroyCard();
			}
		}
		
		// A due entry is removed and the index steps back so the next entry is not skipped.
		// _DoDamage can reach DestroyCard and then ResetCard, which replaces pendingDamage with an
		// empty list, so removal is guarded by the list's current size.
		for (int x = 0; x < pendingDamage.Count; x++) {
			pendingDamage[x].delay -= deltaTime;
			if (pendingDamage[x].delay <= 0) {
				_DoDamage(pendingDamage[x]);
				if (pendingDamage.Count > x)
					pendingDamage.RemoveAt(x);
				x--;
			}
		}
		
		// All amounts from this frame appear as one number. Example: hits of 4 and 9 show 13.
		if (showDamage.Count > 0) {
			int damage = 0;
			for (int x = 0; x < showDamage.Count; x++)
				damage += showDamage[x];

			showDamage.Clear();
			
			if (gameObject != null) {
				Vector3 pos = gameObject.transform.position;
				
				// A hero not parented under another object has its digits drawn further from the
				// card than other cards.
				if (cardType == CardTypeEnum.Hero && gameObject.transform.parent == null) {
					pos.x -= 21;
					pos.y += 1;
					pos.z += 27;
				}
				else {
					pos.x -= 10;
					pos.y += 1;
					pos.z += 14.5f;
				}
				
				GameObject obj = (GameObject)Object.Instantiate(Resources.Load("HealNumber"), pos, gameObject.transform.rotation);
				obj.transform.parent = gameObject.transform;
				// The ones digit is placed first; a tens digit follows only for totals of 10 or
				// more.
				SetNumber(obj, damage % 10);
				obj.renderer.material.color = new Color(1,0,0);
				// Over two seconds the digit fades, moves and grows while input is blocked; the
				// object is destroyed after three seconds.
				sTween.fadeTo(obj, 2.0f, 0, 0.0f, sTween.EasingType.linear);
				sTween.moveTo(obj, 2.0f, 0, null, null, -33.0f, sTween.EasingType.linear);
				sTween.scaleTo(obj, 2.0f, 0, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear);
				if (game != null)
					game.BlockInput(2.0f);
				Object.Destroy(obj, 3.0f);
				
				if (damage >= 10) {
					if (cardType == CardTypeEnum.Hero && gameObject.transform.parent == null) {
						// Shifts right so the tens digit sits beside the ones digit. Example: 13
						// shows "3", then "1" placed 8 units (18 for an unparented hero) from it.
						pos.x = pos.x + 18;
					}
					else {
						pos.x = pos.x + 8;
					}
					
					obj = (GameObject)Object.Instantiate(Resources.Load("HealNumber"), pos, gameObject.transform.rotation);
					obj.transform.parent = gameObject.transform;
					SetNumber(obj, damage / 10);
					obj.renderer.material.color = new Color(1,0,0);
					sTween.fadeTo(obj, 2.0f, 0, 0.0f, sTween.EasingType.linear);
					sTween.moveTo(obj, 2.0f, 0, null, null, -33.0f, sTween.EasingType.linear);
					sTween.scaleTo(obj, 2.0f, 0, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear);
					if (game != null)
						game.BlockInput(2.0f);
					Object.Destroy(obj, 3.0f);
				}
			}
		}
	}
	
	/// <summary>
	/// Adds the card, parents its object to this card's object, tweens it to a stacked offset set
	/// by the new count, links it back through attachedTo, then notifies cardScript. Example: the
	/// second attachment moves to offsets 0, -1.0, -7.0.
	/// </summary>
	public void AttachCard(ShadowEraCard card) {
		attachedCards.Add(card);
		
		if (card.gameObject != null) {
			GameObject cardObject = card.gameObject;		
			cardObject.transform.parent = gameObject.transform;
			cardObject.transform.localScale = new Vector3(1, 1, 1);
			sTween.moveTo(cardObject, 0.5f, 0, 0, -0.5f * (attachedCards.Count), -3.5f * (attachedCards.Count));
			sTween.rotateTo(cardObject, 0.5f, 0, 0, 0, 0);
		}
		
		card.attachedTo = this;
		
		cardScript.OnCardAttached(card);
	}
	
	/// <summary>
	/// Creates the named effect from Resources as a child, only when no child of that name exists,
	/// so repeated calls do not stack. Heroes get a larger effect scale.
	/// </summary>
	public void StartEffect(string effectName) {
		if (gameObject != null) {
			//No longer need to keep this check for backwards compatibility; keeping for safety
			string name = effectName;
			// Transform.Find treats "/" as a hierarchy separator, so the effect is stored and
			// looked up under the plain name.
			if (effectName == "sfx/CursePriest")
				name = "CursePriest";
			
			Transform effect = gameObject.transform.Find(name);
			if (effect == null) {
				Vector3 pos = gameObject.transform.position;
				pos.y += 0.1f;
				GameObject fire = (GameObject)Object.Instantiate(Resources.Load(effectName), pos, gameObject.transform.localRotation);
				fire.transform.parent = gameObject.transform;
				fire.name = effectName;
				if (cardType == CardTypeEnum.Hero)
					fire.transform.localScale = new Vector3(3.2f, 1, 4.8f);
				if (fire.name == "sfx/CursePriest")
					fire.name = "CursePriest";
				
				fire.transform.localRotation = Quaternion.identity;
			}
		}
	}
	
	/// <summary>
	/// Removes the child named after the effect, using the same name mapping StartEffect applies.
	/// </summary>
	public void StopEffect(string effectName) {
		if (gameObject != null) {
			//No longer need to keep this check for backwards compatibility; keeping for safety
			if (effectName == "sfx/CursePriest")
				effectName = "CursePriest";
			
			Transform effect = gameObject.transform.Find(effectName);
			if (effect)
				Object.Destroy(effect.gameObject);
		}
	}

	/// <summary>
	/// Returns the card to its starting state. OnKilled runs first, while the old cardScript is
	/// still in place, because SetCard replaces it. Effects are stopped, attachments detached, and
	/// then SetCard rebuilds script and stats. ownerSide and originalOwner are kept, because
	/// SetCard(int) does not touch them.
	/// </summary>
	public void ResetCard() {
		OnKilled();
		
		if (gameObject != null) {
			StopEffect("Ice");
			StopEffect("Flames");
			StopEffect("Webs");
			StopEffect("Poison");
			StopEffect("sfx/CursePriest");
			StopEffect("Stoned");
			StopEffect("Distracted");
		}
		
		RemoveAttachCards();
		SetCard(cardNumber);
		
		isCanAttack = true;
		isCanDefend = true;
		
		frozenCountdown = 0;
		webbedCountdown = 0;
		stonedCountdown = 0;
		
		stealthCountdown = 0;
		ambushCountdown = 0;
		disabledCountdown = 0;
		distractedCountdown = 0;
		isOnFire = false;
		isPoisoned = false;
		isCrippled = false;
		summonedAlready = false;
		attachedTo = null;
		canGainBonus = true;
		justSummoned = true;
		// Queued delayed damage is dropped.
		pendingDamage = new List<DamageInfo>();
		
		attackCount = 0;
		
		SetExhausted(false);
		SetAbilityExhausted(false);
	}

	/// <summary>
	/// A burn or poison source that is being destroyed is replaced by whatever GameModel.GetHero
	/// returns for it, so later ticks are credited there instead.
	/// </summary>
	public void RemoveDOTSource(ShadowEraCard destroyedSource) {
		if (fireSource == destroyedSource)
			fireSource = GameModel.GetHero(fireSource);
		
		if (poisonSource == destroyedSource)
			poisonSource = GameModel.GetHero(poisonSource);
	}
	
	/// <summary>
	/// Type and owner are saved first because ResetCard runs SetCard, which can change cardType.
	/// Order: notify GameModel, reset, redirect burn/poison sources, ally death triggers, item 107
	/// triggers, graveyard or resource removal, game state, card 39 revival, attack refresh for the
	/// owner's allies.
	/// </summary>
	public void DestroyCard() {
		CardTypeEnum oldType = cardType;
		int oldPlayer = ownerSide;
		
		GameModel.OnDestroyed(this);
		
		ResetCard();
		
		// For allies, both heroes and all allies on both sides stop naming this card as their burn
		// or poison source.
		if (oldType == CardTypeEnum.Ally) {
			ShadowEraCard t = GameModel.GetHero();
			if (t != null) {
				t.RemoveDOTSource(this);
			}
			
			t = GameModel.GetEnemyHero();
			if (t != null) {
				t.RemoveDOTSource(this);
			}
			
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard ally = GameModel.GetAlly(i);
				ally.RemoveDOTSource(this);
			}
			for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
				ShadowEraCard ally = GameModel.GetEnemyAlly(i);
				ally.RemoveDOTSource(this);
			}
		}
		
		if (oldType == CardTypeEnum.Ally) {
			// The current side is switched to the dying card's owner so GetHero, GetEnemyHero and
			// the ally lookups below are taken from the owner's view; the previous side is
			// restored at the end of this block.
			int c = GameModel.CurSide();
			GameModel.SetCurSide(ownerSide);
			
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard ally = GameModel.GetAlly(i);
				// Every other Crystals card 60 on the board gains 1 base attack and, unless
				// CanIncreaseMaxHealth refuses, 1 max health with a 1-point heal.
				if (ally.cardNumber == 60 && ally.cardSet == CardSet.Crystals && ally != this) {
					ally.baseAttack ++;
					ally.UpdateAttack();
					if (ally.CanIncreaseMaxHealth()) {
						ally.maxHealth ++;
						ally.Heal(1);
					}
				}
			}
			for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
				ShadowEraCard ally = GameModel.GetEnemyAlly(i);
				if (ally.cardNumber == 60 && ally.cardSet == CardSet.Crystals && ally != this) {
					ally.baseAttack ++;
					ally.UpdateAttack();
					if (ally.CanIncreaseMaxHealth()) {
						ally.maxHealth ++;
						ally.Heal(1);
					}
				}
			}
			
			ShadowEraCard h = GameModel.GetEnemyHero();
			if (h != null) {
				for (int i = 0; i < h.attachedCards.Count; i++) {
					if (h.attachedCards[i].cardNumber == 68 && h.attachedCards[i].cardSet == CardSet.Crystals) {
						// Negative damage skips reduction and CanBeDamaged and reaches _DoDamage,
						// which turns it into Heal(2); this happens once per matching attachment.
						h.Damage(-2);
					}
				}
			}
			
			ShadowEraCard armor = GameModel.GetArmor(GameModel.GetHero());
			if (armor != null && armor.cardNumber == 167 && armor.cardSet == CardSet.Crystals) {
				// Draws for the owner when the owner's hero wears Crystals armor 167.
				GameModel.Draw(ownerSide);
			}
			
			armor = GameModel.GetArmor(h);
			if (armor != null && armor.cardNumber == 168 && armor.cardSet == CardSet.Crystals) {
				h.Damage(-2);
			}
			
			ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero());
			// Weapon 181 on either hero gains 1 base attack per ally death while its attack is
			// under 5 and it can gain bonuses. Example: attack 4 becomes 5, after which it stops
			// growing.
			if (weapon != null && weapon.cardNumber == 181 && weapon.cardSet == CardSet.Crystals && weapon.attack < 5 && weapon.canGainBonus) {
				weapon.baseAttack++;
				weapon.UpdateAttack();
			}
			
			weapon = GameModel.GetWeapon(h);
			if (weapon != null && weapon.cardNumber == 181 && weapon.cardSet == CardSet.Crystals && weapon.attack < 5 && weapon.canGainBonus) {
				weapon.baseAttack++;
				weapon.UpdateAttack();
			}
			
			armor = GameModel.GetArmor(h);
			if (armor != null && armor.cardNumber == 178 && armor.cardSet == CardSet.Crystals) {
				// Armor 178 gives its hero 1 shadow energy and 2 damage credited to that hero
				// itself.
				h.SetShadowEnergy(h.shadowEnergy + 1);
				h.Damage(2, 0, h);
			}
			
			GameModel.SetCurSide(c);
			
		}
		
		// When a non-resource item, or a card still listed among the allies, is destroyed, each
		// Crystals item 107 not owned by this card's side runs its special case.
		if ((oldType != CardTypeEnum.Resource && isItemCard) || GameModel.AlliesContains(this)) {
			for (int i = 0; i < GameModel.ItemsCount(); i++) {
				ShadowEraCard item = GameModel.GetItems(i);
				if (item.cardNumber == 107 && item.cardSet == CardSet.Crystals && item.ownerSide != ownerSide) {
					item.OnSpecialCase();
				}
			}
			for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
				ShadowEraCard item = GameModel.GetEnemyItem(i);
				if (item.cardNumber == 107 && item.cardSet == CardSet.Crystals && item.ownerSide != ownerSide) {
					item.OnSpecialCase();
				}
			}
		}
		
		// Numbers 0 and -1 are resource or face-down cards: they leave the resource row and their
		// object is destroyed after one second, while all other cards go to the graveyard.
		if (cardNumber == 0 || cardNumber == -1) {
			GameModel.RemoveResource(this);
			if (gameObject != null) {
				Object.Destroy(gameObject, 1.0f);
			}
		}
		else {
			GameModel.AddGraveyard(this);
		}
		
		// Discard, draw and sacrifice states are re-entered so they continue, with the camera sent
		// back to the player when side 0 is current; any other state returns to action.
		if (GameModel.CurGameState() == GameModel.GameStateType.discard || 
			GameModel.CurGameState() == GameModel.GameStateType.draw || 
			GameModel.CurGameState() == GameModel.GameStateType.sacrifice) {
			GameModel.GameStateActivate(GameModel.CurGameState());
			if (GameModel.CurSide() == 0) {
				CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
			}
		}
		else {
			GameModel.GameStateActivate(GameModel.GameStateType.action);
		}
		
		// Crystals card 39 revival: every other living, damageable card 39 of the dying ally's
		// owner takes 99 self-damage. If at least one did, the dying card comes back from the
		// graveyard with 2 max health and 2 base attack per card 39 used. Example: built at 3
		// health and 2 attack with two such cards, it returns at 7 health and 6 attack.
		if (oldType == CardTypeEnum.Ally) {
			if (cardNumber != 39 || cardSet != CardSet.Crystals) {
				int save_cur_side = GameModel.CurSide();
				GameModel.SetCurSide(oldPlayer);
				int numUsers = 0;
				for (int z = 0; z < GameModel.AlliesCount(); z++) {	//for each of my allies
					ShadowEraCard ally = GameModel.GetAlly(z);
					if (ally.cardNumber == 39 && ally.cardSet == CardSet.Crystals 
						&& ally != this && ally.curHealth > 0 && !GameModel.GraveyardContains(ally) && ally.CanBeDamaged()) {
						numUsers++;
						ally.Damage(99, 0, ally);
					}
				}
				if (numUsers > 0) {
					if (GameModel.doingAttackAnimation)
						GameModel.abortCombat = true; //gracefully end combat right here
					
					summonedAlready = true;
					GameModel.RemoveGraveyard(this);
					// Restored because revival puts the card back on its original side.
					ownerSide = oldPlayer;
					if (cardNumber == 187 && cardSet == CardSet.Crystals) {
						OnUseAbility();
					} else {
						GameModel.AddAlly(this);
					}
					if (save_cur_side != ownerSide) {
						// A revived card is unexhausted only if it does not return during its
						// owner's turn.
						SetExhausted(false);
					}
					maxHealth += 2 * numUsers;
					SetHealth(maxHealth);
					baseAttack += 2 * numUsers;
					UpdateAttack();
					// Restores the type saved before the reset.
					cardType = oldType;
				}
				GameModel.SetCurSide(save_cur_side);
			}
		}
		
		// Auras may have changed, so every ally on the owner's side recomputes its attack.
		for (int p = 0; p < GameModel.AlliesCount(ownerSide); p++) {
			GameModel.GetAlly(ownerSide, p).UpdateAttack();
		}
	}
	
	/// <summary>
	/// Detaches from the last attachment to the first; each one runs Detatch and the host script is
	/// notified. The loop ends only once Remove has emptied the list.
	/// </summary>
	public void RemoveAttachCards() {
		while (attachedCards.Count > 0) {
		    ShadowEraCard card = attachedCards[attachedCards.Count - 1];
		    card.cardScript.Detatch();
		    attachedCards.Remove(card);
		    cardScript.OnCardDetached(card);
		}
	}
	
	/// <summary>
	/// After removal the remaining attachments are moved back into the same stacked offsets
	/// AttachCard uses, with index x at step x+1.
	/// </summary>
	public void RemoveAttachedCard(ShadowEraCard card) {
		card.cardScript.Detatch();
		attachedCards.Remove(card);
		cardScript.OnCardDetached(card);
		
		for (int x = 0; x < attachedCards.Count; x++) {
			if (attachedCards[x].gameObject != null) {
				sTween.moveTo(attachedCards[x].gameObject, 0.5f, 0, 0, -0.5f * (x+1), -3.5f * (x+1));
			}
		}
	}
	
	/// <summary>
	/// Flag and glow are updated together; the flag changes even without a scene object.
	/// </summary>
	public void HighlightCard(bool shouldHighlight) {
		if (gameObject != null) {
			Transform glow = gameObject.transform.Find("Highlight");
			if (glow)
				glow.gameObject.active = shouldHighlight;
		}
		isHighlighted = shouldHighlight;
	}

	/// <summary>
	/// Sets the set first so the number is read in that set.
	/// </summary>
	public void SetCard(int cardNo, CardSet aCardSet, int side) {
		cardSet = aCardSet;
		SetCard(cardNo, side);
	}

	/// <summary>
	/// Records the side, fills originalOwner the first time, rebuilds the card, then names the
	/// scene object from the raw number given.
	/// </summary>
	public void SetCard(int cardNo, int side) {
		ownerSide = side;
		if (originalOwner == -1)
			originalOwner = ownerSide;
		SetCard(cardNo);
		if (gameObject != null) {
			if (side == 0) {
				gameObject.name = "Player card " + cardNo;
			}
			else
				gameObject.name = "Enemy card " + cardNo;
		}
	}

	/// <summary>
	/// Rebuilds the card from a number: decode, choose the script, reset defaults, apply texture
	/// and type, run Init, then derive base values and refresh the display.
	/// </summary>
	void SetCard(int cardNo) {
		// Only logs; a disabled card is still built.
		if (Gameplay.Instance != null && !ShadowEraCard.IsCardEnabled(cardNo)) {
			Debug.Log ("WARNING: card " + cardNo + " is on the BadCards list and not enabled in this version");
		}
		
		CardNumberInfo cni = ShadowEraCard.GetCardInfo(cardNo);

		// Decoded foil and expansion flags only ever raise the current values, and a decoded
		// Sleeves set is not applied, so cardSet keeps its previous value for sleeve numbers.
		if (cni.cardFlag == CardFlag.Foil)
			cardFlag = CardFlag.Foil;

		if (cni.cardSet == CardSet.Expansion)
			cardSet = CardSet.Expansion;

		cardNo = cni.cardNumber;

		// Default attack type, set before Init, which may change it.
		attackType = AttackTypeEnum.Sword;
		// Crystals numbers map one-to-one to behaviour classes for 1–200; any other number gets
		// the plain SpecificCard.
		if (cardSet == CardSet.Crystals) {
			if (cardNo == 1)
				cardScript = new StrikeCheapAllyHero();
			else if (cardNo == 2)
				cardScript = new WeaponBuffHero();
			else if (cardNo == 3)
				cardScript = new ReturnFromGraveyardHero();
			else if (cardNo == 4)
				cardScript = new WeaponEnhanceHero();
			else if (cardNo == 5)
				cardScript = new ElectricBlastHero();
			else if (cardNo == 6)
				cardScript = new FreezeHero();
			else if (cardNo == 7)
				cardScript = new DispelHero();
			else if (cardNo == 8)
				cardScript = new HealHero();
			else if (cardNo == 9)
				cardScript = new AmbushHero();
			else if (cardNo == 10)
				cardScript = new DiscardWeaponHero();
			else if (cardNo == 11)
				cardScript = new ItemDestroyerHero();
			else if (cardNo == 12)
				cardScript = new ReactiveWeaponHero();
			else if (cardNo == 13)
				cardScript = new TwinStrikeHero();
			else if (cardNo == 14)
				cardScript = new WeaponBuffingHeroCard();
			else if (cardNo == 15)
				cardScript = new FireStrikeDrawHeroCard();
			else if (cardNo == 16)
				cardScript = new GraveyardAllyRecallCard();
			else if (cardNo == 17)
				cardScript = new WeaponEnhancerHeroCard();
			else if (cardNo == 18)
				cardScript = new ShieldingPriestHeroCard();
			else if (cardNo == 19)
				cardScript = new AllyHealthBoosterHeroCard();
			else if (cardNo == 20)
				cardScript = new DoubleElectricStrikeHeroCard();
			else if (cardNo == 21)
				cardScript = new DistractingAllyCard();
			else if (cardNo == 22)
				cardScript = new UndefendableVanillaCard();
			else if (cardNo == 23)
				cardScript = new ResourceDestroyerCard();
			else if (cardNo == 24)
				cardScript = new GraveyardItemRecallerCard();
			else if (cardNo == 25)
				cardScript = new HasteGrantingCard();
			else if (cardNo == 26)
				cardScript = new VanillaTripleHealthCard();
			else if (cardNo == 27)
				cardScript = new ProtectorCard();
			else if (cardNo == 28)
				cardScript = new RallyingGuardCard();
			else if (cardNo == 29)
				cardScript = new SelfShieldedCard();
			else if (cardNo == 30)
				cardScript = new LightweightAttackerCard();
			else if (cardNo == 31)
				cardScript = new AttackNullifierCard();
			else if (cardNo == 32)
				cardScript = new AllyAttackAuraCard();
			else if (cardNo == 33)
				cardScript = new DurabilityBoosterCard();
			else if (cardNo == 34)
				cardScript = new BuffedAllyHealerCard();
			else if (cardNo == 35)
				cardScript = new EnergyDrainerCard();
			else if (cardNo == 36)
				cardScript = new ArmoredFangsCard();
			else if (cardNo == 37)
				cardScript = new EnergyNullifierFangsCard();
			else if (cardNo == 38)
				cardScript = new DrawOnDeathCard();
			else if (cardNo == 39)
				cardScript = new CrystalFangedCard();
			else if (cardNo == 40)
				cardScript = new AllyTrainerCard();
			else if (cardNo == 41)
				cardScript = new PlainCostThreeCard();
			else if (cardNo == 42)
				cardScript = new DelayedPowerCard();
			else if (cardNo == 43)
				cardScript = new ClawedGuardCard();
			else if (cardNo == 44)
				cardScript = new BasicCostTwoCard();
			else if (cardNo == 45)
				cardScript = new PlasmaBoltClawCard();
			else if (cardNo == 46)
				cardScript = new BloodPactCard();
			else if (cardNo == 47)
				cardScript = new SimpleFangsCard();
			else if (cardNo == 48)
				cardScript = new MagicDrawerCard();
			else if (cardNo == 49)
				cardScript = new ValnotecRegeneratorCard();
			else if (cardNo == 50)
				cardScript = new StoningClawCard();
			else if (cardNo == 51)
				cardScript = new AllyAttackBonusCard();
			else if (cardNo == 52)
				cardScript = new SelfDefenderCard();
			else if (cardNo == 53)
				cardScript = new CrystalShooterCard();
			else if (cardNo == 54)
				cardScript = new FangedWhelpCard();
			else if (cardNo == 55)
				cardScript = new RecallAllyCard();
			else if (cardNo == 56)
				cardScript = new ShadowEnergyStriker();
			else if (cardNo == 57)
				cardScript = new FangedBruteCard();
			else if (cardNo == 58)
				cardScript = new VengefulGiantCard();
			else if (cardNo == 59)
				cardScript = new ClawDrawerCard();
			else if (cardNo == 60)
				cardScript = new ExecutionerCard();
			else if (cardNo == 61)
				cardScript = new CountdownBombItem();
			else if (cardNo == 62)
				cardScript = new WeaponReviverItem();
			else if (cardNo == 63)
				cardScript = new AllyBoostItem();
			else if (cardNo == 64)
				cardScript = new ArmorBreakerSpell();
			else if (cardNo == 65)
				cardScript = new VitalityBoonAttachment();
			else if (cardNo == 66)
				cardScript = new GuardianShieldAttachment();
			else if (cardNo == 67)
				cardScript = new CurseAttachment();
			else if (cardNo == 68)
				cardScript = new HeroAuraAttachment();
			else if (cardNo == 69)
				cardScript = new ThreeDamageSpell();
			else if (cardNo == 70)
				cardScript = new DrawEngineAttachment();
			else if (cardNo == 71)
				cardScript = new FireBlastSpell();
			else if (cardNo == 72)
				cardScript = new FreezeSpell();
			else if (cardNo == 73)
				cardScript = new PoisonCloudSpell();
			else if (cardNo == 74)
				cardScript = new ChainLightningSpell();
			else if (cardNo == 75)
				cardScript = new IgniteSpell();
			else if (cardNo == 76)
				cardScript = new DrawCardItem();
			else if (cardNo == 77)
				cardScript = new HasteBannerItem();
			else if (cardNo == 78)
				cardScript = new SuperNovaSpell();
			else if (cardNo == 79)
				cardScript = new ArcaneBarrageSpell();
			else if (cardNo == 80)
				cardScript = new WebSpell();
			else if (cardNo == 81)
				cardScript = new BowSupportCard();
			else if (cardNo == 82)
				cardScript = new PoisonGasMageCard();
			else if (cardNo == 83)
				cardScript = new FlameMageCard();
			else if (cardNo == 84)
				cardScript = new HeroAuraCard();
			else if (cardNo == 85)
				cardScript = new TrapKillAllyCard();
			else if (cardNo == 86)
				cardScript = new HeroTemporaryAttachmentCard();
			else if (cardNo == 87)
				cardScript = new DeckReorderItemCard();
			else if (cardNo == 88)
				cardScript = new AmbushDrawCard();
			else if (cardNo == 89)
				cardScript = new WebTrapCard();
			else if (cardNo == 90)
				cardScript = new EnemyHandViewerItemCard();
			else if (cardNo == 91)
				cardScript = new HealingTouchCard();
			else if (cardNo == 92)
				cardScript = new AttackBoostAttachmentCard();
			else if (cardNo == 93)
				cardScript = new TidalWaveCard();
			else if (cardNo == 94)
				cardScript = new IceStormCard();
			else if (cardNo == 95)
				cardScript = new FireballCard();
			else if (cardNo == 96)
				cardScript = new ResurrectAlliesCard();
			else if (cardNo == 97)
				cardScript = new HolyShieldCard();
			else if (cardNo == 98)
				cardScript = new PlagueCard();
			else if (cardNo == 99)
				cardScript = new SmiteCard();
			else if (cardNo == 100)
				cardScript = new CurseItemCard();
			else if (cardNo == 101)
				cardScript = new ExhaustAndStrikeCard();
			else if (cardNo == 102)
				cardScript = new CrystalDrawItemCard();
			else if (cardNo == 103)
				cardScript = new HeroWeaponCard();
			else if (cardNo == 104)
				cardScript = new WeaponAttachmentCard();
			else if (cardNo == 105)
				cardScript = new ItemStrikeResourceCard();
			else if (cardNo == 106)
				cardScript = new WardCrystal();
			else if (cardNo == 107)
				cardScript = new DrawCrystal();
			else if (cardNo == 108)
				cardScript = new TimedCharm();
			else if (cardNo == 109)
				cardScript = new DisablingDraw();
			else if (cardNo == 110)
				cardScript = new Sentinel();
			else if (cardNo == 111)
				cardScript = new ExhaustingAttachment();
			else if (cardNo == 112)
				cardScript = new ValnotecPackHunter();
			else if (cardNo == 113)
				cardScript = new ExecutionerSpell();
			else if (cardNo == 114)
				cardScript = new HeroAttachedBlessing();
			else if (cardNo == 115)
				cardScript = new FangedWeapon();
			else if (cardNo == 116)
				cardScript = new PurifyingSpell();
			else if (cardNo == 117)
				cardScript = new CommandBanner();
			else if (cardNo == 118)
				cardScript = new ParasiteAttachment();
			else if (cardNo == 119)
				cardScript = new SoleSurvivorAura();
			else if (cardNo == 120)
				cardScript = new ValnotecBoonAttachment();
			else if (cardNo == 121)
				cardScript = new EnergyDischargeSpell();
			else if (cardNo == 122)
				cardScript = new ConversionSpell();
			else if (cardNo == 123)
				cardScript = new SoulReaperSpell();
			else if (cardNo == 124)
				cardScript = new SwarmingWhelp();
			else if (cardNo == 125)
				cardScript = new DeckThiefSpell();
			else if (cardNo == 126)
				cardScript = new MindControlSpell();
			else if (cardNo == 127)
				cardScript = new ResourceReset();
			else if (cardNo == 128)
				cardScript = new PowerShardItem();
			else if (cardNo == 129)
				cardScript = new PriestBlessingAttachment();
			else if (cardNo == 130)
				cardScript = new GraveyardRecycle();
			else if (cardNo == 131)
				cardScript = new DelayedDetonation();
			else if (cardNo == 132)
				cardScript = new RecallToHand();
			else if (cardNo == 133)
				cardScript = new DamageReductionAttachment();
			else if (cardNo == 134)
				cardScript = new BoltStrike();
			else if (cardNo == 135)
				cardScript = new HealAndDraw();
			else if (cardNo == 136)
				cardScript = new MendingCrystal();
			else if (cardNo == 137)
				cardScript = new DrainShadowEnergy();
			else if (cardNo == 138)
				cardScript = new RetrieveLowCostItem();
			else if (cardNo == 139)
				cardScript = new WeaponSabotage();
			else if (cardNo == 140)
				cardScript = new VeteranRecovery();
			else if (cardNo == 141)
				cardScript = new AllyFrenzyItem();
			else if (cardNo == 142)
				cardScript = new ResourceBreaker();
			else if (cardNo == 143)
				cardScript = new HeroEnergyBurn();
			else if (cardNo == 144)
				cardScript = new ResourceAndItemStrike();
			else if (cardNo == 145)
				cardScript = new ScorchingCrystal();
			else if (cardNo == 146)
				cardScript = new DamagedAllyBoost();
			else if (cardNo == 147)
				cardScript = new ShackleAttachment();
			else if (cardNo == 148)
				cardScript = new ArmorBreaker();
			else if (cardNo == 149)
				cardScript = new ShadowEnergyBoost();
			else if (cardNo == 150)
				cardScript = new SacrificeForCards();
			else if (cardNo == 151)
				cardScript = new RainDelayCard();
			else if (cardNo == 152)
				cardScript = new AttachToEnemyHeroCard();
			else if (cardNo == 153)
				cardScript = new TwoTurnItemCard();
			else if (cardNo == 154)
				cardScript = new AllyAttachmentCard();
			else if (cardNo == 155)
				cardScript = new DrawEachTurnItemCard();
			else if (cardNo == 156)
				cardScript = new TargetedStrikeCard();
			else if (cardNo == 157)
				cardScript = new DrawThreeEachCard();
			else if (cardNo == 158)
				cardScript = new RecoverEquipmentCard();
			else if (cardNo == 159)
				cardScript = new DestroyItemDrawCard();
			else if (cardNo == 160)
				cardScript = new DestroyExpensiveItemCard();
			else if (cardNo == 161)
				cardScript = new ScorchingArmorCard();
			else if (cardNo == 162)
				cardScript = new SturdyArmorCard();
			else if (cardNo == 163)
				cardScript = new ReinforcedArmorCard();
			else if (cardNo == 164)
				cardScript = new IronArmorCard();
			else if (cardNo == 165)
				cardScript = new ArmorAllyBoostCard();
			else if (cardNo == 166)
				cardScript = new LightArmorCard();
			else if (cardNo == 167)
				cardScript = new BulwarkArmorCard();
			else if (cardNo == 168)
				cardScript = new ChainArmorCard();
			else if (cardNo == 169)
				cardScript = new ScavengerArmorCard();
			else if (cardNo == 170)
				cardScript = new FireballArmorCard();
			else if (cardNo == 171)
				cardScript = new CounterStrikeArmorCard();
			else if (cardNo == 172)
				cardScript = new PlainArmorCard();
			else if (cardNo == 173)
				cardScript = new ArmorHealerCard();
			else if (cardNo == 174)
				cardScript = new WeaponRepairArmorCard();
			else if (cardNo == 175)
				cardScript = new ProtectorArmorCard();
			else if (cardNo == 176)
				cardScript = new DamageReducingArmorCard();
			else if (cardNo == 177)
				cardScript = new HeavyArmorCard();
			else if (cardNo == 178)
				cardScript = new ThickArmorCard();
			else if (cardNo == 179)
				cardScript = new GrowingArmorCard();
			else if (cardNo == 180)
				cardScript = new AllyShieldArmorCard();
			else if (cardNo == 181)
				cardScript = new ZeroAttackWeaponCard();
			else if (cardNo == 182)
				cardScript = new DoubleDrawWeaponCard();
			else if (cardNo == 183)
				cardScript = new GrowingWeaponCard();
			else if (cardNo == 184)
				cardScript = new ResourceConvertWeaponCard();
			else if (cardNo == 185)
				cardScript = new BowWeaponCard();
			else if (cardNo == 186)
				cardScript = new DefenderBowCard();
			else if (cardNo == 187)
				cardScript = new ClawFormBow();
			else if (cardNo == 188)
				cardScript = new HeroRecoilBlade();
			else if (cardNo == 189)
				cardScript = new FireBrandWeapon();
			else if (cardNo == 190)
				cardScript = new FrostbindingWeapon();
			else if (cardNo == 191)
				cardScript = new AllyGuardWeapon();
			else if (cardNo == 192)
				cardScript = new ShadowDrainWeapon();
			else if (cardNo == 193)
				cardScript = new DrawCardWeapon();
			else if (cardNo == 194)
				cardScript = new PlainWeaponCostFive();
			else if (cardNo == 195)
				cardScript = new GraveyardReviveWeapon();
			else if (cardNo == 196)
				cardScript = new SelfDefenseBonusWeapon();
			else if (cardNo == 197)
				cardScript = new PlainWeaponCostFour();
			else if (cardNo == 198)
				cardScript = new WeakeningWeapon();
			else if (cardNo == 199)
				cardScript = new ValnotecPackWeapon();
			else if (cardNo == 200)
				cardScript = new PlainWeaponOneAttack();
			else
				cardScript = new SpecificCard();
		}
		else if (cardSet == CardSet.Expansion) {
			// Expansion numbers map one-to-one for 1–152, anything else falls back to
			// SpecificCard, and sets other than Crystals and Expansion always get SpecificCard.
			if (cardNo == 1)
				cardScript = new AllyHealBuffCard();
			else if (cardNo == 2)
				cardScript = new BonusVersusHighCostCard();
			else if (cardNo == 3)
				cardScript = new AttachmentRecallCard();
			else if (cardNo == 4)
				cardScript = new LowCostItemBanishCard();
			else if (cardNo == 5)
				cardScript = new HasteLimitAlly();
			else if (cardNo == 6)
				cardScript = new SuppressingAlly();
			else if (cardNo == 7)
				cardScript = new GraveyardShieldAlly();
			else if (cardNo == 8)
				cardScript = new DamageReducingAlly();
			else if (cardNo == 9)
				cardScript = new DeckSwapAlly();
			else if (cardNo == 10)
				cardScript = new WispAttachmentAlly();
			else if (cardNo == 11)
				cardScript = new OpposingHighCostBoostAlly();
			else if (cardNo == 12)
				cardScript = new ShadowEnergyImmuneAlly();
			else if (cardNo == 13)
				cardScript = new NegativeEffectCleanser();
			else if (cardNo == 14)
				cardScript = new KillRewardAlly();
			else if (cardNo == 15)
				cardScript = new AlliesAttackBoostCard();
			else if (cardNo == 16)
				cardScript = new GraveyardHealthBuffCard();
			else if (cardNo == 17)
				cardScript = new DamageRetaliationCard();
			else if (cardNo == 18)
				cardScript = new DamageReductionCard();
			else if (cardNo == 19)
				cardScript = new DamagedAttackBoostCard();
			else if (cardNo == 20)
				cardScript = new StealthProtectorIgnoreCard();
			else if (cardNo == 21)
				cardScript = new AttackDefenseDisableCard();
			else if (cardNo == 22)
				cardScript = new WeaponDurabilityCard();
			else if (cardNo == 23)
				cardScript = new RevengeDamageCard();
			else if (cardNo == 24)
				cardScript = new PassiveAbilityBlockCard();
			else if (cardNo == 25)
				cardScript = new ReturnToHandCard();
			else if (cardNo == 26)
				cardScript = new DrawOnEnemySummonCard();
			else if (cardNo == 27)
				cardScript = new ValnotecDamageReductionCard();
			else if (cardNo == 28)
				cardScript = new FireBurstCard();
			else if (cardNo == 29)
				cardScript = new GrowOnShadowEnergyCard();
			else if (cardNo == 30)
				cardScript = new DestroyEnemyItemCard();
			else if (cardNo == 31)
				cardScript = new AttachAttackBuffCard();
			else if (cardNo == 32)
				cardScript = new DrawOnAllyDeathCard();
			else if (cardNo == 33)
				cardScript = new HeroKillRevengeCard();
			else if (cardNo == 34)
				cardScript = new ArmorBoostAttachCard();
			else if (cardNo == 35)
				cardScript = new ArmorCostReductionCard();
			else if (cardNo == 36)
				cardScript = new ReturnWeaponOnAttackCard();
			else if (cardNo == 37)
				cardScript = new BasicAbilityCard();
			else if (cardNo == 38)
				cardScript = new PhalanxAllyCard();
			else if (cardNo == 39)
				cardScript = new UncommonWarriorAllyCard();
			else if (cardNo == 40)
				cardScript = new RareWarriorAllyCard();
			else if (cardNo == 41)
				cardScript = new CommonMageItemAbilityCard();
			else if (cardNo == 42)
				cardScript = new CommonMageAbilityCard();
			else if (cardNo == 43)
				cardScript = new CommonMageFireAbilityCard();
			else if (cardNo == 44)
				cardScript = new CommonMageRemoveAlliesAbilityCard();
			else if (cardNo == 45)
				cardScript = new UncommonMageControlAbilityCard();
			else if (cardNo == 46)
				cardScript = new UncommonMageAllyCard();
			else if (cardNo == 47)
				cardScript = new UncommonMageResourceAbilityCard();
			else if (cardNo == 48)
				cardScript = new UncommonMageElectricItemCard();
			else if (cardNo == 49)
				cardScript = new UncommonMageFreezeAbilityCard();
			else if (cardNo == 50)
				cardScript = new RareMageAllyCard();
			else if (cardNo == 51)
				cardScript = new CommonHunterTrapItemCard();
			else if (cardNo == 52)
				cardScript = new CommonHunterTwoCostTrapItemCard();
			else if (cardNo == 53)
				cardScript = new CommonHunterAbilityCard();
			else if (cardNo == 54)
				cardScript = new CommonHunterCheapAbilityCard();
			else if (cardNo == 55)
				cardScript = new HunterAbilityCard55();
			else if (cardNo == 56)
				cardScript = new HunterAbilityCard56();
			else if (cardNo == 57)
				cardScript = new HunterAllyCard57();
			else if (cardNo == 58)
				cardScript = new HunterAllyCard58();
			else if (cardNo == 59)
				cardScript = new HunterAbilityCard59();
			else if (cardNo == 60)
				cardScript = new RareHunterAllyCard60();
			else if (cardNo == 61)
				cardScript = new PriestAbilityCard61();
			else if (cardNo == 62)
				cardScript = new PriestAbilityCard62();
			else if (cardNo == 63)
				cardScript = new PriestAllyCard63();
			else if (cardNo == 64)
				cardScript = new PriestAbilityCard64();
			else if (cardNo == 65)
				cardScript = new PriestAbilityCard65();
			else if (cardNo == 66)
				cardScript = new PriestItemCard66();
			else if (cardNo == 67)
				cardScript = new PriestAbilityCard67();
			else if (cardNo == 68)
				cardScript = new PriestAbilityCard68();
			else if (cardNo == 69)
				cardScript = new PriestAllyCard69();
			else if (cardNo == 70)
				cardScript = new RarePriestAllyCard70();
			else if (cardNo == 71)
				cardScript = new RogueAllyCard71();
			else if (cardNo == 72)
				cardScript = new RogueAbilityCard72();
			else if (cardNo == 73)
				cardScript = new RogueAbilityCard73();
			else if (cardNo == 74)
				cardScript = new RogueAbilityCard74();
			else if (cardNo == 75)
				cardScript = new RogueItemCard75();
			else if (cardNo == 76)
				cardScript = new RogueAbilityCard76();
			else if (cardNo == 77)
				cardScript = new RogueAllyCard77();
			else if (cardNo == 78)
				cardScript = new RogueAbilityCard78();
			else if (cardNo == 79)
				cardScript = new RogueAbilityCard79();
			else if (cardNo == 80)
				cardScript = new RareRogueAllyCard80();
			else if (cardNo == 81)
				cardScript = new ValnotecAbilityCard81();
			else if (cardNo == 82)
				cardScript = new ValnotecAbilityCard82();
			else if (cardNo == 83)
				cardScript = new ValnotecAbilityCard83();
			else if (cardNo == 84)
				cardScript = new ValnotecAbilityCard84();
			else if (cardNo == 85)
				cardScript = new UncommonValnotecAbilityCard85();
			else if (cardNo == 86)
				cardScript = new UncommonValnotecAllyCard86();
			else if (cardNo == 87)
				cardScript = new UncommonValnotecAllyCard87();
			else if (cardNo == 88)
				cardScript = new UncommonValnotecAbilityCard88();
			else if (cardNo == 89)
				cardScript = new UncommonValnotecAbilityCard89();
			else if (cardNo == 90)
			    cardScript = new RareValnotecAllyCard90();
			else if (cardNo == 91)
				cardScript = new CommonElementalAllyCard91();
			else if (cardNo == 92)
			    cardScript = new CommonElementalItemCard92();
			else if (cardNo == 93)
			    cardScript = new CommonElementalAbilityCard93();
			else if (cardNo == 94)
			    cardScript = new CommonElementalAbilityCard94();
			else if (cardNo == 95)
			    cardScript = new UncommonElementalAllyCard95();
			else if (cardNo == 96)
			    cardScript = new ElementalAllyCard96();
			else if (cardNo == 97)
			    cardScript = new ElementalAbilityCard97();
			else if (cardNo == 98)
			    cardScript = new ShadowEnergyAbilityCard98();
			else if (cardNo == 99)
			    cardScript = new DeckAbilityCard99();
			else if (cardNo == 100)
			    cardScript = new RareElementalAllyCard100();
			else if (cardNo == 101)
				cardScript = new RemoveNegativeEffectsCard();
			else if (cardNo == 102)
			    cardScript = new HealthBoostItemCard();
			else if (cardNo == 103)
				cardScript = new EnemyAttachmentCard();
			else if (cardNo == 104)
				cardScript = new ReturnAttachmentCard();
			else if (cardNo == 105)
			    cardScript = new GraveyardPurgeCard();
			else if (cardNo == 106)
				cardScript = new DamageReducingAttachment();
			else if (cardNo == 107)
			    cardScript = new LargeAllyBuffItem();
			else if (cardNo == 108)
			    cardScript = new DelayedKillAttachment();
			else if (cardNo == 109)
			    cardScript = new DrawOnKillAttachment();
			else if (cardNo == 110)
			    cardScript = new UniqueStatBoostAttachment();
			else if (cardNo == 111)
			    cardScript = new NegativeEffectBoostAttachment();
			else if (cardNo == 112)
			    cardScript = new EnemyWeakeningItem();
			else if (cardNo == 113)
				cardScript = new TemporaryAllyBuffItem();
			else if (cardNo == 114)
				cardScript = new KillGrowthAttachment();
			else if (cardNo == 115)
				cardScript = new CombatRetaliationAttachment();
			else if (cardNo == 116)
				cardScript = new AllyShieldItemCard();
			else if (cardNo == 117)
				cardScript = new GraveyardPurgeCard2();
			else if (cardNo == 118)
				cardScript = new AttachedAttackBoostCard();
			else if (cardNo == 119)
				cardScript = new EnergyTaxAttachmentCard();
			else if (cardNo == 120)
				cardScript = new SplashStrikeCard();
			else if (cardNo == 121)
				cardScript = new TurnBuffDefenderCard();
			else if (cardNo == 122)
				cardScript = new NonItemRemovalCard();
			else if (cardNo == 123)
				cardScript = new SteadfastAttachmentCard();
			else if (cardNo == 124)
				cardScript = new TimedItemCard();
			else if (cardNo == 125)
				cardScript = new DrawAbilityItemCard();
			else if (cardNo == 126)
				cardScript = new TimedBombCard();
			else if (cardNo == 127)
				cardScript = new DrawOnItemLossCard();
			else if (cardNo == 128)
				cardScript = new GraveyardAvoidingStrikeCard();
			else if (cardNo == 129)
				cardScript = new TurnEndResourceCard();
			else if (cardNo == 130)
				cardScript = new DeckMillingCard();
			else if (cardNo == 131)
				cardScript = new IceWardArmorCard();
			else if (cardNo == 132)
				cardScript = new AllyGuardArmorCard();
			else if (cardNo == 133)
				cardScript = new AttackDebuffArmorCard();
			else if (cardNo == 134)
				cardScript = new HealthBoostArmorCard();
			else if (cardNo == 135)
				cardScript = new StealthGrantingArmorCard();
			else if (cardNo == 136)
				cardScript = new AttachmentMovingArmorCard();
			else if (cardNo == 137)
				cardScript = new HeroAbilityBlockingArmorCard();
			else if (cardNo == 138)
				cardScript = new AllyShieldArmor();
			else if (cardNo == 139)
				cardScript = new ShadowArmorGrowth();
			else if (cardNo == 140)
				cardScript = new DrawOnEnergyArmor();
			else if (cardNo == 141)
				cardScript = new BowDrawWeapon();
			else if (cardNo == 142)
				cardScript = new DurabilityDrainWeapon();
			else if (cardNo == 143)
				cardScript = new ItemToAllyWeapon();
			else if (cardNo == 144)
				cardScript = new AllyBonusWeapon();
			else if (cardNo == 145)
				cardScript = new SoloAllyBow();
			else if (cardNo == 146)
				cardScript = new HeavyAllySlayerWeapon();
			else if (cardNo == 147)
				cardScript = new CombatEnergyWeapon();
			else if (cardNo == 148)
				cardScript = new AllyCountWeapon();
			else if (cardNo == 149)
				cardScript = new ExitCombatStrikeWeapon();
			else if (cardNo == 150)
			    cardScript = new ExhaustLimitWeapon();
			else if (cardNo == 151)
			    cardScript = new HumanEnergyAlly();
			else if (cardNo == 152)
			    cardScript = new HeroGuardAlly();
			else
				cardScript = new SpecificCard();
		}
		else
			cardScript = new SpecificCard();
		// Links the script back to this card before Init runs.
		cardScript.parent = this;
		
		//overwritten in Init
		isDying = false;
		isPlayedFaceDown = false;
		isItemCard = false;
		deathDelay = 0.0f;
		cardNumber = cardNo;
		// Default cost of 100 is left in place if Init does not set one.
		castCost = 100;
		maxHealth = 0;
		curHealth = 0;
		attack = 0;
		
		// Looks up child transforms the first time only; cardFoil is hidden until a foil texture
		// is applied.
		if (gameObject && cardFront == null) {
			cardFront = gameObject.transform.Find("Card Front");
		}
		if (gameObject && cardBack == null) {
			cardBack = gameObject.transform.Find("Card Back");
		}
		if (gameObject && cardFoil == null) {
			cardFoil = gameObject.transform.Find("Foil");
		}
		if (cardFoil)
			cardFoil.gameObject.active = false;
		
		// Numbers 0 and -1 become resource cards with cost 999 whose front shows the back
		// material, hiding the face.
		if (cardNo == -1 || cardNo == 0) {
			castCost = 999;
			maxHealth = 0;
			cardType = CardTypeEnum.Resource;
			if (gameObject != null) {
				cardFront.renderer.sharedMaterial = cardBack.renderer.sharedMaterial;
			}
		}
		else {
			if (gameObject!= null) {
				string textureName;
				// Texture names are a set prefix plus the number padded to three digits. Example:
				// foil Crystals 7 loads "se007f" with mask "se007fm"; plain expansion 42 loads
				// "ex042".
				if (cardFlag == CardFlag.Foil) {
					cardFoil.gameObject.active = true;
					string foilMaskTextureName;
					if (cardSet == CardSet.Crystals) {
						textureName = string.Format("se{0:000}f", cardNumber);
						foilMaskTextureName = string.Format("se{0:000}fm", cardNumber);
					}
					else {
						textureName = string.Format("ex{0:000}f", cardNumber);
						foilMaskTextureName = string.Format("ex{0:000}fm", cardNumber);
					}
					
					Texture texture = (Texture)GameManager.cardAssetBundle.Load(textureName);
					cardFront.renderer.material.mainTexture = texture;
					
					Texture foilMask = (Texture)GameManager.cardAssetBundle.Load(foilMaskTextureName);
					cardFoil.renderer.material.SetTexture("_Mask", foilMask);
				}
				else {
					if (cardSet == CardSet.Crystals) {
						textureName = string.Format("se{0:000}", cardNumber);
					}
					else {
						textureName = string.Format("ex{0:000}", cardNumber);
					}

					Texture texture = (Texture)GameManager.cardAssetBundle.Load(textureName);
					cardFront.renderer.material.mainTexture = texture;
				}
			}
			if (cardNo == 0) {
				cardType = CardTypeEnum.Resource;
			}
			else if (cardSet == CardSet.Crystals) {
				// Crystals type follows fixed ranges: up to 20 hero, up to 60 ally, up to 160
				// ability, up to 180 armor, and weapon above that. Other sets leave cardType to
				// cardScript.Init.
				if (cardNo <= 20)
					cardType = CardTypeEnum.Hero;
				else if (cardNo <= 60)
					cardType = CardTypeEnum.Ally;
				else if (cardNo <= 160)
					cardType = CardTypeEnum.Ability;
				else if (cardNo <= 180)
					cardType = CardTypeEnum.Armor;
				else
					cardType = CardTypeEnum.Weapon;
			}
		}
		
		// Runs after defaults, type and texture are set so the script can override any of them.
		cardScript.Init();
		
		// Attack and health set by Init become the base values that UpdateAttack and other effects
		// build on.
		baseAttack = attack;
		originalAttack = attack;
		
		//cardScript.Init normally sets maxHealth, we can use that as our base value
		baseHealth = maxHealth;
		// Health starts full, capped at 40 by SetHealth.
		SetHealth(maxHealth);
		
		SetAttack(attack);
		SetAbilityExhausted(false);
		
		SetExhausted(false);
		HighlightCard(false);
		// Refreshes the durability display for items; this only acts on armor and weapons.
		UpdateDurability();

		SetDefense(defense);

		// isItemCard was cleared before Init and is set here for armor and weapons.
		if((cardType == CardTypeEnum.Armor) || (cardType == CardTypeEnum.Weapon))
			isItemCard = true;
	}

	public void SetCardBack(int number) {
		// Strips the sleeves offset and loads "back" plus a three-digit number. Example: 510004
		// loads "back004". A missing texture is logged and the current back is kept.
		if (number >= 510000)
			number = number - 510000;
		
		string textureName = string.Format("back{0:000}", number);
		Texture texture = (Texture)GameManager.cardAssetBundle.Load(textureName);
		if (texture == null) {
			Debug.Log ("Error: Card back not found: " + textureName);
			return;
		}
		
		cardBack.renderer.material.mainTexture = texture;
	}

	/// <summary>
	/// An iterator meant to be run as a Unity coroutine; it fetches texName as a JPEG from a fixed
	/// web path and, when a texture arrives, puts it on the card front and disposes the request.
	/// Otherwise the front is left unchanged.
	/// </summary>
	public System.Collections.IEnumerator LoadTextureFromWeb(string texName)
	{
		string fullPath = "http://www.cardgame.example/cards/"+texName+".jpg";
		Debug.Log ("LoadTextureFromWeb " + fullPath);
		WWW request = new WWW(fullPath);
		yield return request;
		if(request.texture != null) {
			cardFront.renderer.material.mainTexture = request.texture;
			request.Dispose();
		}
	}
	
	/// <summary>
	/// Caps at 40 but has no lower clamp; callers such as _DoDamage clamp first. The digit texture
	/// comes from "cards/numbers/" plus the value, and the number is hidden while maxHealth is 0.
	/// </summary>
	public void SetHealth(int health) {
		if (health > 40) {
			health = 40;
		}
		curHealth = health;
		
		if (gameObject != null ) {
			Transform attackObj = gameObject.transform.Find("health");
			if (attackObj) {
				if (maxHealth == 0) {
					attackObj.gameObject.active = false;
				}
				else {
					attackObj.gameObject.active = true;
					string textureName = "cards/numbers/" + curHealth.ToString();
					Texture texture = (Texture)Resources.Load(textureName);
					attackObj.renderer.material.mainTexture = texture;
				}
			}
		}
	}
	
	/// <summary>
	/// Applies the combined loss from GetDurabilityLoss, then lets UpdateDurability refresh the
	/// display or destroy the item.
	/// </summary>
	public void DecreaseDurability() {
		if (cardType != CardTypeEnum.Armor && cardType != CardTypeEnum.Weapon)
			return;
		
		int loss = GetDurabilityLoss();
		durability -= loss;
		UpdateDurability();
	}

	public void UpdateDurability() {
		if (cardType != CardTypeEnum.Armor && cardType != CardTypeEnum.Weapon)
			return;
		
		// At 0 or below, durability is clamped to 0 and the item takes 99 damage, which _DoDamage
		// turns into detaching or destroying it; with a scene object this is delayed 0.1 seconds.
		if (durability <= 0) {
			durability = 0;
			if (gameObject != null)
				Damage(99, 0.1f);
			else
				Damage(99);
		}
		if (gameObject == null)
			return;

		// Armor shows durability in the "attack" slot and weapons in the "health" slot; values
		// above 40 hide the number.
		if (cardType == CardTypeEnum.Armor) {
			Transform durabilityObj = gameObject.transform.Find("attack");
			
			if (durabilityObj) {
				if (durability > 40) {
					durabilityObj.gameObject.active = false;
				}
				else {
					durabilityObj.gameObject.active = true;
					string textureName = "cards/numbers/" + durability.ToString();
					Texture texture = (Texture)Resources.Load(textureName);
					durabilityObj.renderer.material.mainTexture = texture;
				}
			}
		} else if (cardType == CardTypeEnum.Weapon) {
			Transform durabilityObj = gameObject.transform.Find("health");
			
			if (durabilityObj) {
				if (durability > 40) {
					durabilityObj.gameObject.active = false;
				}
				else {
					durabilityObj.gameObject.active = true;
					string textureName = "cards/numbers/" + durability.ToString();
					Texture texture = (Texture)Resources.Load(textureName);
					durabilityObj.renderer.material.mainTexture = texture;
				}
			}
		}
	}

	/// <summary>
	/// Clamps negative values to 0 first. A hero holding shadow energy stores the value and returns
	/// before the 40 cap and the display update. Armor never shows attack, since its slot shows
	/// durability; other non-allies and non-weapons hide it at 0 or below.
	/// </summary>
	void SetAttack(int newAttack) {
		attack = newAttack;
		if (attack < 0)
			attack = 0;

		if (cardType == CardTypeEnum.Hero && shadowEnergy > 0)
			return;

		if (attack > 40) {
			attack = 40;
		}
		if (gameObject != null ) {
			Transform attackObj = gameObject.transform.Find("attack");
			if (attackObj) {
				if (cardType != CardTypeEnum.Armor) {
					if (newAttack <= 0 && cardType != CardTypeEnum.Ally && cardType != CardTypeEnum.Weapon) {
						attackObj.gameObject.active = false;
					}
					else {
						// The display uses the value passed in, floored at 0.
						int att = newAttack;
						if (att < 0)
							att = 0;
						
						attackObj.gameObject.active = true;
						string textureName = "cards/numbers/" + att.ToString();
						Texture texture = (Texture)Resources.Load(textureName);
						attackObj.renderer.material.mainTexture = texture;
					}
				}
			}
		}
	}

	/// <summary>
	/// Only armor stores defense; it is shown in the "health" slot and hidden above 40.
	/// </summary>
	public void SetDefense(int newDefense) {
		if (cardType != CardTypeEnum.Armor)
			return;

		defense = newDefense;

		if (gameObject == null)
			return;

		
		if (cardType == CardTypeEnum.Armor) {
			Transform defenseObj = gameObject.transform.Find("health");
			
			if (defenseObj) {
				if (defense > 40) {
					defenseObj.gameObject.active = false;
				}
				else {
					defenseObj.gameObject.active = true;
					string textureName = "cards/numbers/" + defense.ToString();
					Texture texture = (Texture)Resources.Load(textureName);
					defenseObj.renderer.material.mainTexture = texture;
				}
			}
		}

	}

	/// <summary>
	/// Heroes only. Clamps to 0..10, shows the energy texture or hides it at 0, and notifies
	/// GameModel only on an increase. Example: 9 set to 12 stores 10 and notifies; 10 set to 10
	/// does not.
	/// </summary>
	public void SetShadowEnergy(int newEnergy) {
		if (cardType != CardTypeEnum.Hero)
			return;

		int oldEnergy = shadowEnergy;
		shadowEnergy = newEnergy;
		if (shadowEnergy < 0)
			shadowEnergy = 0;
		if (shadowEnergy > 10)
			shadowEnergy = 10;
			
		if (gameObject != null ) {
			Transform shadowEnergyObj = gameObject.transform.Find("ShadowEnergy");
			if (shadowEnergyObj) {
				if (shadowEnergy == 0) {
					shadowEnergyObj.gameObject.active = false;
				}
				else {
					
					shadowEnergyObj.gameObject.active = true;
					string textureName = "cards/energy/energy" + shadowEnergy.ToString();
					Texture texture = (Texture)Resources.Load(textureName);
					shadowEnergyObj.renderer.material.mainTexture = texture;
				}
			}
			
		}
		
		if (shadowEnergy > oldEnergy) {
			GameModel.OnGainedShadowEnergy(this);
		}
	}

	/// <summary>
	/// Exhausted cards tint the front and the number objects blue, (80, 80, 180)/255, and hide both
	/// ability-exhausted markers if the ability is also spent; unexhausting restores white but does
	/// not show the markers again.
	/// </summary>
	public void SetExhausted(bool exhausted) {
		isExhausted = exhausted;
		if (gameObject != null ) {
			Transform frame = gameObject.transform.Find("Card Front");
			if (frame) {
				if (isExhausted) {
					frame.renderer.material.color = new Color(80f / 255f, 80f / 255f, 180f / 255f);
					
					Transform transform = gameObject.transform.Find("health");
					if (transform) {
						transform.renderer.material.color = new Color(80f / 255f, 80f / 255f, 180f / 255f);
					}
					transform = gameObject.transform.Find("attack");
					if (transform) {
						transform.renderer.material.color = new Color(80f / 255f, 80f / 255f, 180f / 255f);
					}
					transform = gameObject.transform.Find("ShadowEnergy");
					if (transform) {
						transform.renderer.material.color = new Color(80f / 255f, 80f / 255f, 180f / 255f);
					}
					
					if(isAbilityExhausted) {
						transform = gameObject.transform.Find("AbilityExhausted");
						if (transform) {
							transform.gameObject.active = false;
						}
						
						transform = gameObject.transform.Find("AbilityExhaustedFull");
						if (transform) {
							transform.gameObject.active = false;
						}
					}
				}
				else {
					frame.renderer.material.color = new Color(1, 1, 1);
					
					Transform transform = gameObject.transform.Find("health");
					if (transform) {
						transform.renderer.material.color = new Color(1, 1, 1);
					}
					transform = gameObject.transform.Find("attack");
					if (transform) {
						transform.renderer.material.color = new Color(1, 1, 1);
					}
					transform = gameObject.transform.Find("ShadowEnergy");
					if (transform) {
						transform.renderer.material.color = new Color(1, 1, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// The "AbilityExhaustedFull" marker shows the ability flag only while the card is not fully
	/// exhausted; an exhausted card always hides it.
	/// </summary>
	public void SetAbilityExhausted(bool exhausted) {
		isAbilityExhausted = exhausted;
		if (gameObject != null ) {
			Transform transform;
			string exhaustedSmall = "AbilityExhaustedFull";
			
			if (!isExhausted) {
				transform = gameObject.transform.Find(exhaustedSmall);
				if (transform) {
					transform.gameObject.active = exhausted;
				}
			}
			else {
				transform = gameObject.transform.Find(exhaustedSmall);
				if (transform) {
					transform.gameObject.active = false;
				}
			}
		}
	}

	/// <summary>
	/// Maps a digit to the lower-left corner of its cell in a four-by-four texture of quarter-size
	/// cells: 0–3 on the top row, 4–7 below, then 8, 9 and 47. Any other value gets (0, 0), the
	/// bottom-left cell.
	/// </summary>
	public static Vector2 GetNumberOffset(int number) {
		Vector2 offset = new Vector2();
		if (number == 0) {
			offset.x = 0;
			offset.y = 0.75f;
		}
		else if (number == 1) {
			offset.x = 0.25f;
			offset.y = 0.75f;
		}
		else if (number == 2) {
			offset.x = 0.5f;
			offset.y = 0.75f;
		}
		else if (number == 3) {
			offset.x = 0.75f;
			offset.y = 0.75f;
		}
		else if (number == 4) {
			offset.x = 0;
			offset.y = 0.5f;
		}
		else if (number == 5) {
			offset.x = 0.25f;
			offset.y = 0.5f;
		}
		else if (number == 6) {
			offset.x = 0.5f;
			offset.y = 0.5f;
		}
		else if (number == 7) {
			offset.x = 0.75f;
			offset.y = 0.5f;
		}
		else if (number == 8) {
			offset.x = 0.0f;
			offset.y = 0.25f;
		}
		else if (number == 9) {
			offset.x = 0.25f;
			offset.y = 0.25f;
		}
		else if (number == 47) {
			offset.x = 0.5f;
			offset.y = 0.25f;
		}

		return offset;
	}
	
	/// <summary>
	/// Writes UVs for one quad cell; the mesh's first four vertices are expected to be its corners
	/// in this order, and any further vertices get (0, 0). Example: 5 maps the quad to x 0.25–0.5,
	/// y 0.5–0.75.
	/// </summary>
	public static void SetNumber(GameObject obj, int number) {
		Mesh mesh = obj.GetComponent<MeshFilter>().mesh;
		
		Vector3[] verts = mesh.vertices;
		Vector2[] uvs = new Vector2[verts.Length];
		
		Vector2 offset = GetNumberOffset(number);
		
		uvs[0] = new Vector2(offset.x, offset.y);
		uvs[1] = new Vector2(offset.x + 0.25f, offset.y);
		uvs[2] = new Vector2(offset.x, offset.y + 0.25f);
		uvs[3] = new Vector2(offset.x + 0.25f, offset.y + 0.25f);
		
		mesh.uv = uvs;
	}
	
	//Damage a card
	public void Damage(int damage) {
		Damage(damage, 0, null);
	}
	public void Damage(int damage, float delay) {
		Damage(damage, delay, null);
	}
	public void Damage(int damage, float delay, ShadowEraCard attacker) {
		Damage(damage, delay, attacker, false, false);
	}
	public void Damage(int damage, float delay, ShadowEraCard attacker, bool isCombatDamage, bool isCantBeReduced) {
		Damage (damage, delay, attacker, isCombatDamage, isCantBeReduced, AttackTypeEnum.Sword);
	}
	/// <summary>
	/// Main entry for damage and negative-damage heals. Without a game object in play, damage
	/// applies at once. Example: 5 reducible damage with 2 reduction and a 0.5 second delay queues
	/// 3 damage, which Update applies half a second later.
	/// </summary>
	public void Damage(int damage, float delay, ShadowEraCard attacker, bool isCombatDamage, bool isCantBeReduced, AttackTypeEnum damageType) {
		if (game == null)
			delay = 0;
		
		// Reduction is asked of GameModel only for positive, reducible damage, and the result is
		// floored at 0; heals bypass it.
		if (damage > 0 && !isCantBeReduced) {
			int reduce = GameModel.GetDamageReduction(this, damage, attacker, isCombatDamage, damageType);
			damage -= reduce;
			if (damage < 0)
				damage = 0;
		}
		
		// A card that cannot be damaged takes 0, but the entry is still recorded, so a 0 shows and
		// triggers still run.
		if (!CanBeDamaged() && damage > 0) {
			damage = 0;
		}
		
		//check in case card is already dying
		if (damage > 0 && curHealth == 0 && cardType == CardTypeEnum.Ally) {
			return;
		}
		
		DamageInfo newDamage = new DamageInfo();
		newDamage.damage = damage;
		newDamage.delay = delay;
		newDamage.source = attacker;
		newDamage.isCombatDamage = isCombatDamage;
		newDamage.isCantBeReduced = isCantBeReduced;
		newDamage.damageType = damageType;
		
		// Controllers pause for the delay plus one second so resolution finishes before play
		// continues.
		if (game != null)
			game.PauseControllers(delay + 1.0f);
		
		if (delay == 0)
			_DoDamage(newDamage);
		else
			pendingDamage.Add(newDamage);
	}
	
	//If we are damaged or destroyed by a script we should call this function afterward
	public void UpdateAttack() {
		int newValue = baseAttack;
		
		int bonusAtk = 0;
		bonusAtk = attackBonusEndTurn;
		
		if (!canGainBonus && bonusAtk > 0)
			bonusAtk = 0;
		newValue += bonusAtk;
		
		//sword on card
		int change = GetAttackValueChange(this);
		
		if (!canGainBonus && change > 0)
			change = 0;
		newValue = newValue + change;
		
		//attachments
		for (int i = 0; i < attachedCards.Count; i++) {
			change = attachedCards[i].GetAttackValueChange(this);
			if (!canGainBonus && change > 0)
				change = 0;
			newValue = newValue + change;
		}
		
		//friendly hero
		ShadowEraCard hero = GameModel.GetHero();
		if (hero != null && hero != this) {
			change = hero.GetAttackValueChange(this);
			if (!canGainBonus && change > 0)
				change = 0;
			newValue = newValue + change;
		}
		
		//enemy hero
		hero = GameModel.GetEnemyHero();
		if (hero != null && hero != this) {
			change = hero.GetAttackValueChange(this);
			if (!canGainBonus && change > 0)
				change = 0;
			newValue = newValue + change;
		}
		
		//Allies
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			hero = GameModel.GetAlly(i);
			if (hero != this) {
				change = hero.GetAttackValueChange(this);
				if (!canGainBonus && change > 0)
					change = 0;
				newValue = newValue + change;
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			hero = GameModel.GetEnemyAlly(i);
			if (hero != this) {
				change = hero.GetAttackValueChange(this);
				if (!canGainBonus && change > 0)
					change = 0;
				newValue = newValue + change;
			}
		}
		
		//Items
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			hero = GameModel.GetItems(i);
			if (hero != this) {
				change = hero.GetAttackValueChange(this);
				if (!canGainBonus && change > 0)
					change = 0;
				newValue = newValue + change;
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			hero = GameModel.GetEnemyItem(i);
			if (hero != this) {
				change = hero.GetAttackValueChange(this);
				if (!canGainBonus && change > 0)
					change = 0;
				newValue = newValue + change;
			}
		}
		
		if (newValue < 0)
			newValue = 0;
		
		SetAttack(newValue);
	}
	
	/// <summary>
	/// Starts from 1 lost point and adds each extra loss reported by the card's own script, its
	/// attachments, both heroes and the other allies and items on both sides, floored at 0.
	/// Example: extras of +1 and -2 give 0.
	/// </summary>
	public int GetDurabilityLoss() {
		int change = 1;
		change += cardScript.GetExtraDurabilityLoss(this);
		for (int i = 0; i < attachedCards.Count; i++) {
			change += attachedCards[i].cardScript.GetExtraDurabilityLoss(this);
		}
		ShadowEraCard t = GameModel.GetHero();
		if (t != null && t != this) {
			change = change + t.cardScript.GetExtraDurabilityLoss(this);
		}
		t = GameModel.GetEnemyHero();
		if (t != null && t != this) {
			change = change + t.cardScript.GetExtraDurabilityLoss(this);
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			t = GameModel.GetAlly(i);
			if (t != this) {
				change = change + t.cardScript.GetExtraDurabilityLoss(this);
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			t = GameModel.GetEnemyAlly(i);
			if (t != this) {
				change = change + t.cardScript.GetExtraDurabilityLoss(this);
			}
		}
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			t = GameModel.GetItems(i);
			if (t != this) {
				change = change + t.cardScript.GetExtraDurabilityLoss(this);
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			t = GameModel.GetEnemyItem(i);
			if (t != this) {
				change = change + t.cardScript.GetExtraDurabilityLoss(this);
			}
		}
		if (change < 0) {
			change = 0;
		}
		return change;
	}
	
	/// <summary>
	/// Applies one damage entry. Negative values heal. Positive damage to anything but an ally or
	/// hero removes it outright, whatever the amount: detached if attached, otherwise destroyed.
	/// </summary>
	void _DoDamage(DamageInfo di) {
		int damage = di.damage;
		
		if (damage < 0) {
			//info.damage is negative, so call heal() with a positive number
			Heal(-damage);
			return;
		}
		
		if (cardType != CardTypeEnum.Ally && cardType != CardTypeEnum.Hero && damage > 0) {
			if (attachedTo != null) {
				attachedTo.RemoveAttachedCard(this);
			}
			else {
				DestroyCard();
			}
			
			return;
		}
		// Clearing isDying lets Update start the two-second death timer again if health is still 0
		// after this hit.
		isDying = false;
		
		// Damage is clamped to the health left, so the shown amount never exceeds it.
		if (damage > curHealth)
			damage = curHealth;
		if (damage < 0)
			damage = 0;
		SetHealth(curHealth - damage);
		
		GameModel.OnDamage(this, di);
		
		// Passive triggers, each gated by CheckCanUsePassiveAbilities: card 41 at 0 health hits
		// its source for 2 after two seconds; a card 56 source poisons a damaged ally; card 57
		// deals 1 fire back to a hero or ally source; a hero wearing armor 172 lowers an attacking
		// ally's base attack by 1 without going below 0; a hero wearing armor 177 draws when the
		// deck is not empty.
		if (damage > 0) {
			if (cardNumber == 41 && cardSet == CardSet.Crystals && curHealth <= 0 
				&& GameModel.CheckCanUsePassiveAbilities(this) && di.source != null) {
				di.source.Damage(2, 2.0f, this);
			}
			
			if (di.source != null && di.source.cardNumber == 56 && di.source.cardSet == CardSet.Crystals 
				&& cardType == CardTypeEnum.Ally && GameModel.CheckCanUsePassiveAbilities(di.source))
				Poison(di.source);
			
			if (cardNumber == 57 && cardSet == CardSet.Crystals && di.source != null 
				&& GameModel.CheckCanUsePassiveAbilities(this)) {
				if (di.source.cardType == CardTypeEnum.Hero || di.source.cardType == CardTypeEnum.Ally) {
					di.source.Damage(1, 0, this, false, false, AttackTypeEnum.Fire);
				}
			}
			
			if (cardType == CardTypeEnum.Hero && GameModel.GetArmor(this) != null 
				&& GameModel.GetArmor(this).cardNumber == 172 && GameModel.GetArmor(this).cardSet == CardSet.Crystals
				&& GameModel.CheckCanUsePassiveAbilities(GameModel.GetArmor(this)) && di.source != null && di.source.cardType == CardTypeEnum.Ally) {
				if(di.source.baseAttack > 0)
					di.source.baseAttack--;
				di.source.UpdateAttack();
			}
			
			if (cardType == CardTypeEnum.Hero && GameModel.GetArmor(this) != null 
				&& GameModel.GetArmor(this).cardNumber == 177 && GameModel.GetArmor(this).cardSet == CardSet.Crystals
				&& GameModel.DeckCount(ownerSide) > 0 && GameModel.CheckCanUsePassiveAbilities(GameModel.GetArmor(this))) {
				
				GameModel.Draw(ownerSide);
			}
		}
		
		// Allies recompute attack because some attack changes depend on damage taken.
		if (cardType == CardTypeEnum.Ally) {
			UpdateAttack();
		}

		// Recorded even when 0, so Update still shows the hit.
		showDamage.Add(damage);
	}
	
	/// <summary>
	/// Capped so health does not exceed maxHealth; an amount of 0 after the cap returns without
	/// display. The digit is green and drawn through SetNumber as a single cell. Example: 3 health
	/// of 5 healed by 4 heals 2.
	/// </summary>
	public void Heal(int damage) {
		//I know damage is correct word, but the healing numbers read better if they are displayed as positive
		
		if (curHealth + damage > maxHealth)
			damage = maxHealth - curHealth;
		
		if (damage == 0)
			return;
		
		SetHealth(curHealth + damage);
		
		if (gameObject != null) {
			Vector3 pos = gameObject.transform.position;
			
			if (cardType == CardTypeEnum.Hero) {
				pos.x -= 9;
				pos.y += 1;
				pos.z += 27;
			}
			else {
				pos.x -= 10;
				pos.y += 1;
				pos.z += 14.5f;
			}
			
			GameObject obj = (GameObject)Object.Instantiate(Resources.Load("HealNumber"), pos, gameObject.transform.rotation);
			obj.transform.parent = gameObject.transform;
			SetNumber(obj, damage);
			obj.renderer.material.color = new Color(0,1,0);
			sTween.fadeTo(obj, 2.0f, 0, 0.0f, sTween.EasingType.linear);
			sTween.moveTo(obj, 2.0f, 0, null, null, -33.0f, sTween.EasingType.linear);
			sTween.scaleTo(obj, 2.0f, 0, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear);
			if (game != null)
				game.BlockInput(2.0f);
			Object.Destroy(obj, 3.0f);
		}
		// Attack is recomputed because some effects depend on current health.
		UpdateAttack();
	}
	
	
	//Called from GameModel to specified side - used to apply card effects
	public void OnTurnStart() {
		// The card script runs only when passive abilities are allowed; attachments always get
		// their own OnTurnStart.
		justSummoned = false;
		summonedAlready = true;
		attackCount = 0;

		if (GameModel.CheckCanUsePassiveAbilities(this)) {
			cardScript.OnTurnStart();
		}
		
		// Whenever an attachment's turn step changes the list size, the index steps back so the
		// element now in that slot is not skipped.
		int attachedCnt = attachedCards.Count;
		for (int i = 0; i < attachedCards.Count; i++) {
			attachedCards[i].OnTurnStart();
			if (attachedCards.Count != attachedCnt) {
				i--;
				attachedCnt = attachedCards.Count;
			}
		}
		
		if (stonedCountdown > 0) {
			stonedCountdown--;
			if (stonedCountdown == 0)
				StopEffect("Stoned");
		}
		
		wasDisabled = false;
		// Each turn start that finds a disabled countdown exhausts the card and uses one step.
		// Example: Disable(2) keeps it exhausted through the next two turn starts.
		if (disabledCountdown > 0) {
			SetExhausted(true);
			wasDisabled = true;
			disabledCountdown--;
		}
		
		// Burn and poison each deal 1 reducible damage with no delay.
		if (isOnFire) {
			if (fireSource != null && !GameModel.GraveyardContains(fireSource)) {
				Damage(1, 0, fireSource, false, false, AttackTypeEnum.Fire);
			}
			else {
				Damage(1, 0, null, false, false, AttackTypeEnum.Fire);
			}
		}
		
		if (isPoisoned) {
			if (poisonSource != null && !GameModel.GraveyardContains(poisonSource)) {
				Damage(1, 0, poisonSource, false, false, AttackTypeEnum.Poison);
			}
			else {
				Damage(1, 0, null, false, false, AttackTypeEnum.Poison);
			}
		}
		
		if (ambushCountdown > 0) 
			ambushCountdown--;
		
		if (stealthCountdown > 0) 
			stealthCountdown--;

		// The end-turn bonus ends here as well as in OnTurnEnd, then attack is recomputed.
		attackBonusEndTurn = 0;
		UpdateAttack();
	}
	
	//Called from GameModel to specified side - used to apply card effects
	public void OnTurnEnd() {
		// Mirrors OnTurnStart for the end of turn: script and attachment hooks, then the frozen,
		// webbed and distracted countdowns, stopping each effect when its count hits 0.
		justSummoned = false;
		summonedAlready = true;
		if (GameModel.CheckCanUsePassiveAbilities(this))
			cardScript.OnTurnEnd();
		
		int attachedCnt = attachedCards.Count;
		for (int i = 0; i < attachedCards.Count; i++) {
			attachedCards[i].OnTurnEnd();
			if (attachedCards.Count != attachedCnt) {
				i--;
				attachedCnt = attachedCards.Count;
			}
		}
		
		if (frozenCountdown > 0) {
			frozenCountdown--;
			if (frozenCountdown == 0)
				StopEffect("Ice");
		}
		if (webbedCountdown > 0) {
			webbedCountdown--;
			if (webbedCountdown == 0)
				StopEffect("Webs");
		}
		if (distractedCountdown > 0) {
			distractedCountdown--;
			if (distractedCountdown == 0)
				StopEffect("Distracted");
		}

		attackBonusEndTurn = 0;
		UpdateAttack();
	}
	
	public void OnCast() {
		// When a game is present, input is blocked briefly and the shown card and hand are
		// refreshed before the script's cast logic runs.
		GameModel.UnhighlightCards();
		if (game != null) {
			game.BlockInput(0.5f);
			game.HideCard();
			game.UpdateHand(true);
		}
		cardScript.OnCast();
		// Weapons and allies recompute their attack after casting, and a host recomputes as well,
		// since an attachment may change its attack.
		if (cardType == CardTypeEnum.Weapon || cardType == CardTypeEnum.Ally) {
			UpdateAttack();
		}
		if (attachedTo != null) {
			attachedTo.UpdateAttack();
		}
	}
	public void OnKilled() {
		cardScript.OnKilled();
	}
	public bool CanCast() {
		// A card not enabled in this build can never be cast, whatever its script says.
		if (!IsCardEnabled())
			return false;
		return cardScript.CanCast();
	}
	public void StartTargeting() {
		cardScript.StartTargeting();
	}
	public List<ShadowEraCard> GetTargets() {
		return cardScript.GetTargets();
	}
	public int NumberOfTargets() {
		return cardScript.NumberOfTargets();
	}
	
	public virtual int NumberOfAbilityTargets() {
		return cardScript.NumberOfAbilityTargets();
	}
	
	public void SetTarget(ShadowEraCard card) {
		// The script records the target first, then GameModel is notified.
		cardScript.SetTarget(card);
		GameModel.OnTargeted(this, card);
	}
	public void ClearTargets() {
		cardScript.ClearTargets();
	}
	
	public int AbilityCost() {
		return cardScript.AbilityCost();
	}
	
	public bool CanUseAbility() {
		// Checks in order: GameModel permission, exhaustion or freezing, cost, attachment vetoes,
		// then the card's script. Heroes, weapons, armor and cards using shadow energy pay from
		// the friendly hero's shadowEnergy; others pay from availableMana. Example: cost 3 with 2
		// energy fails.
		if (!GameModel.CheckCanUseAbilities(this))
			return false;
		
		if (isAbilityExhausted || isExhausted || frozenCountdown > 0)
			return false;
		if ( cardType == CardTypeEnum.Hero || cardType == CardTypeEnum.Weapon 
			|| cardType == CardTypeEnum.Armor || usesShadowEnergy) {
			if (GameModel.GetHero().shadowEnergy < AbilityCost())
				return false;
		}
		else if (GameModel.availableMana < AbilityCost())
			return false;
		
		// added check for attachments
		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanUseAbility())
				return false;
		}
		
		return cardScript.CanUseAbility();
	}

	public List<ShadowEraCard> GetAbilityTargets() {
		return cardScript.GetAbilityTargets();
	}
	
	public void OnUseAbility() {
		GameModel.UnhighlightCards();
		if (game != null) {
			game.BlockInput(0.5f);
			game.HideCard();
			game.UpdateHand(0, 0.5f, true);
			game.UpdateHand(1, 0.5f, true);
		}
		
		// The ability is marked spent before the script runs.
		SetAbilityExhausted(true);
		cardScript.OnUseAbility();
	}
	
	public void OnSummoned(ShadowEraCard card) {
		if (game != null)
			game.BlockInput(0.5f);
		
		// The event is forwarded to attachments, which forward it to their own attachments in
		// turn.
		cardScript.OnSummoned(card);  
		for (int i = 0; i < attachedCards.Count; i++)
			attachedCards[i].OnSummoned(card);
	}
	
	public void OnDestroyed(ShadowEraCard card) {
		cardScript.OnDestroyed(card);
	}
	//called after an attacker has damaged the defender
	public void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		cardScript.OnAttackDamage(attacker, target);
	}
	//called when after a card has damaged damagedCard
	public void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		cardScript.OnDamage(damagedCard, di);
	}
	
	/// <summary>
	/// A card with no attack can still attack only if it is a hero with a weapon of positive
	/// attack, unless that hero wears Crystals armor 164. Attachments, all items on the board and
	/// finally the card's own script can each veto.
	/// </summary>
	public bool CanAttack() {
		if (isExhausted)
			return false;
		
		if (!isCanAttack)
			return false;
		
		if (frozenCountdown > 0 || distractedCountdown > 0 || disabledCountdown > 0)
			return false;

		if (curHealth <= 0)
			return false;
		
		if (attack <= 0) {
			ShadowEraCard weapon = null;
			if (cardType == CardTypeEnum.Hero) {
				weapon = GameModel.GetWeapon(this);
				ShadowEraCard armor = GameModel.GetArmor(this);
				if (armor != null && armor.cardNumber == 164 && armor.cardSet == CardSet.Crystals) {
					weapon = null;
				}
			}
				
			if (weapon == null || weapon.attack <= 0)
				return false;
		}

		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanAttack(this))
				return false;
		}

		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (!GameModel.GetItems(i).cardScript.CanAttack(this))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			if (!GameModel.GetEnemyItem(i).cardScript.CanAttack(this))
				return false;
		}
		
		return cardScript.CanAttack(this);
	}

	/// <summary>
	/// Any hero, attachment, other ally or item script can refuse targeting. An opposing ally that
	/// is not a protector cannot be targeted while the enemy has a protector, unless the targeter
	/// ignores protectors.
	/// </summary>
	public bool CanBeTargetedBy(ShadowEraCard targeter) {
		if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeTargeted(this))
			return false;
		if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeTargeted(this))
			return false;
		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanBeTargeted(this))
				return false;
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally != this && !ally.cardScript.CanBeTargeted(this))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			if (ally != this && !ally.cardScript.CanBeTargeted(this))
				return false;
		}
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (!GameModel.GetItems(i).cardScript.CanBeTargeted(this))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			if (!GameModel.GetEnemyItem(i).cardScript.CanBeTargeted(this))
				return false;
		}

		if (ownerSide != GameModel.CurSide() && cardType == CardTypeEnum.Ally 
			&& GameModel.EnemyProtectorCount() > 0 && !IsProtector()) {
			if (targeter == null || !targeter.IgnoresProtector())
				return false;	
		}
		
		return cardScript.CanBeTargeted(this);
	}
	
	//The attack is coming from the target and is directed toward its attachments or the thing they are attached to
	public bool CanBeAttacked() {
		// Uses the same protector rule as targeting but with no way around it. When passive
		// abilities are blocked, the card's own script is not asked and the result is true.
		if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeAttacked(this))
			return false;
		if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeAttacked(this))
			return false;
		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanBeAttacked(this))
				return false;
		}
		
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (!GameModel.GetItems(i).cardScript.CanBeAttacked(this))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			if (!GameModel.GetEnemyItem(i).cardScript.CanBeAttacked(this))
				return false;
		}
		
		
		if (ownerSide != GameModel.CurSide() && cardType == CardTypeEnum.Ally 
			&& GameModel.EnemyProtectorCount() > 0 && !IsProtector()) {
			return false;	
		}
		
		if (!GameModel.CheckCanUsePassiveAbilities(this))
			return true;
		
		return cardScript.CanBeAttacked(this);
	}
	
	public bool CanBeAttackedBy(ShadowEraCard attacker) {
		// An attacker that ignores stealth overrides any refusal from CanBeAttacked, the protector
		// rule included; then each veto is asked again with the specific attacker.
		if (!CanBeAttacked() && (attacker == null || !attacker.IgnoresStealth()))
			return false;
		
		if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeAttackedBy(this, attacker))
			return false;
		if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeAttackedBy(this, attacker))
			return false;
		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanBeAttackedBy(this, attacker))
				return false;
		}
		
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (!GameModel.GetItems(i).cardScript.CanBeAttackedBy(this, attacker))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			if (!GameModel.GetEnemyItem(i).cardScript.CanBeAttackedBy(this, attacker))
				return false;
		}
		
		return cardScript.CanBeAttackedBy(this, attacker);
	}
	
	/// <summary>
	/// Any hero, attachment or item script, or the card's own, can make it immune; Damage then
	/// reduces positive damage to 0.
	/// </summary>
	public bool CanBeDamaged() {
		if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeDamaged(this))
			return false;
		if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeDamaged(this))
			return false;
		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanBeDamaged(this))
				return false;
		}
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (!GameModel.GetItems(i).cardScript.CanBeDamaged(this))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			if (!GameModel.GetEnemyItem(i).cardScript.CanBeDamaged(this))
				return false;
		}
		
		return cardScript.CanBeDamaged(this);
	}

	public void SetCanAttack(bool canAttack) {
		isCanAttack = canAttack;
	}
	public bool CanDefend() {
		// Frozen, stoned or disabled cards cannot defend. A card with no attack needs a weapon
		// with positive attack; unlike CanAttack, this applies to any card type, and armor 164 is
		// not checked.
		if (frozenCountdown > 0 || stonedCountdown > 0 || disabledCountdown > 0)
			return false;
		
		if (attack <= 0) {
			ShadowEraCard weapon = GameModel.GetWeapon(this);
			if (weapon == null || weapon.attack <= 0)
				return false;
		}
		
		if (!isCanDefend)
			return false;

		for (int i = 0; i < attachedCards.Count; i++) {
			if (!attachedCards[i].cardScript.CanDefend())
				return false;
		}
		
		return cardScript.CanDefend();
	}
	public void SetCanDefend(bool canDefend) {
		isCanDefend = canDefend;
	}

	/// <summary>
	/// Answers whether defenders may block this attacker. Non-equipment items can forbid it; the
	/// card's own script is asked only when ambush is allowed for it.
	/// </summary>
	public bool CanOpponentDefend(ShadowEraCard card) {
		if (ambushCountdown > 0 && GameModel.CheckCanUseAmbush(this)) {
			//ambush counters before all defenders exhaust the attacker
			return false;
		}
		
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			ShadowEraCard item = GameModel.GetItems(i);
			if (item.cardType != CardTypeEnum.Weapon && item.cardType != CardTypeEnum.Armor 
				&& !item.cardScript.CanOpponentDefend(this))
				return false;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard item = GameModel.GetEnemyItem(i);
			if (item.cardType != CardTypeEnum.Weapon && item.cardType != CardTypeEnum.Armor 
				&& !item.cardScript.CanOpponentDefend(this))
				return false;
		}

		if (GameModel.CheckCanUseAmbush(this)) {
			return cardScript.CanOpponentDefend(card);
		}
		
		return true;
	}

	public bool CheckCanUseAmbush(ShadowEraCard check) {
		return cardScript.CheckCanUseAmbush(check);
	}

	//Called by Network Server to have optimal AI
	public ShadowEraCard AI_PickBestTarget() {
		return cardScript.AI_PickBestTarget();
	}

	//Called by Network Server to have optimal AI
	//returns -1 to 10 (below 0 for negative effect, 0-10 for positive effect)
	public float AI_ActionScore() {
		return cardScript.AI_ActionScore();
	}
	
	//Status Effects
	public void Freeze(int countdown) {
		// Every incapacitating effect first asks the script whether this card can be
		// incapacitated; each then overwrites its countdown rather than adding to it.
		if (!CanBeIncapacitated())
			return;
		
		frozenCountdown = countdown;
		StartEffect("Ice");

		cardScript.OnFrozen();
	}
	
	public void Stone(int countdown) {
		if (!CanBeIncapacitated())
			return;
		
		stonedCountdown = countdown;
		StartEffect("Stoned");
	}
	
	public void Distract(int countdown) {
		if (!CanBeIncapacitated())
			return;
		
		distractedCountdown = countdown;
		StartEffect("Distracted");
	}
	public void Disable(int countdown) {
		if (!CanBeIncapacitated())
			return;
		
		disabledCountdown = countdown;
		// Exhaustion starts at once; OnTurnStart keeps it up while the countdown lasts.
		SetExhausted(true);
	}
	public void Web(int countdown) {
		if (!CanBeIncapacitated())
			return;
		
		// Webbing disables for the same count, so disabling steps down at turn starts while the
		// web visual ends on the webbed countdown at turn ends.
		Disable(countdown);
		webbedCountdown = countdown;
		StartEffect("Webs");
	}
	
	public void SetOnFire(ShadowEraCard source) {
		// The source is replaced even when already burning, so later ticks credit the newest
		// source; the visual starts only once.
		fireSource = source;
		if (isOnFire)
			return;
		
		isOnFire = true;
		StartEffect("Flames");
	}
	
	public void Poison(ShadowEraCard source) {
		// Same rule as burning: the latest source wins and the visual starts once.
		poisonSource = source;
		if (isPoisoned)
			return;
		
		isPoisoned = true;
		StartEffect("Poison");
	}
	
	//Defense Bonus
	public int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
		// Each attachment is asked in turn with the damage raised by the earlier ones, and the
		// card's own script gets the original damage. Example: damage 3 with attachments giving +1
		// then +2 asks the second with 4 and returns 3 plus the script's answer.
		if (!check.canGainBonus)
			return 0;
		int acc = 0;
		for (int i = 0; i < attachedCards.Count; i++) {
			acc = acc + attachedCards[i].GetAttackDamageIncrease(check, dmg + acc);
		}
		return acc + cardScript.GetAttackDamageIncrease(check, dmg);
	}
	
	public int GetAttackDamageReduction(ShadowEraCard check, int dmg) {
		int acc = 0;
		for (int i = 0; i < attachedCards.Count; i++) {
			acc = acc + attachedCards[i].GetAttackDamageReduction(check, dmg + acc);
		}
		return cardScript.GetAttackDamageReduction(check, dmg);
	}
	
	public int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
		if (!check.canGainBonus)
			return 0;
		
		int acc = 0;
		for (int i = 0; i < attachedCards.Count; i++) {
			acc = acc + attachedCards[i].GetDefendDamageIncrease(check, dmg + acc);
		}
		
		return cardScript.GetDefendDamageIncrease(check, dmg);
	}
	public int GetDefendDamageReduction(ShadowEraCard check, int dmg) {
		int acc = 0;
		for (int i = 0; i < attachedCards.Count; i++) {
			acc = acc + attachedCards[i].GetDefendDamageReduction(check, dmg + acc);
		}
		
		return cardScript.GetDefendDamageReduction(check, dmg);
	}
	
	
	public void OnSpecialCase() {
		cardScript.OnSpecialCase();
	}
	
	public void ChangeControl(ShadowEraCard card) {
		cardScript.ChangeControl(card);
	}

	//does not count bow
	public int GetAttackValueChange(ShadowEraCard card) {
		return cardScript.GetAttackValueChange(card);
	}
	
	/// <summary>
	/// Ambush, stealth and webbing alone do not count; the listed countdowns or the burning,
	/// poisoned and crippled flags do.
	/// </summary>
	public bool HasNegativeEffects() {
		if (disabledCountdown > 0 || frozenCountdown > 0 || stonedCountdown > 0 || distractedCountdown > 0)
			return true;
		if (isOnFire || isPoisoned || isCrippled)
			return true;
		return false;
	}
	
	public void RemoveNegativeEffects() {
		if (gameObject != null) {
			StopEffect("Ice");
			StopEffect("Flames");
			StopEffect("Webs");
			StopEffect("Poison");
			StopEffect("sfx/CursePriest");
			StopEffect("Stoned");
			StopEffect("Distracted");
		}
		
		// Exhaustion is cleared only if disabling caused it this turn.
		if (wasDisabled)
			SetExhausted(false);
		
		disabledCountdown = 0;
		frozenCountdown = 0;
		webbedCountdown = 0;
		stonedCountdown = 0;
		distractedCountdown = 0;
		isOnFire = false;
		isPoisoned = false;
		isCrippled = false;
	}
	
	public bool CanIncreaseMaxHealth() {
		// Any Crystals item 128 on this card's side forbids raising max health.
		for (int i = 0; i < GameModel.ItemsCount(ownerSide); i++) {
			if (GameModel.GetItems(ownerSide, i).cardNumber == 128 && GameModel.GetItems(ownerSide, i).cardSet == CardSet.Crystals)
				return false;
		}
		return true;
	}

	public bool CheckCanUseHaste(ShadowEraCard check) {
		// With passive abilities blocked, haste is not restricted.
		if (!GameModel.CheckCanUsePassiveAbilities(this))
			return true;
		return cardScript.CheckCanUseHaste(check);
	}
	
	public bool CheckCanUsePassiveAbilities(ShadowEraCard check) {
		return cardScript.CheckCanUsePassiveAbilities(check);
	}

	public bool CheckCanUseAbilities(ShadowEraCard check) {
		return cardScript.CheckCanUseAbilities(check);
	}
	
	public int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		// With passive abilities blocked, this card contributes no reduction.
		if (!GameModel.CheckCanUsePassiveAbilities(this))
			return 0;
		
		return cardScript.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
	}

	public bool CanBeIncapacitated() {
		return cardScript.CanBeIncapacitated();
	}
	
	public bool IgnoresStealth() {
		return cardScript.IgnoresStealth();
	}

	public bool IgnoresProtector() {
		return cardScript.IgnoresProtector();
	}

	public void OnUsedShadowEnergy(ShadowEraCard card) {
		cardScript.OnUsedShadowEnergy(card);
	}

	public bool CheckHasSteadfast(ShadowEraCard check) {
		return cardScript.CheckHasSteadfast(check);
	}
	
	public bool CheckCanUseStealth(ShadowEraCard check) {
		return cardScript.CheckCanUseStealth(check);
	}

	public bool CheckCanUseProtector(ShadowEraCard check) {
		return cardScript.CheckCanUseProtector(check);
	}

	public bool CheckImmuneToEnemyAttachments(ShadowEraCard check) {
		return cardScript.CheckImmuneToEnemyAttachments(check);
	}

	public bool IsCardNumber(int checkNumber, CardSet checkSet) {
		if (cardNumber == checkNumber && cardSet == checkSet)
			return true;
		return false;
	}
	
	/// <summary>
	/// True as soon as any attachment, hero, ally or item script says so, after GameModel allows
	/// defender use. The card's own script is asked only through the ally and item lists, since
	/// those loops do not skip this card.
	/// </summary>
	public bool IsDefender(ShadowEraCard attacker) {
		if (!GameModel.CheckCanUseDefender(this))
			return false;
		for (int i = 0; i < attachedCards.Count; i++) {
			if (attachedCards[i].cardScript.IsDefender(this, attacker))
				return true;
		}
		
		ShadowEraCard card = GameModel.GetHero();
		if (card != null && card.cardScript.IsDefender(this, attacker))
			return true;
		card = GameModel.GetEnemyHero();
		if (card != null && card.cardScript.IsDefender(this, attacker))
			return true;
		
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			card = GameModel.GetAlly(i);
			if (card.cardScript.IsDefender(this, attacker))
				return true;
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			card = GameModel.GetEnemyAlly(i);
			if (card.cardScript.IsDefender(this, attacker))
				return true;
		}
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			card = GameModel.GetItems(i);
			if (card.cardScript.IsDefender(this, attacker))
				return true;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			card = GameModel.GetEnemyItem(i);
			if (card.cardScript.IsDefender(this, attacker))
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Same search as IsDefender, behind the GameModel protector check.
	/// </summary>
	public bool IsProtector() {
		if (!GameModel.CheckCanUseProtector(this))
			return false;
		for (int i = 0; i < attachedCards.Count; i++) {
			if (attachedCards[i].cardScript.IsProtector(this))
				return true;
		}

		ShadowEraCard card = GameModel.GetHero();
		if (card != null && card.cardScript.IsProtector(this))
			return true;
		card = GameModel.GetEnemyHero();
		if (card != null && card.cardScript.IsProtector(this))
			return true;

		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			card = GameModel.GetAlly(i);
			if (card.cardScript.IsProtector(this))
				return true;
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			card = GameModel.GetEnemyAlly(i);
			if (card.cardScript.IsProtector(this))
				return true;
		}
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			card = GameModel.GetItems(i);
			if (card.cardScript.IsProtector(this))
				return true;
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			card = GameModel.GetEnemyItem(i);
			if (card.cardScript.IsProtector(this))
				return true;
		}
		
		return false;
	}
}
