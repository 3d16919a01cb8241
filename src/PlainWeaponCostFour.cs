/// <summary>
/// Weapon card that only sets stats: cost 4, attack 1, durability 4.
/// </summary>
public class PlainWeaponCostFour:SpecificCard
{
	public PlainWeaponCostFour()
	{
	}


	public override void Init ()
	{
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
}
