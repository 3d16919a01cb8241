using UnityEngine;

/// <summary>
/// Card 76: an uncommon Rogue ability that costs 4. It stays in play until your next turn: when
/// your turn ends your opponent discards a card, and when your next turn starts you draw a card
/// and it goes to the graveyard.
/// </summary>
public class RogueAbilityCard76 : SpecificCard
{
    public RogueAbilityCard76 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

	public override void OnCast () {
		GameModel.AddItem(parent);
	}

	/// <summary>
	/// The discarded card is picked from the match id, or qid offline, as DiscardWeaponHero does,
	/// so every client discards the same card.
	/// </summary>
	public override void OnTurnEnd () {
		int oldSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		if (GameModel.EnemyHandCount() > 0) {
			int id = GameManager.mid;
			if (id == 0)
				id = GameManager.qid;
			ShadowEraCard card = GameModel.GetEnemyHand(id % GameModel.EnemyHandCount());
			GameModel.RemoveHand(card);
			GameModel.AddGraveyard(card);
		}
		GameModel.SetCurSide(oldSide);
	}

	public override void OnTurnStart () {
		GameModel.Draw(parent.ownerSide);
		parent.DestroyCard();
	}
}
