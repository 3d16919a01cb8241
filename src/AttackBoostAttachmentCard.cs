/*
 * Attaches to a friendly ally and adds 2 to its attack through GetAttackValueChange. OnCast and
 * Detatch each call UpdateAttack on the ally, so the bonus is recomputed after the attachment list
 * changes.
 */
using UnityEngine;
using System.Collections.Generic;

//Ranger's Blessing
//Attach to a friendly ally - it gains +2 attack

public class AttackBoostAttachmentCard : SpecificCard {
	public AttackBoostAttachmentCard() {
	}

	public override void Init() {
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment ();
	}
	public override void OnCast() {
		ShadowEraCard target = targets[0];
		
		parent.attachedTo = targets[0];
		target.AttachCard(parent);
		target.UpdateAttack();
		DoEffect ("sfx/PriestBuff", targets[0], 3.0f);
	}
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		parent.DestroyCard ();
		// UpdateAttack runs after the card is removed from attachedCards, so the recomputed attack
		// no longer includes the +2.
		target.UpdateAttack();
	}
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!card.attachedCards.Contains (parent)) {
			return 0;
		}
		return 2;
	}
}
