/*
 * Defines a shadow ally whose attack rises by one for each point of health it has lost. Every hit
 * it takes asks the parent to recompute its attack.
 */
using UnityEngine;

public class DamagedAttackBoostCard : SpecificCard {
	public DamagedAttackBoostCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) return;
		
		parent.UpdateAttack();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent) return 0;
		
		// A card healed above its maximum gets no bonus instead of a negative one; at 1 of 4
		// health the bonus is 3.
		if (parent.curHealth > parent.maxHealth) return 0;
		
		return (parent.maxHealth - parent.curHealth);
	}
}
