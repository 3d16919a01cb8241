using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability giving the active weapon +2 attack until next turn start and +2 durability that
/// stays.
/// </summary>
public class WeaponEnhanceHero : SpecificCard {
	/// <summary>
	/// The weapon buffed this turn; null when no buff is active.
	/// </summary>
	ShadowEraCard abilityTarget;
	
	public WeaponEnhanceHero() {
	}
	
	public override void Init () {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 28;
		abilityTarget = null; // Initialize
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	// "Enhance Weapon: [Shadow/Cost 3] 28 Main Loyalty Cardback (As Hero) Target your active weapon and gain +2/+2 until end of turn. Limit: 1 per turn."
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	// "Target your active weapon"
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		if (GameModel.GetWeapon(parent) != null) {
			validTargets.Add(GameModel.GetWeapon(parent));
		}
		return validTargets;
	}

	public override void StartTargeting() {
		MoveCardOutOfTheWay();
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}
	
	// On a newly summoned weapon, update it
	public override void OnSummoned(ShadowEraCard card) {
		// A new own weapon recomputes attack so any active modifier from this hero applies.
		if (card.cardType == CardTypeEnum.Weapon && card.ownerSide == parent.ownerSide) {
			card.UpdateAttack();
		}
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		// "Target your active weapon and gain +2/+2 until end of turn."
		if (abilityTarget == card && card.cardType == CardTypeEnum.Weapon) {
			return 2;
		}
		return 0;
	}
	
	public override void OnUseAbility() {
		// Set the target before UpdateAttack so the recalculation sees the +2.
		abilityTarget = targets[0];
		DoEffect("sfx/PriestBuff", targets[0], 3f);

		targets[0].UpdateAttack();
		// Durability is raised directly and is not undone at turn start.
		targets[0].durability += 2;
		targets[0].UpdateDurability();
	}

	// "+2/+2 until end of turn"
	public override void OnTurnStart() {
		if (abilityTarget != null) {
			// Clear before updating so the weapon recomputes without the +2.
			abilityTarget = null;
			ShadowEraCard weapon = GameModel.GetWeapon(parent);
			if (weapon != null) {
				weapon.UpdateAttack();
			}
		}
	}

	// "If your weapon is removed or destroyed, this card's ability is cancelled."
	public override void OnTurnEnd() {
		// Drops the buff if the stored weapon is no longer the equipped one.
		if (abilityTarget != null && GameModel.GetWeapon(parent) != abilityTarget) {
			abilityTarget = null;
		}
	}

	public override float AI_ActionScore() {
		if (GameModel.GetWeapon(parent) == null) {
			return -100f;
		}
		return 100f;
	}

}
