/*
 * An attachment for an enemy ally that stops it from attacking, defending or using abilities,
 * unless GameModel reports the ally immune to enemy attachments. At each turn start the host is
 * set exhausted. Detatch clears the exhaustion before destroying the card. OnCast attaches to
 * targets[0] and records attachedTo, which the other members read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExhaustingAttachment : SpecificCard
{
    public ExhaustingAttachment()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override void Detatch()
    {
        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }
        ShadowEraCard target = parent.attachedTo;

        target.attachedCards.Remove(parent);
        // Clearing exhaustion here means the host is not left exhausted once the attachment is
        // gone.
        target.SetExhausted(false);
        parent.DestroyCard();
    }

    public override void OnCast()
    {
        ShadowEraCard target = targets[0];

        target.AttachCard(parent);
        parent.attachedTo = targets[0];
    }

    public override void OnTurnStart()
    {
        // Depends on attachedTo having been set in OnCast.
        parent.attachedTo.SetExhausted(true);
    }

    public override bool CanAttack(ShadowEraCard check)
    {
        // Returns true only for an immune host, so a normal host cannot attack. CanDefend and
        // CanUseAbility use the same rule.
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
        {
            return true;
        }
        return false;
    }

    public override bool CanDefend()
    {
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
        {
            return true;
        }

        return false;
    }

    public override bool CanUseAbility()
    {
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
        {
            return true;
        }
        return false;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        return BestTargetToDisable(GetTargets());
    }
}
