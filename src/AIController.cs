using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The computer opponent's controller. On its side's turn it plays through the same GameController
/// and GameModel calls as the buttons of PlayerController: it sacrifices, then picks one move at a
/// time by trying every action-ready card on a copy of the model, and ends its turn when no move
/// scores better than not moving. A card it casts or uses is shown first, as ReplayController
/// does, and play goes on when the human clicks.
/// </summary>
public class AIController : GameController {

	/// <summary>
	/// Seconds that a simulated move runs, twice: long enough for delayed damage, then deaths.
	/// </summary>
	private const float SIMULATE_TIME = 10.0f;

	/// <summary>
	/// Most targets a simulated cast picks, so a card that keeps asking cannot hold the search.
	/// </summary>
	private const int MAX_PICKS = 10;

	/// <summary>
	/// Weight of a card's AI_ActionScore against the board score: the card's own judgement of a
	/// use (mostly -100 or 100) tips the choice without outweighing what the move does on the
	/// board, where one point of hero health already counts 5.
	/// </summary>
	private const float ACTION_SCORE_WEIGHT = 0.25f;

	/// <summary>
	/// Places of a card for FindPlace and CardAt.
	/// </summary>
	private const int PLACE_NONE = -1;
	private const int PLACE_HERO = 0;
	private const int PLACE_HAND = 1;
	private const int PLACE_ALLY = 2;
	private const int PLACE_ITEM = 3;

	/// <summary>
	/// The card shown to the human, cast or used once the click has ended the wait.
	/// </summary>
	private ShadowEraCard showingCard;

	public AIController() {
		game = Gameplay.Instance;
	}

	public override void Update(float deltaTime) {
		if (game == null)
			game = Gameplay.Instance;

		// A pending pause holds back the next move until it runs out.
		if (pauseDelay > 0) {
			pauseDelay -= deltaTime;
			if (pauseDelay > 0)
				return;
		}

		switch (GameModel.CurGameState()) {
		case GameModel.GameStateType.sacrifice:
			DoSacrifice();
			if (GameModel.CurGameState() == GameModel.GameStateType.sacrifice)
				GameModel.GameStateActivate(GameModel.GameStateType.action);
			break;
		case GameModel.GameStateType.action:
			// The shown card is played once the human has clicked it away.
			if (showingCard != null) {
				ShadowEraCard card = showingCard;
				showingCard = null;
				Cast(card);
				Pause(1.0f);
				return;
			}
			DoAction();
			break;
		case GameModel.GameStateType.target:
			DoTarget();
			break;
		}
	}

	/// <summary>
	/// Plays the best move, or ends the turn when there is none.
	/// </summary>
	private void DoAction() {
		int best = GetBestCard();
		if (best == -1) {
			Debug.Log("AI ends its turn");
			GameModel.GameStateActivate(GameModel.GameStateType.discard);
			return;
		}

		ShadowEraCard card = GameModel.highlightedCards[best];
		if (IsAttack(best)) {
			Debug.Log("AI attacks with card " + card.cardNumber);
			isAttacking = true;
			isAbility = false;
			StartAttack(card);
			return;
		}

		// Cast from hand or ability: shown to the human first, as ReplayController does.
		isAttacking = false;
		isAbility = !GameModel.HandContains(card);
		Debug.Log((isAbility ? "AI uses the ability of card " : "AI casts card ") + card.cardNumber);
		if (GameModel.HandContains(card) && card.gameObject != null)
			sTween.rotateBy(card.gameObject, 0.5f, 0, 0, 0, -0.5f);
		showingCard = card;
		if (game != null) {
			game.ShowCard(card);
			game.waitForInput = true;
		}
	}

	/// <summary>
	/// Picks one target for the attack, cast or ability in progress, whoever started it, and
	/// finishes it as the TARGET and DONE buttons do.
	/// </summary>
	private void DoTarget() {
		ShadowEraCard attacker = GameModel.attacker;
		if (attacker == null)
			return;
		// Nothing is left to pick, as after an attack whose return to action was held back.
		if (GameModel.targetsNeeded <= 0) {
			GameModel.GameStateActivate(GameModel.GameStateType.action);
			return;
		}

		if (isAttacking) {
			ShadowEraCard target = GetBestAttackTarget(attacker);
			if (target == null) {
				CancelTargeting();
				return;
			}
			Debug.Log("AI attacks card " + target.cardNumber);
			GameModel.target = target;
			attacker.SetTarget(target);
			GameModel.targetsNeeded--;
			GameModel.targetsPicked++;
			isAttacking = false;
			GameModel.Attack(attacker, target);
			return;
		}

		if (!PickTarget()) {
			if (GameModel.targetsPicked > 0)
				FinishCast();
			else
				CancelTargeting();
			return;
		}
		Debug.Log("AI targets card " + GameModel.target.cardNumber);
		if (GameModel.targetsNeeded <= 0) {
			FinishCast();
		}
		else {
			GameModel.GameStateActivate(GameModel.GameStateType.target);
			if (GameModel.isAbility)
				GameModel.highlightedCards = attacker.GetAbilityTargets();
			else
				GameModel.highlightedCards = attacker.GetTargets();
			if (game != null)
				game.HighlightCards();
		}
	}

	/// <summary>
	/// Sets the card's own best target, or the first highlighted one when its pick is not among
	/// them. False when nothing can be targeted.
	/// </summary>
	private bool PickTarget() {
		ShadowEraCard attacker = GameModel.attacker;
		if (GameModel.highlightedCards.Count == 0)
			return false;
		ShadowEraCard target = attacker.AI_PickBestTarget();
		if (target == null || !GameModel.highlightedCards.Contains(target))
			target = GameModel.highlightedCards[0];

		GameModel.target = target;
		attacker.SetTarget(target);
		GameModel.targetsNeeded--;
		GameModel.targetsPicked++;
		return true;
	}

	/// <summary>
	/// Resolves the cast or ability with the targets picked so far.
	/// </summary>
	private void FinishCast() {
		if (GameModel.isAbility)
			GameModel.attacker.OnUseAbility();
		else
			GameModel.attacker.OnCast();
		if (GameModel.usedShadowEnergy)
			GameModel.OnUsedShadowEnergy(GameModel.attacker);
		GameModel.GameStateActivate(GameModel.GameStateType.action);
	}

	/// <summary>
	/// Backs out of targeting as PlayerController does: a cast ally is played with no target,
	/// anything else is refunded.
	/// </summary>
	public override void CancelTargeting() {
		ShadowEraCard attacker = GameModel.attacker;
		attacker.ClearTargets();
		if (attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(attacker)) {
			attacker.OnCast();
			GameModel.GameStateActivate(GameModel.GameStateType.action);
			return;
		}

		int cost = 0;
		bool usedHeroEnergy = false;
		if (!isAttacking) {
			if (GameModel.AlliesContains(attacker) || GameModel.GetHero() == attacker || GameModel.ItemsContains(attacker)) {
				cost = attacker.AbilityCost();
				if (attacker.cardType == CardTypeEnum.Hero || attacker.cardType == CardTypeEnum.Weapon || attacker.cardType == CardTypeEnum.Armor || attacker.usesShadowEnergy)
					usedHeroEnergy = true;
			}
			else {
				cost = GameModel.GetSummoningCost(attacker);
				GameModel.AddHand(attacker);
			}
		}

		if (usedHeroEnergy) {
			GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + cost);
		}
		else {
			for (int i = 0; i < cost && i < GameModel.ResourcesCount(); i++)
				GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
		}
		isAttacking = false;
		GameModel.isAttacking = false;
		GameModel.GameStateActivate(GameModel.GameStateType.action);
	}

	/// <summary>
	/// True when the highlighted card at index is there to attack: the first entry of an ally or
	/// hero that can attack, as GetActionReadyCards lists attacks before abilities.
	/// </summary>
	private bool IsAttack(int index) {
		ShadowEraCard card = GameModel.highlightedCards[index];
		if (GameModel.HandContains(card) || GameModel.highlightedCards.IndexOf(card) != index)
			return false;
		if (!GameModel.AlliesContains(card) && GameModel.GetHero() != card)
			return false;
		return card.CanAttack() && GameModel.GetAttackTargets(card, false).Count > 0;
	}

	/// <summary>
	/// The index in GameModel.highlightedCards of the best move for the current side, or -1 when
	/// no move scores better than not moving. Each move is played out on a copy of the model.
	/// </summary>
	public int GetBestCard() {
		// Copied cards still reach the live game, so what a simulated move does to it is undone.
		bool blockedInput = false;
		float blockedInputCountdown = 0;
		if (game != null) {
			blockedInput = game.blockedInput;
			blockedInputCountdown = game.blockedInputCountdown;
		}
		bool usedShadowEnergy = GameModel.usedShadowEnergy;

		GameModel.GetActionReadyCards();
		List<ShadowEraCard> moves = new List<ShadowEraCard>(GameModel.highlightedCards);
		int best = -1;
		float bestScore = ScoreMove(null, false);
		for (int i = 0; i < moves.Count; i++) {
			float score = ScoreMove(moves[i], IsAttack(i));
			if (score > bestScore) {
				best = i;
				bestScore = score;
			}
		}

		if (game != null) {
			game.blockedInput = blockedInput;
			game.blockedInputCountdown = blockedInputCountdown;
		}
		GameModel.usedShadowEnergy = usedShadowEnergy;
		return best;
	}

	/// <summary>
	/// The score of the board after a move with card (null: no move) on a copy of the model, plus
	/// the card's own weighted AI_ActionScore for casts and abilities. A move that cannot be
	/// completed, or fails, scores float.MinValue.
	/// </summary>
	private float ScoreMove(ShadowEraCard liveCard, bool attack) {
		// The card is found in the copy at the same place, since the copy's highlighted cards can
		// differ where a card script keeps state that the copy does not carry.
		int place = PLACE_NONE;
		int side = 0;
		int index = 0;
		if (liveCard != null)
			place = FindPlace(liveCard, out side, out index);

		float score = 0;
		GameModel.CreateCopy();
		try {
			if (liveCard != null) {
				ShadowEraCard card = CardAt(place, side, index);
				if (card == null)
					return float.MinValue;
				if (attack) {
					ShadowEraCard target = GetBestAttackTarget(card);
					if (target == null)
						return float.MinValue;
					GameModel.target = target;
					card.SetTarget(target);
					GameModel.Attack(card, target);
				}
				else {
					score += card.AI_ActionScore() * ACTION_SCORE_WEIGHT;
					GameModel.Cast(card);
					for (int picks = 0; picks < MAX_PICKS && GameModel.CurGameState() == GameModel.GameStateType.target; picks++) {
						if (!PickTarget()) {
							if (GameModel.targetsPicked == 0)
								return float.MinValue;
							FinishCast();
						}
						else if (GameModel.targetsNeeded <= 0) {
							FinishCast();
						}
						else if (GameModel.isAbility) {
							GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
						}
						else {
							GameModel.highlightedCards = GameModel.attacker.GetTargets();
						}
					}
				}
			}
			GameModel.Simulate(SIMULATE_TIME);
			GameModel.Simulate(SIMULATE_TIME);
			score += GameModel.GetRelativeScore();
		}
		catch (System.Exception e) {
			// A card that fails on the copy is left out rather than stopping the AI for good.
			Debug.LogError("AI could not try card " + liveCard.cardNumber + ": " + e);
			return float.MinValue;
		}
		finally {
			GameModel.CleanupTesting();
		}
		return score;
	}

	/// <summary>
	/// Where a card is: PLACE_HERO, PLACE_HAND (the current side's), PLACE_ALLY or PLACE_ITEM,
	/// with its owner side and index there; PLACE_NONE elsewhere.
	/// </summary>
	private int FindPlace(ShadowEraCard card, out int side, out int index) {
		side = card.ownerSide;
		index = 0;
		if (GameModel.GetHero(card) == card)
			return PLACE_HERO;
		for (index = 0; index < GameModel.HandCount(); index++) {
			if (GameModel.GetHand(index) == card)
				return PLACE_HAND;
		}
		for (index = 0; index < GameModel.AlliesCount(side); index++) {
			if (GameModel.GetAlly(side, index) == card)
				return PLACE_ALLY;
		}
		for (index = 0; index < GameModel.ItemsCount(side); index++) {
			if (GameModel.GetItems(side, index) == card)
				return PLACE_ITEM;
		}
		return PLACE_NONE;
	}

	/// <summary>
	/// The card at a place found by FindPlace, in the current model; null if there is none.
	/// </summary>
	private ShadowEraCard CardAt(int place, int side, int index) {
		if (place == PLACE_HERO)
			return (side == 0) ? GameModel.GetFirstHero() : GameModel.GetSecondHero();
		if (place == PLACE_HAND && index < GameModel.HandCount())
			return GameModel.GetHand(index);
		if (place == PLACE_ALLY && index < GameModel.AlliesCount(side))
			return GameModel.GetAlly(side, index);
		if (place == PLACE_ITEM && index < GameModel.ItemsCount(side))
			return GameModel.GetItems(side, index);
		return null;
	}

	/// <summary>
	/// The target for an attack: the most valuable enemy ally that the attack kills, else the
	/// enemy hero, else the first target. Null when there is none.
	/// </summary>
	public ShadowEraCard GetBestAttackTarget(ShadowEraCard attacker) {
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(attacker, false);
		int damage = attacker.attack;
		if (attacker.cardType == CardTypeEnum.Hero) {
			ShadowEraCard weapon = GameModel.GetWeapon(attacker);
			damage = (weapon != null) ? weapon.attack : 0;
		}

		ShadowEraCard best = null;
		int bestValue = -1;
		for (int i = 0; i < targets.Count; i++) {
			ShadowEraCard target = targets[i];
			if (target.cardType == CardTypeEnum.Ally && target.curHealth <= damage && target.castCost + target.attack > bestValue) {
				best = target;
				bestValue = target.castCost + target.attack;
			}
		}
		if (best != null)
			return best;
		if (targets.Contains(GameModel.GetEnemyHero()))
			return GameModel.GetEnemyHero();
		if (targets.Count > 0)
			return targets[0];
		return null;
	}

	/// <summary>
	/// Turns one hand card into a resource while some hand card costs more than the resources,
	/// and keeps the cards once every one of them can be paid for. The card given up is the
	/// dearest one that stays out of reach even with the new resource, else the cheapest.
	/// </summary>
	public void DoSacrifice() {
		int resources = GameModel.ResourcesCount();
		ShadowEraCard dearest = null;
		ShadowEraCard cheapest = null;
		bool enough = true;
		for (int i = 0; i < GameModel.HandCount(); i++) {
			ShadowEraCard card = GameModel.GetHand(i);
			int cost = GameModel.GetSummoningCost(card);
			if (cost > resources)
				enough = false;
			if (cost > resources + 1 && (dearest == null || cost > GameModel.GetSummoningCost(dearest)))
				dearest = card;
			if (cheapest == null || cost < GameModel.GetSummoningCost(cheapest))
				cheapest = card;
		}
		if (enough)
			return;

		ShadowEraCard sacrifice = (dearest != null) ? dearest : cheapest;
		Debug.Log("AI sacrifices card " + sacrifice.cardNumber);
		if (sacrifice.gameObject != null)
			sTween.rotateBy(sacrifice.gameObject, 0, 0, 0, 0, -0.5f);
		SacrificeCard(sacrifice);
	}
}
