/// <summary>
/// Weapon card with cost 3, attack 1 and durability 2 that adds 1 defend damage only when the
/// checked card is itself.
/// </summary>
public class SelfDefenseBonusWeapon:SpecificCard
{
	public SelfDefenseBonusWeapon()
	{
	}


	public override void Init ()
	{
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 2;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
		public override int GetDefendDamageIncrease (ShadowEraCard check, int dmg)
		{
				if (check != parent)
						return 0;
				else
						return 1;
		}
	}
