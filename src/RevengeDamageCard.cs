/*
 * Defines a shadow ally that hits back for 99 damage at the ally that kills it. When it is
 * summoned with summonedAlready set, it deals 2 damage to the hero returned by GetHero().
 */
using UnityEngine;

public class RevengeDamageCard : SpecificCard {
	public RevengeDamageCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 3;
	}
	
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) return;
		// Hits it survives are ignored; only the killing blow triggers the effect, and heroes or
		// sourceless damage never do.
		if (parent.curHealth > 0) return;
		if (di.source == null || di.source.cardType != CardTypeEnum.Ally) return;
		
		di.source.Damage(99, 0f, parent);
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		if (card != parent) return;
		
		if (parent.summonedAlready) {
			GameModel.GetHero().Damage(2, 0f, parent);
		}
	}
}
