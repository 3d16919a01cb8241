/// <summary>
/// Armor with no effects: cost 3, defense 2, durability 2.
/// </summary>
public class PlainArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 2;
		parent.durability = 2;
	}
}
