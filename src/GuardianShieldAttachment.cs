/*
 * Attachment placed on a friendly ally that makes that ally a protector while attached.
 * IsProtector is true only for the card it is attached to; Detatch unparents the visual, removes
 * it from attachedCards and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;
public class GuardianShieldAttachment:SpecificCard
{
    public GuardianShieldAttachment()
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
		HideCard();
        ShadowEraCard target=targets[0];
		target.AttachCard(parent);
	}
	
	public override bool IsProtector(ShadowEraCard checkCard)
	{
		if (checkCard!=parent.attachedTo)
			return false;
		return true;
	}
	
	public override void Detatch()
	{
		if (parent.gameObject)
			parent.gameObject.transform.parent=null;
        ShadowEraCard target=parent.attachedTo;
        target.attachedCards.Remove(parent);
        parent.DestroyCard();
	}
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> tgts=GetTargets();
		ShadowEraCard bestTarget=null;
		int bestTargetAttack=-99;
		for (int i=0;i<tgts.Count;i++)
		{
			// Weights health double, e.g. health 5 with attack 2 scores 12, beating health 3 with
			// attack 4 at 10.
			int attValue=tgts[i].curHealth*2+tgts[i].attack;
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
			
		// The AI casts it only with at least three allies and a best target that has at least 5
		// health and 2 attack; otherwise it scores -100.
		if (GameModel.AlliesCount()<3)
			return -100.0f;
		ShadowEraCard preferredTarget=AI_PickBestTarget();
		
		if (preferredTarget.curHealth>=5)
		if (preferredTarget.attack>=2)
			return 100.0f;
		return -100.0f;
		
	}
		
		
	
	

}
