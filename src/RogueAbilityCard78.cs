using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 78: an uncommon Rogue ability that costs 4. It targets an item card in your graveyard and
/// casts it again for free; only items that need no target of their own qualify.
/// </summary>
public class RogueAbilityCard78 : SpecificCard
{
    public RogueAbilityCard78 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

	public override int NumberOfTargets () {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets () {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i++) {
			ShadowEraCard card = GameModel.GetGraveyard(parent.ownerSide, i);
			if (card.isItemCard && card.NumberOfTargets() == 0 && card.CanBeTargetedBy(parent))
				list.Add(card);
		}
		return list;
	}

	public override void StartTargeting () {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	public override void OnCast () {
		ShadowEraCard item = targets[0];
		GameModel.RemoveGraveyard(item);
		item.OnCast();
		MoveCastCardToGraveyard();
	}
}
