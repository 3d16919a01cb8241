/// <summary>
/// Weapon card with cost 5, attack 1 and durability 4 that freezes for 2 each summoned ally not yet
/// flagged summonedAlready.
/// </summary>
public class FrostbindingWeapon:SpecificCard
{
	public FrostbindingWeapon()
	{
	}

	public override void Init ()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		
		parent.attack = 1;
		parent.durability = 4;
	}
	
	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem();
	}
	
	public override void OnSummoned (ShadowEraCard card)
	{
			if (card.cardType == CardTypeEnum.Ally && card.summonedAlready == false)
			{
					card.Freeze(2);
			}
	}
}
