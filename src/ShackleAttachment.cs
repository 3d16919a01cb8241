/*
 * Attaches to an enemy ally. While the card is attached, its host fails the protector and defender
 * checks. The host also cannot be targeted while its owner is the current side. A host that is
 * immune to enemy attachments ignores all three checks. Detatch removes the link from the host and
 * destroys the card.
 */
using System.Collections.Generic;

public class ShackleAttachment : SpecificCard
{
	public ShackleAttachment() {}

	public override void Init()                 { parent.castCost = 2;}
    public override int NumberOfTargets() { return 1; }
        public override List<ShadowEraCard> GetTargets() 
    { 
        return GetTargets_EnemyAllies_ForAttachment();
    }
    public override bool CanCast()
    {
        return (GetTargets().Count > 0);
    }
	public override void OnCast()               
    {
        targets[0].AttachCard(parent);
    }

    public override bool CheckCanUseProtector(ShadowEraCard check)
    {
        // Cards other than the host are always allowed.
        if (check != parent.attachedTo) { return true; }

        // Immunity overrides the shackle and allows the use.
        if (GameModel.CheckImmuneToEnemyAttachments(check)) { return true; }

        return false;

    }
    public override bool CheckCanUseDefender(ShadowEraCard check)
    {
        if (check != parent.attachedTo) { return true; }
        if (GameModel.CheckImmuneToEnemyAttachments(check)) { return true; }

        return false;
    }
	public override void Detatch()              
    {

        if (parent.gameObject) { parent.gameObject.transform.parent = null; }
        ShadowEraCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();

    } 
    public override bool CanBeTargeted(ShadowEraCard check)
    {
        if (check != parent.attachedTo) { return true; }
        if (GameModel.CheckImmuneToEnemyAttachments(check)) { return true; }
        // The host cannot be targeted during its own side's turn; on other turns it can.
        if (check.ownerSide == GameModel.CurSide()) { return false; }
        return true;
    }

}
