using UnityEngine;

/// <summary>
/// Hero ability giving the weapon +1 attack for the turn and making its hits destroy non-hero
/// enemies.
/// </summary>
public class ReactiveWeaponHero : SpecificCard {
	bool isUsedAbility;

	public ReactiveWeaponHero() {
	}

	public override void Init()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}
	
	public override int AbilityCost() {
		return 4;
	}

	// "Crystalline Wrath: [Shadow/Cost 4] 30 Main Loyalty Cardback (As Hero) Your weapon gains +1/+1 for the remainder of the turn,
	// and if Innocence is your weapon and it damages a non-hero enemy unit from now until the end of the turn,
	// it destroys it and ignores armor from this point until the end of the turn."
	public override bool CanUseAbility() {
		return true;
	}

	// "...Innocence is your weapon and it damages a non-hero enemy unit from now until the end of the turn,
	// it destroys it and ignores armor from this point until the end of the turn."
	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		if (isUsedAbility) {
			// The energy flag is forced on during the kill and restored afterwards so other state
			// is unchanged.
			bool wasUsedShadowEnergy = GameModel.usedShadowEnergy;
			GameModel.usedShadowEnergy = true;
			if (attacker == parent) {
				
				// DEGU CYBORG FIX: Make sure all attack damages abort the combat if the target is destroyed (see BarbedArmour00 for explanation)
				if (target.curHealth > 0 && target.cardType != CardTypeEnum.Hero &&
					target.GetDamageReduction(target, 99, parent, false, AttackTypeEnum.Sword) != 99) {
					// Combat is aborted before destroying the target so no further combat damage
					// runs.
					GameModel.abortCombat = true;
					target.Damage(99, 2f, parent); // ORIGINAL SHADOW ERA: Instantly destroyed
				}
			}
			
			GameModel.usedShadowEnergy = wasUsedShadowEnergy;
		}
	}

	public override int NumberOfAbilityTargets() {
		// Needs no target; it acts on the owner's weapon.
		return 0;
	}

	public override void OnSummoned(ShadowEraCard card) {
		if (isUsedAbility && card.cardType == CardTypeEnum.Weapon) {
			card.UpdateAttack();
		}
	}

	// "... Your weapon gains +1/+1 for the remainder of the turn..."
	// +1/+1, not +2/+2
	public override void OnUseAbility ()
	{
		isUsedAbility = true;
		if (GameModel.GetWeapon(parent) != null) {
			GameModel.GetWeapon(parent).UpdateAttack();
			DoEffect("sfx/PriestBuff", GameModel.GetWeapon(parent), 3f);
		}
	}
	
	public override void OnTurnEnd() {
		if (isUsedAbility) {
			// Flag is cleared before recomputing so the weapon drops the +1.
			isUsedAbility = false;
			if (GameModel.GetWeapon(parent) != null) {
				GameModel.GetWeapon(parent).UpdateAttack();
			}
		}
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (isUsedAbility && card == GameModel.GetWeapon(parent)) {
			return 1;
		}
		return 0;
	}

	public override float AI_ActionScore() {
		if (GameModel.GetWeapon(parent) != null) {
			return 100f;
		}
		return -100f;
	}


}
