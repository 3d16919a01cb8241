using UnityEngine;

/*
Common Ability - 4/Warrior
Item - Permanent - Your Armor cards cost 1 less resource to play.

*/
public class ArmorCostReductionCard : SpecificCard 
{
	public ArmorCostReductionCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		
		parent.castCost = 4;
	}
	
	public override void OnCast()
    {
		GameModel.AddItem(parent);
    }
    
    /// <summary>
    /// A negative increase lowers the cost, so a 3-cost armor costs 2. Only the owner's Armor cards
    /// are affected.
    /// </summary>
    public override int GetSummoningCostIncrease(ShadowEraCard card)
    {
        if (card.ownerSide != parent.ownerSide) return 0;
		if (card.cardType != CardTypeEnum.Armor) return 0;
		
		return -1;
    }
}
