/// <summary>
/// Weapon card that only sets stats: cost 5, attack 1, durability 4.
/// </summary>
public class PlainWeaponOneAttack:SpecificCard
{
	public PlainWeaponOneAttack()
	{
	}


	public override void Init ()
	{
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
}
