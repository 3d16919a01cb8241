/// <summary>
/// Weapon card with cost 3, attack 1 and durability 5 whose CanAttack refuses only a hero on the
/// card's own side.
/// </summary>
public class AllyGuardWeapon:SpecificCard
{
	public AllyGuardWeapon()
	{
	}



	public override void Init ()
	{
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 5;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	public override bool CanAttack ( ShadowEraCard check)
	{
		if (check.cardType == CardTypeEnum.Hero && check.ownerSide == parent.ownerSide) {
			return false;
		} else {
			return true;
		}
	}
}
