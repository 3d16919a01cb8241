/*
 * A Priest weapon that offers a free strike of 2 magic damage to one enemy ally after its owner's
 * hero leaves combat as the attacker. OnExitCombat sets usingAbility and casts the weapon to begin
 * targeting. CanUseAbility allows use only while that flag is set, and OnUseAbility clears it
 * before dealing the damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExitCombatStrikeWeapon : SpecificCard
{

	/// <summary>
	/// This flag is set only after the hero's combat, and only when an enemy ally exists; while it
	/// is false the ability cannot be used.
	/// </summary>
	bool usingAbility = false;
	public ExitCombatStrikeWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 6;
		this.parent.attack = 2;
		this.parent.durability = 4;
	}
	public override bool CanUseAbility()
	{
		if (!this.usingAbility)
		{
			return false;
		}
		return true;
	}
	public override int AbilityCost()
	{
		return 0;
	}
	public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target)
	{
		if (attacker == GameModel.GetHero(this.parent))
		{
			if (this.GetAbilityTargets().Count > 0)
			{
				this.usingAbility = true;
				// When not simulating and the owner's controller exists, the cast goes through
				// that controller; otherwise the model casts directly.
				if (!GameModel.isSimulating && Gameplay.Instance != null && Gameplay.Instance.controllers != null && Gameplay.Instance.controllers[this.parent.ownerSide] != null)
				{
					Gameplay.Instance.controllers[this.parent.ownerSide].Cast(this.parent);
				}
				else
				{
					GameModel.Cast(this.parent);
				}
			}
		}
	}
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override void StartTargeting()
	{
		this.targets.Clear();
		this.MoveCameraToEnemy();
	}
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return this.GetTargets_EnemyAllies();
	}
	public override void OnUseAbility()
	{
		this.usingAbility = false;
		this.targets[0].Damage(2, 0f, GameModel.GetHero(this.parent), false, false, AttackTypeEnum.Magic);
	}
}
