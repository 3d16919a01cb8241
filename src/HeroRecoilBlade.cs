/// <summary>
/// Weapon card with cost 3, attack 2 and durability 2; casting deals 1 damage to the hero, then
/// adds it to items.
/// </summary>
public class HeroRecoilBlade:SpecificCard
{
	public HeroRecoilBlade()
	{
	}


	public override void Init ()
	{
		parent.castCost = 3;
		parent.attack = 2;
		parent.durability = 2;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	public override void OnCast ()
	{
		GameModel.GetHero().Damage(1, 0.5f, GameModel.GetHero ());
		GameModel.AddItem (parent);
	}
}
