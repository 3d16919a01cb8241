/*
 * Defines a shadow ally that deals 1 damage back to any other ally or hero that damages it outside
 * combat. Its free ability destroys the card and refills up to two resources.
 */
using UnityEngine;

public class DamageRetaliationCard : SpecificCard {
	public DamageRetaliationCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		
		parent.usableBy = UsableBy.Shadow;

		parent.cardType = CardTypeEnum.Ally;		
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) return;
		
		if (di.source == null) return;
		
		// only allies & heroes are valid sources
		if (di.source.cardType != CardTypeEnum.Ally && di.source.cardType != CardTypeEnum.Hero) return;
		
		if (di.source == parent) return;
		if (di.damage == 0) return;
		// Combat damage is excluded, so only non-combat damage of more than 0 triggers the return
		// hit.
		if (di.isCombatDamage) return;
		
		di.source.Damage(1, 0f, parent);
	}
	
	public override int AbilityCost() {
		return 0;
	}

	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnUseAbility() {
		// Damage of 99 is far above the card's 3 health and destroys it before the resources are
		// handled.
		parent.Damage(99);
		
		int count = 0;
		
		for (int i=0;i<GameModel.ResourcesCount();i++) {
			// Each resource whose cardNumber is -1 is reset with SetCard for the current side, and
			// the loop stops after the second one.
			if (GameModel.GetResource(i).cardNumber == -1) {
				GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
				count++;
			}
			
			if (count == 2) break;
		}
	}
}
