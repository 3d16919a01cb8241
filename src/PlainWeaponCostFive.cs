/// <summary>
/// Weapon card that only sets stats: cost 5, attack 2, durability 2.
/// </summary>
public class PlainWeaponCostFive:SpecificCard
{
	public PlainWeaponCostFive()
	{
	}

	public override void Init ()
	{
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 2;
		parent.cardType = CardTypeEnum.Weapon;
	}
}
