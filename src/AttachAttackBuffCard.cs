/*
 * Attaches to a friendly ally, making it a defender and raising its attack by 1, or by 2 while it
 * is its owner's only ally. The bonus is computed on demand in GetAttackValueChange, so the other
 * hooks only call UpdateAttack when the ally count or the attachment changes. The card destroys
 * itself in OnTurnStart.
 */
using UnityEngine;
using System.Collections.Generic;

/*
Common Ability - 1/Warrior
Attach to target friendly Ally card. It becomes a defender and gets +1 attack (+2 while it is your only Ally).
Destroyed at the start of your next turn.

*/
public class AttachAttackBuffCard : SpecificCard 
{
	/// <summary>
	/// Set when this card is destroyed, so the UpdateAttack in OnDestroyed recomputes the attack
	/// without the bonus.
	/// </summary>
	private bool destroyed;
	public AttachAttackBuffCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 1;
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
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void OnCast()
    {
    	destroyed = false;
        targets[0].AttachCard(parent);
        targets[0].UpdateAttack();
    }
    
    public override bool IsDefender( ShadowEraCard checkCard, ShadowEraCard attacker )
    {
        if (checkCard != parent.attachedTo ) return false;
        return true;
        
    }
    
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (destroyed ) return 0;
        
        if( card != parent.attachedTo ) return 0;
        // Example: with one allied card on that side the bonus is +2; once a second ally joins it
        // is +1.
        if( GameModel.AlliesCount( parent.attachedTo.ownerSide ) == 1 )
        {
        	return 2;
        }
        return 1;
    }
    
    public override void OnDestroyed(ShadowEraCard card)
    {
        // Another card's destruction can change the ally count, so the attached ally's attack is
        // recomputed.
        if (card != parent )
        {
			parent.attachedTo.UpdateAttack();
            return;
        }
        destroyed = true;
        targets[0].UpdateAttack();
    }
    public override void OnTurnStart()
    {
        parent.DestroyCard();
    }
    
    public override void OnSummoned( ShadowEraCard card )
    {
        // A newly summoned ally changes the ally count, so the bonus is recomputed.
        parent.attachedTo.UpdateAttack();
    }
}
