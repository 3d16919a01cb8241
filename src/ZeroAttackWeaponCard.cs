/// <summary>
/// Weapon costing 5, with 0 attack and 4 durability, scored by the AI as a hero item.
/// </summary>
public class ZeroAttackWeaponCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 0;
		parent.durability = 4;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
}
