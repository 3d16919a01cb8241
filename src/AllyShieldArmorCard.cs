using UnityEngine;

/// <summary>
/// Prevents non-combat damage with a source to our allies; 99 covers any amount.
/// </summary>
public class AllyShieldArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 5;
		parent.defense = 1;
	}

	override public int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		// if this is non combat damage from an attacker to our allies, prevent it
		if (check.cardType == CardTypeEnum.Ally
			&& check.ownerSide == parent.ownerSide
			&& !isCombatDamage
			&& attacker != null)
		{
			return 99;
		}

		return 0;
	}
}
