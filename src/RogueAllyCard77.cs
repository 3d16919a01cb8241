using UnityEngine;

/// <summary>
/// Card 77: an uncommon Rogue ally with cost 4, attack 3 and health 4. Whenever an enemy card
/// targets it, that card's owner discards a card.
/// </summary>
public class RogueAllyCard77 : SpecificCard
{
    public RogueAllyCard77 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

	/// <summary>
	/// The discarded card is picked from the match id, or qid offline, as DiscardWeaponHero does,
	/// so every client discards the same card.
	/// </summary>
	public override void OnTargeted (ShadowEraCard targeter, ShadowEraCard target) {
		if (target != parent || targeter.ownerSide == parent.ownerSide)
			return;
		int oldSide = GameModel.CurSide();
		GameModel.SetCurSide(targeter.ownerSide);
		if (GameModel.HandCount() > 0) {
			int id = GameManager.mid;
			if (id == 0)
				id = GameManager.qid;
			ShadowEraCard card = GameModel.GetHand(id % GameModel.HandCount());
			GameModel.RemoveHand(card);
			GameModel.AddGraveyard(card);
		}
		GameModel.SetCurSide(oldSide);
	}
}
