/*
 * Hero card whose 3-cost ability deals 2 damage to each of up to two chosen enemies. The shared
 * targets list is cleared when targeting starts, after the ability resolves and at turn start, so
 * no selection carries into a later use.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwinStrikeHero : SpecificCard {
	public TwinStrikeHero() {
	}
	
	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 28;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	// "T Virus: [Shadow/Cost 3] 28 Main Loyalty Cardback (As Hero) Target 2 different enemies and inflict 2 damage to each of them."
	public override void OnUseAbility() {
		BlockInput(1f);
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		// Damages each picked target, whatever their count.
		for(int i = 0; i < targets.Count; ++i) {
			targets[i].Damage(2, 0.1f, parent, false, true);
		}
		targets.Clear();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToEnemy();
	}

	public override int NumberOfAbilityTargets() {
		return 2;
	}
	
	// "...Target 2 different enemies..."
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_DifferentEnemies();
	}
	
	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}

	public override ShadowEraCard AI_PickBestTarget () {
		return BestTargetForDamage(GetAbilityTargets(), 2);
	}

	public override float AI_ActionScore() {
		if (GetAbilityTargets().Count == 0) {
			return -100f;
		}
		return 100f;
	}

    /// <summary>
    /// Drops any selection left over from an earlier turn.
    /// </summary>
    public override void OnTurnStart() {
        targets.Clear();
    }
	
}
