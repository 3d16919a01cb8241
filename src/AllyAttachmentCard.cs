/*
 * A two-cost card cast onto one friendly ally. Casting sets the card's attachedTo to that ally and
 * adds the card to the ally's attached list, and from then on GetAttackValueChange adds 2 whenever
 * the ally's attack is recalculated. OnTurnStart asks the ally to remove the card again, and
 * Detatch undoes both links, destroys the card and recalculates the ally's attack.
 */
using System.Collections.Generic;

public class AllyAttachmentCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 2;
	}

	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public void StartTargeting()
	{
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	override public void OnCast()
	{
		HideCard(); 
		ShadowEraCard target = targets[0];
		parent.attachedTo = targets[0];
		target.AttachCard(parent);
		// Runs after AttachCard, because GetAttackValueChange grants the +2 only to a card whose
		// attachedCards already holds this card.
		target.UpdateAttack();
	}
	
	override public void OnTurnStart()
	{
		parent.attachedTo.RemoveAttachedCard(parent);
	}
	
	override public void Detatch()
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard ally = parent.attachedTo;
		ally.attachedCards.Remove(parent);
		parent.DestroyCard();

		// Recalculated after the removal so the bonus is gone: an ally at 3 attack goes from 5
		// back to 3.
		ally.UpdateAttack();
	}
	
	override public bool CanCast()
	{
		if (GetTargets().Count > 0)
			return true;
		
		return false;
		
	}
	
	override public int GetAttackValueChange(ShadowEraCard card)
	{
		if (!card.attachedCards.Contains(parent))
			return 0;

		return 2;
	}

	override public float AI_ActionScore()
	{
		List<ShadowEraCard> targets = GetTargets();
		for (int i = 0; i < targets.Count; i++)
		{
			// The AI scores 100 if any target is neither exhausted nor barred from attacking, and
			// -100 otherwise.
			if (targets[i].isExhausted == false && targets[i].isCanAttack == true)
				return 100;
		}
		return -100;
	}
}
