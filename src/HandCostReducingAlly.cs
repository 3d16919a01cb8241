using System.Collections.Generic;

/// <summary>
/// An ally that makes some cards in its owner's hand cost 1 less while it is in play (cards 60 and
/// 63): the cost is lowered on those cards when it is summoned and at the start of each of its
/// owner's turns, and raised again on those still in hand when it leaves play.
/// </summary>
public abstract class HandCostReducingAlly : SpecificCard {
	
	private List<ShadowEraCard> reduced = new List<ShadowEraCard>();
	
	/// <summary>
	/// Whether a card in hand gets the lower cost.
	/// </summary>
	protected abstract bool IsReduced(ShadowEraCard card);
	
	/// <summary>
	/// The owner's side is made current while its hand is read.
	/// </summary>
	private void ReduceHand() {
		int lastSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for (int i = 0; i < GameModel.HandCount(); i++) {
			ShadowEraCard card = GameModel.GetHand(i);
			if (IsReduced(card) && !reduced.Contains(card)) {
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
}
