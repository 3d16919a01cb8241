/// <summary>
/// Armor costing 6, with 6 durability and 6 defense, scored by the AI as a hero item.
/// </summary>
public class IronArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 6;
		parent.defense = 6;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
}
