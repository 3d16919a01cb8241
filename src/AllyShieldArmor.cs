/*
 * An armor card whose two-energy ability picks one friendly ally and cancels all damage to it.
 * OnUseAbility stores the first target in usedOn, GetDamageReduction returns the whole damage for
 * that card only, and OnTurnStart clears usedOn. The shield therefore lasts until the next turn
 * start reported to this script.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllyShieldArmor : SpecificCard
{
	private ShadowEraCard usedOn;

	public AllyShieldArmor() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Armor;
		this.parent.castCost = 5;
		this.parent.defense = 3;
		this.parent.durability = 3;
		this.parent.usesShadowEnergy = true;
	}
	public override int AbilityCost()
	{
		return 2;
	}
	
	public override bool CanUseAbility()
	{
		return this.GetAbilityTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return this.GetTargets_FriendlyAllies();
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override void OnUseAbility()
	{
		this.usedOn = this.targets[0];
    }
	public override void StartTargeting()
	{
		this.MoveCameraToPlayer();
    }
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (check != this.usedOn)
		{
			return 0;
		}
		// Reducing by the full amount leaves nothing: 3 damage minus 3 is 0.
		return damage;
	}
	public override void OnTurnStart()
	{
		this.usedOn = null;
	}
}
