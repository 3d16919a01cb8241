/// <summary>
/// Armor with no effects: cost 5, durability 2, defense 3.
/// </summary>
public class HeavyArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 5;
		parent.durability = 2;
		parent.defense = 3;
	}
}
