/// <summary>
/// Weapon card with cost 5, attack 2 and durability 4; each ally its wielder damages loses 1 base
/// attack, never below 0, and is disabled for 1.
/// </summary>
public class WeakeningWeapon:SpecificCard
{
	public WeakeningWeapon()
	{
	}


	public override void Init ()
	{
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	public override void OnAttackDamage (ShadowEraCard attacker, ShadowEraCard target)
	{
		if (GameModel.GetWeapon(attacker) == parent && target.cardType == CardTypeEnum.Ally) {
				if (target.baseAttack > 0)
						target.baseAttack--;
				target.UpdateAttack ();
				target.Disable (1);
		}
	}
}
