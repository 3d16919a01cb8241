/*
 * Bow weapon that makes its owner's hero count as a defender against any attacker. When
 * GetDefendDamageIncrease is asked about this weapon card itself, it adds 1, but only until
 * OnKilled sets the killed flag.
 */
using UnityEngine;

public class DefenderBowCard : SpecificCard
{
	bool killed;
	
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 5;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}

	override public void OnCast()
	{
		base.OnCast();

		DoEffect("sfx/PriestBuff", GameModel.GetHero(), 3.0f);
		
		// Cleared so that a recast after being killed restores the +1.
		killed = false;
	}

	override public bool IsDefender(ShadowEraCard checkCard, ShadowEraCard attacker)
	{
		if (GameModel.GetHero(parent) != checkCard)
			return false;

		return true;
	}

	override public int GetDefendDamageIncrease(ShadowEraCard check, int dmg)
	{
		if (check != parent)
			return 0;

		if (killed)
			return 0;

		return 1;
	}

	override public void OnKilled()
	{
		killed = true;

	}
}
