/*
 * Defines a shadow ally that wears down the opposing weapon in combat. When it takes positive
 * combat damage as either attacker or target, the other fighter's weapon loses durability, or is
 * destroyed with 99 damage if this ally has died.
 */
using UnityEngine;

public class WeaponDurabilityCard : SpecificCard {
	public WeaponDurabilityCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) return;
		if (di.damage <= 0) return;
		
		if (!di.isCombatDamage) return;
		
		// GameModel.attacker and GameModel.target identify the two fighters, and the weapon taken
		// is always the one held by the fighter that is not this card.
		if (GameModel.attacker == parent && GameModel.GetWeapon(GameModel.target) != null) {
			if (parent.curHealth <= 0) GameModel.GetWeapon(GameModel.target).Damage(99);
			else GameModel.GetWeapon(GameModel.target).DecreaseDurability();
		} else if (GameModel.target == parent && GameModel.GetWeapon(GameModel.attacker) != null) {
			if (parent.curHealth <= 0) GameModel.GetWeapon(GameModel.attacker).Damage(99);
			else GameModel.GetWeapon(GameModel.attacker).DecreaseDurability();
		}
	}
}
