using System.Collections.Generic;

/// <summary>
/// Card 63: a common Priest ally, cost 4, 2 attack, 4 health. While it is in play, the cards in its
/// owner's hand that cost 5 or more cost 1 less: the cost is lowered on those cards when it is
/// summoned and at the start of each of its owner's turns, and raised again on those still in
/// hand when it leaves play. While it carries an attachment it takes 1 less damage and has
/// Steadfast.
/// </summary>
public class PriestAllyCard63 : SpecificCard {

	private List<ShadowEraCard> reduced = new List<ShadowEraCard>();

	public PriestAllyCard63() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	/// <summary>
	/// The owner's side is made current while its hand is read.
	/// </summary>
	private void ReduceHand() {
		int lastSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for (int i = 0; i < GameModel.HandCount(); i++) {
			ShadowEraCard card = GameModel.GetHand(i);
			if (card.castCost >= 5 && !reduced.Contains(card)) {
				card.castCost--;
				reduced.Add(card);
			}
		}
		GameModel.SetCurSide(lastSide);
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		if (card == parent) {
			ReduceHand();
		}
	}
	
	public override void OnTurnStart() {
		ReduceHand();
	}
	
	/// <summary>
	/// A card already played keeps its lowered cost until it is reset in turn.
	/// </summary>
	public override void OnKilled() {
		for (int i = 0; i < reduced.Count; i++) {
			if (GameModel.HandContains(reduced[i])) {
				reduced[i].castCost++;
			}
		}
		reduced.Clear();
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent || parent.attachedCards.Count == 0) {
			return 0;
		}
		return 1;
	}
	
	public override bool CheckHasSteadfast(ShadowEraCard check) {
		return check == parent && parent.attachedCards.Count > 0;
	}
}
