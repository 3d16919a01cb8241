/// <summary>
/// Armor costing 5, with 1 durability and 1 defense, scored by the AI as a hero item.
/// </summary>
public class LightArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 5;
		parent.durability = 1;
		parent.defense = 1;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
}
