/*
 * Bow weapon with 2 attack and 4 durability; its special case applies -3 damage to its owner's
 * hero.
 */
using UnityEngine;

public class BowWeaponCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
	
	override public void OnSpecialCase()
	{
		// your hero gets +3 Life Points.
		
		int curSide = GameModel.CurSide();
		
		// GetHero reads the current side, so the side is switched to the owner for the call and
		// restored afterwards.
		GameModel.SetCurSide(parent.ownerSide);
		
		GameModel.GetHero().Damage(-3, 0.5f);
		
		GameModel.SetCurSide(curSide);

	}
}
