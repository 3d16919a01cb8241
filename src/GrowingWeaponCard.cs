/*
 * Weapon that, each time its own hero deals attack damage and it can gain bonuses, adds 1 to its
 * base attack and recalculates its attack.
 */
using UnityEngine;

public class GrowingWeaponCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}

	override public void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		if (GameModel.GetHero(parent) != attacker)
			return;
		
		if (parent.canGainBonus)
		{
			parent.baseAttack++;
			parent.UpdateAttack();
		}
	}
}
