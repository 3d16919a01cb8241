using System.Collections.Generic;

/// <summary>
/// Card 60: a rare Hunter ally, cost 1, 1 attack, 2 health. While it is in play, the trap cards in
/// its owner's hand cost 1 less. The cost is lowered on each trap in hand when it is summoned and
/// at the start of each of its owner's turns, and raised again on those still in hand when it
/// leaves play.
/// </summary>
public class RareHunterAllyCard60 : SpecificCard {
	
	private List<ShadowEraCard> reduced = new List<ShadowEraCard>();
	
	public RareHunterAllyCard60() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 2;
	}
	
	/// <summary>
	/// The owner's side is made current while its hand is read.
	/// </summary>
	private void ReduceHand() {
		int lastSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for (int i = 0; i < GameModel.HandCount(); i++) {
			ShadowEraCard card = GameModel.GetHand(i);
			if (card.cardType == CardTypeEnum.Trap && card.castCost > 0 && !reduced.Contains(card)) {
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
	/// A trap already played keeps its lowered cost until it is reset in turn.
	/// </summary>
	public override void OnKilled() {
		for (int i = 0; i < reduced.Count; i++) {
			if (GameModel.HandContains(reduced[i])) {
				reduced[i].castCost++;
			}
		}
		reduced.Clear();
	}
	
}
