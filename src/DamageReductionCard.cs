/*
 * Defines a shadow ally that cancels combat damage of 2 or less aimed at itself.
 */
using UnityEngine;

public class DamageReductionCard : SpecificCard {
	public DamageReductionCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent) return 0;
		
		// Returning damage as the reduction cancels the hit entirely, so a 2-damage hit becomes 0
		// while a 3-damage hit passes through in full.
		if (damage > 2) return 0;
		
		if (!isCombatDamage) return 0;
		
		return damage;
	}
}
