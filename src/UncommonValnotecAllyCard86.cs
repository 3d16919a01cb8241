using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 86: an uncommon Valnotec ally with cost 5, attack 4 and health 5. Its ability destroys a
/// target enemy ally or enemy item, and destroys this ally too.
/// </summary>
public class UncommonValnotecAllyCard86 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubType.Valnotec;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 5;
      }

	/// <summary>
	/// The ally itself is the price, so the ability costs no mana.
	/// </summary>
	public override int AbilityCost() {
		return 0;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> list = GetTargets_EnemyAllies();
		list.AddRange(GetTargets_AllEnemyItemsOrSupportAbilities());
		return list;
	}

	public override void OnUseAbility() {
		targets[0].Damage(99, 0, parent);
		parent.Damage(99, 0, parent);
	}
}
