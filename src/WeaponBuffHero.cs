using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability that permanently adds 2 attack to the active weapon and disables its bonuses.
/// </summary>
public class WeaponBuffHero : SpecificCard {
	public WeaponBuffHero() {
	}

	public override void Init ()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}

	public override int AbilityCost()
	{
		return 3;
	}

	// "Holy Channel: [Shadow/Cost 3] 30 Main Loyalty Cardback (As Hero) Target your active weapon.
	// This weapon deals 2 extra damage to enemies, but cannot take advantage
	// of the Holy Rage, Spirit Rage, Blood Rage and Hunting bonuses of Main Loyalty."
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		ShadowEraCard weapon = GameModel.GetWeapon(parent);
		// "Target your active weapon."
		// "...cannot take advantage of the Holy Rage, Spirit Rage, Blood Rage and Hunting bonuses of Main Loyalty."
		if (weapon != null && weapon.canGainBonus) {
			validTargets.Add(weapon);
		}
		return validTargets;
	}

	// "This weapon deals 2 extra damage to enemies, but cannot take advantage
	// of the Holy Rage, Spirit Rage, Blood Rage and Hunting bonuses of Main Loyalty."
	public override void OnUseAbility ()
	{
		DoEffect("sfx/PriestBuff", targets[0], 3f);
		
		// baseAttack is changed rather than a turn modifier, so the +2 lasts for the weapon's
		// life.
		targets[0].baseAttack += 2;
		targets[0].canGainBonus = false;
		// Recomputes attack after both fields change so the new base and bonus rule apply.
		targets[0].UpdateAttack();
	}
}
