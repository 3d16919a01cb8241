/*
 * Attaches to a friendly ally and lowers each hit of damage on that ally by 1 through
 * GetDamageReduction. OnCast records attachedTo and then attaches the card. Detatch removes the
 * link from the host and destroys this card.
 */
using System.Collections.Generic;

public class DamageReductionAttachment : SpecificCard
{
	public DamageReductionAttachment() {}

	public override void Init()                 { parent.castCost = 2;}
    public override int NumberOfTargets()       { return 1;}

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();

    }
    public override List<ShadowEraCard> GetTargets() 
    { 
        return GetTargets_FriendlyAllies_ForAttachment();
    }
	public override void OnCast()               
    {

        ShadowEraCard t = targets[0];
        parent.attachedTo = targets[0];
        t.AttachCard(parent);


    }
	public override void Detatch()              
    {

        // The card's object is taken out from under the host's transform before it is destroyed.
        if (parent.gameObject) { parent.gameObject.transform.parent = null; }
        ShadowEraCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();

    } 
	public override int GetDamageReduction(ShadowEraCard check, int damage,ShadowEraCard attacker,bool isCombatDamage,AttackTypeEnum damageType)              
    {

        // Only the host matches; every other card takes full damage. For example, a 3-damage hit
        // on the host becomes 3 - 1.
        if (check == this.parent.attachedTo)
        {
            return 1;
        }
        return 0;

    } 
}
