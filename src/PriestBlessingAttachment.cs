/*
 * Attaches to a friendly ally. If the host can increase its max health, the card adds 5 max health
 * and passes -5 to Damage, and records this in gaveBonus. Detatch removes the link and destroys
 * the card. Only if the bonus was given does it also take away the 5 max health and deal 5 damage.
 */
using System.Collections.Generic;

public class PriestBlessingAttachment : SpecificCard
{
    bool gaveBonus = false;
	public PriestBlessingAttachment() {}

	public override void Init()                 { parent.castCost = 2;}
	public override bool CanCast()
    {

        if(GetTargets().Count > 0) { return true; }

        return false;
    }
	public override int NumberOfTargets()       { return 1;}

	public override List<ShadowEraCard> GetTargets() 
    { 
        return GetTargets_FriendlyAllies_ForAttachment();
    }
	public override void StartTargeting() 
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }
	public override void OnCast() 
    {
        ShadowEraCard t = targets[0];
        parent.attachedTo = targets[0];
        t.AttachCard(parent);

        if (t.CanIncreaseMaxHealth())
        {
            t.maxHealth = t.maxHealth + 5;
            t.Damage(-5, 2);
            // Detatch reads this flag, so a host that could not grow is not penalised when the
            // card leaves.
            gaveBonus = true;
        }
        

        DoEffect("sfx/PriestBuff", targets[0],3);

    }
	public override void Detatch()              
    {
        if (parent.gameObject) { parent.gameObject.transform.parent = null; }
        // The host is kept in a local before DestroyCard, so the bonus removal below can still
        // reach it.
        ShadowEraCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();
        if (gaveBonus)
        {
            c.maxHealth = c.maxHealth - 5;
            // For example, a host at 7 of 10 health drops to a max of 5 and then takes 5 damage.
            c.Damage(5, 0, GameModel.GetHero(parent), false, true);
        } 

    } 
}
