/*
 * Defines a card that attaches to an Armor item and raises its durability by one while it stays
 * attached. GetTargets scans every item in GameModel for cardType Armor, and CanCast needs at
 * least one match. OnCast and OnDestroyed both read targets[0], so a target must be set before the
 * cast.
 */
using UnityEngine;
using System.Collections.Generic;

/*
Uncommon Ability - 3/Warrior

Attach to target Armor card - +1 durability. The bonus is removed when this card is destroyed.
*/
public class ArmorBoostAttachCard : SpecificCard 
{
	public ArmorBoostAttachCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }
    
    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> returnList = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            ShadowEraCard c = GameModel.GetItems(i);
            if (c.cardType == CardTypeEnum.Armor)
            {
                returnList.Add(c);
            }
        }
        return returnList;
    }
    
    public override void OnCast()
    {
        targets[0].AttachCard(parent);
        targets[0].durability++;
        targets[0].UpdateDurability();
    }
    
    public override void OnDestroyed(ShadowEraCard card)
    {
        // Every destroyed card reaches this hook, so without this guard another card's destruction
        // would lower the armor's durability.
        if (card != parent) return;
        targets[0].RemoveAttachedCard(parent);
        targets[0].DecreaseDurability();
    }
}
