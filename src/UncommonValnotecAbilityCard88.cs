using UnityEngine;

/// <summary>
/// Card 88: an uncommon Valnotec ability costing 4. It stays in play and sets the cast cost of the
/// most expensive card in your hand to zero; at the start of your fourth turn after the cast the
/// card gets its own cost back and this card goes to the graveyard.
/// </summary>
public class UncommonValnotecAbilityCard88 : SpecificCard
{
	private ShadowEraCard freeCard = null;
	private int savedCost = 0;
	private int turns = 0;

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }

	public override void OnCast() {
		turns = 0;
		freeCard = null;
		int oldSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for (int i = 0; i < GameModel.HandCount(); i++) {
			ShadowEraCard card = GameModel.GetHand(i);
			if (card != parent && (freeCard == null || card.castCost > freeCard.castCost))
				freeCard = card;
		}
		GameModel.SetCurSide(oldSide);
		if (freeCard != null) {
			savedCost = freeCard.castCost;
			freeCard.castCost = 0;
		}
		GameModel.AddItem(parent);
	}

	/// <summary>
	/// The cost is given back only while the card is still in hand; a card that was played goes
	/// through SetCard on its way to the graveyard, which restores the printed cost anyway.
	/// </summary>
	public override void OnTurnStart() {
		turns++;
		if (turns <= 3)
			return;
		if (freeCard != null && GameModel.HandContains(freeCard))
			freeCard.castCost = savedCost;
		parent.DestroyCard();
	}
}
