using UnityEngine;

/*
 Uncommon Ability - 3/Warrior
*/
public class BasicAbilityCard : SpecificCard 
{
	public BasicAbilityCard()	{}
	
	/// <summary>
	/// This card has cost, rarity and class only, with no effect code.
	/// </summary>
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
}
