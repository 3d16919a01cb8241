using UnityEngine;

/// <summary>
/// Reduces non-combat damage to our allies by 2.
/// </summary>
public class DamageReducingArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 5;
		parent.durability = 3;
		parent.defense = 2;
	}

	override public int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		// if this is non combat damage to another of our allies, decrease damage by 2
		if (check.cardType == CardTypeEnum.Ally
		    && check.ownerSide == parent.ownerSide
		    && !isCombatDamage)
		{
			return 2;
		}
		
		return 0;
	}
}
