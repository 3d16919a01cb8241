/*
 * Armor costing 6, with 4 durability and 2 defense, scored by the AI as a hero item.
 */
using UnityEngine;

public class SturdyArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 4;
		parent.defense = 2;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
}
