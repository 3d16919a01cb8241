/// <summary>
/// Armor that reacts when an ally deals attack damage to its owner's hero: it aborts the combat and
/// deals 99 damage to that ally, with the hero as the source.
/// </summary>
public class CounterStrikeArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 3;
		parent.durability = 2;
		parent.defense = 1;
	}
	
	override public void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		// if an ally attacks our hero, kill the attacker
		if (attacker.cardType != CardTypeEnum.Ally)
			return;
		
		if (target != GameModel.GetHero(parent))
			return;

		GameModel.abortCombat = true;
		attacker.Damage(99, 2.0f, GameModel.GetHero(parent));
	}
}
