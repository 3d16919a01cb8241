using UnityEngine;

/*
 Uncommon Ability - 3/Warrior
 Stays in play until the end of the turn. While it is in play, your hero is not exhausted by an
 attack that destroys its target, so it can attack again.
*/
public class BasicAbilityCard : SpecificCard 
{
	public BasicAbilityCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	public override void OnTurnEnd()
	{
		parent.DestroyCard();
	}
	
	/// <summary>
	/// Runs after the strike, so a killed target is at 0 health or already in the graveyard.
	/// </summary>
	public override bool ShouldExhaustAfterAttack(ShadowEraCard check)
	{
		if (check != GameModel.GetHero(parent)) return true;
		ShadowEraCard target = GameModel.target;
		if (target == null || (target.curHealth > 0 && !GameModel.GraveyardContains(target))) return true;
		return false;
	}
}
