/*
 * Grants one extra attack damage when this card attacks an ally whose cast cost is 4 or more. For
 * example, a 3-attack swing hits a cost-5 ally for 4 but a cost-1 ally for 3.
 */
using UnityEngine;

public class BonusVersusHighCostCard : SpecificCard {
	public BonusVersusHighCostCard() {
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
	}
	
	//----------------------------------------------------------------------------
	// other
	//----------------------------------------------------------------------------

	public override int GetAttackDamageIncrease( ShadowEraCard check, int dmg ) {
		if ( check != parent ) {
			return 0;
		}
		
		if ( GameModel.attacker == parent && GameModel.target.castCost >= 4 && GameModel.target.cardType == CardTypeEnum.Ally ) {
			return 1;
		}
		return 0;
	}
}
