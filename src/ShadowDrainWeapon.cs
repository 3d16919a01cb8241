/// <summary>
/// Cost 3, attack 2, durability 2; casting adds it to items, then lowers the hero's shadow energy
/// by 1.
/// </summary>
public class ShadowDrainWeapon:SpecificCard
{
	public ShadowDrainWeapon()
	{
	}

	public override void Init ()
	{
		parent.castCost = 3;
		parent.attack = 2;
		parent.durability = 2;
	}
	
	public override void OnCast ()
	{
		GameModel.AddItem (parent);
		GameModel.GetHero().SetShadowEnergy (GameModel.GetHero().shadowEnergy - 1);
	}
}
