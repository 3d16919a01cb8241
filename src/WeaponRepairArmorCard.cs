/// <summary>
/// Armor that, when killed, gives one durability to its owner's hero's weapon, if one is equipped,
/// and refreshes the shown durability.
/// </summary>
public class WeaponRepairArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 2;
		parent.durability = 2;
	}

	override public void OnKilled()
	{
		ShadowEraCard hero = GameModel.GetHero(parent);
		ShadowEraCard weapon = GameModel.GetWeapon(hero);
		if (weapon != null)
		{
			weapon.durability++;
			weapon.UpdateDurability();
		}
	}
}
