/*
 * Attachment that cancels an enemy ally's attack. OnCast attaches it and recomputes attack, so
 * GetAttackValueChange returns -999 for the carrier unless that card is immune to enemy
 * attachments. Detatch removes it and recomputes again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class CurseAttachment:SpecificCard
{
    public CurseAttachment()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies_ForAttachment();
	}
	
    public override void OnCast()
    {
HideCard();
        ShadowEraCard target=targets[0];
		parent.attachedTo=target;
		target.AttachCard(parent);
		target.UpdateAttack();
	}
	
	public override void Detatch()
	{
		if (parent.gameObject)
			parent.gameObject.transform.parent=null;
        ShadowEraCard target=parent.attachedTo;
        target.attachedCards.Remove(parent);
        parent.DestroyCard();
		// Runs after removal from attachedCards, so GetAttackValueChange no longer matches and the
		// penalty is gone.
		target.UpdateAttack();
	}
	
	
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card.attachedCards.Contains(parent))
            {
				if (GameModel.CheckImmuneToEnemyAttachments(card)==true)
					return 0;
                return -999;
            }
        return 0;
    }
		
	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> tgts=GetTargets();
		ShadowEraCard bestTarget=null;
		int bestTargetAttack=-999;
		for (int i=0;i<tgts.Count;i++)
		{
			int attValue=tgts[i].attack;
			if (attValue>bestTargetAttack)
			{
				bestTarget=tgts[i];
				bestTargetAttack=attValue;
			}
		}
		return bestTarget;
	}
	
	public override float AI_ActionScore()
	{
		if (CanCast()==false)
			return -100.0f;
		
		// The score is three times the highest enemy attack, e.g. a 4-attack target scores 12.
		return AI_PickBestTarget().attack*3;
	}

}
