using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 80: a rare Rogue ally with cost 2, attack 1 and health 1. It enters play with stealth. Its
/// ability takes control of a target enemy item and then destroys this ally.
/// </summary>
public class RareRogueAllyCard80 : SpecificCard
{
    public RareRogueAllyCard80 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 1;
    }

	public override void OnSummoned (ShadowEraCard card) {
		if (card == parent && parent.stealthCountdown == 0)
			parent.stealthCountdown = 1;
	}

	public override List<ShadowEraCard> GetTargets () {
		return GetTargets_AllEnemyItemsOnly();
	}

	public override int NumberOfAbilityTargets () {
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets () {
		return GetTargets();
	}

	public override int AbilityCost () {
		return 2;
	}

	public override bool CanUseAbility () {
		return GetAbilityTargets().Count > 0;
	}

	/// <summary>
	/// The item moves to this ally's side; every ally of that side recomputes its attack, since
	/// the item may give a bonus.
	/// </summary>
	public override void OnUseAbility () {
		ShadowEraCard item = targets[0];
		GameModel.RemoveItem(item);
		item.ownerSide = parent.ownerSide;
		GameModel.AddItem(item);
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
		}
		parent.DestroyCard();
	}
}
