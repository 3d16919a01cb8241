using UnityEngine;

/*
Common Ability - 3/Warrior
Item - Your Allies take 1 less combat damage. Destroyed at the end of the turn.
Whenever one of your Allies is destroyed you draw 1 card

*/
public class DrawOnAllyDeathCard : SpecificCard 
{
	public DrawOnAllyDeathCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override bool CanCast()
    {
        return true;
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
    /// Reduces combat damage to this card's own side's Allies by 1. Non-combat damage and other
    /// card types are left alone.
    /// </summary>
    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
    	if( check.ownerSide != parent.ownerSide ) return 0;
    	if( check.cardType != CardTypeEnum.Ally ) return 0;
    	if( !isCombatDamage ) return 0;
    	
    	return 1;
    }
    
    /// <summary>
    /// Each friendly Ally destroyed draws one card for the owner, whether or not it is the current
    /// side.
    /// </summary>
    public override void OnDestroyed(ShadowEraCard card)
    {
        if (card.ownerSide != parent.ownerSide) return;
        if (card.cardType != CardTypeEnum.Ally) return;
        GameModel.Draw(parent.ownerSide);
    }
}
