/*
 * Defines a shadow Valnotec ally that takes no combat damage from allies. The full amount is
 * returned as the reduction, while non-combat damage and damage from heroes pass through.
 */
using UnityEngine;

public class ValnotecDamageReductionCard : SpecificCard {
	public ValnotecDamageReductionCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		
		parent.usableBy = UsableBy.Shadow;

		parent.cardType = CardTypeEnum.Ally;		
		parent.attackType = AttackTypeEnum.Claw;
		parent.cardSubType = CardSubType.Valnotec;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 2;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent) return 0;
		
		if (!isCombatDamage) return 0;
		
		// A null attacker is treated as a non-ally, so combat damage with no source is not
		// reduced.
		if (attacker == null || attacker.cardType != CardTypeEnum.Ally) return 0;
		
		return damage;
	}
}
