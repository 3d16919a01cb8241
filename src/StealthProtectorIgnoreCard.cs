/*
 * Defines a shadow Valnotec ally whose two overrides report that it ignores stealth and protector
 * when attack targets are chosen. Apart from its stats, it has no other behaviour.
 */
using UnityEngine;

public class StealthProtectorIgnoreCard : SpecificCard {
	public StealthProtectorIgnoreCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.cardSubType = CardSubType.Valnotec;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
	}
	
	public override bool IgnoresStealth() {
		return true;
	}
	
	public override bool IgnoresProtector() {
		return true;
	}
}
