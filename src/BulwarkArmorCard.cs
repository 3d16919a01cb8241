/// <summary>
/// Armor costing 4, with 4 durability and 1 defense, scored by the AI as a hero item.
/// </summary>
public class BulwarkArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 4;
		parent.defense = 1;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
}
