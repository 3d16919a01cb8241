using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An ability card flagged as an item, so it stays in play and its ability can be used again. The
/// ability, for 2, shuffles a target ally card from your graveyard back into your deck and heals
/// your hero by 1.
/// </summary>
public class CommonElementalItemCard92 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 2;
      }

	public override void OnCast() {
		GameModel.AddItem(parent);
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i++) {
			ShadowEraCard card = GameModel.GetGraveyard(parent.ownerSide, i);
			if (card.cardType == CardTypeEnum.Ally && card.CanBeTargetedBy(parent))
				list.Add(card);
		}
		return list;
	}

	public override int AbilityCost() {
		return 2;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets();
	}

	/// <summary>
	/// ShuffleDeck works on the current side, so the side is switched to the owner and restored.
	/// </summary>
	public override void OnUseAbility() {
		GameModel.RemoveGraveyard(targets[0]);
		GameModel.AddDeck(targets[0]);
		if (GameModel.GetHero(parent) != null)
			GameModel.GetHero(parent).Heal(1);
		int oldSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		GameModel.ShuffleDeck();
		GameModel.SetCurSide(oldSide);
	}
}
