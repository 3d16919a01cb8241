/*
 * Gives a friendly ally an ambush countdown and draws a card for this card's owner when that ally
 * deals attack damage. OnCast attaches the card to the chosen ally. OnTurnStart raises the
 * countdown while the card is still attached, and OnAttackDamage draws. Detatch undoes the
 * attachment. lastTarget is shared by the last two and is cleared at each turn start.
 */
using UnityEngine;
using System.Collections.Generic;

// Ambush
// Target an Ally you control - It has Ambush 1 (attack immediately) and draw a card when it attacks
public class AmbushDrawCard : SpecificCard {
	private ShadowEraCard lastTarget;
	public AmbushDrawCard () {
	}	
	public override void Init()
	{
		parent.castCost = 3;
		parent.cardType = CardTypeEnum.Ability;
	}
	
	//		Call this to determine if you have valid targets for this action
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}

	public override void OnCast() {
		// Only a zero countdown is raised to 1, so an ally that already has an ambush value keeps
		// it.
		if (targets [0].ambushCountdown == 0) {
			targets [0].ambushCountdown = 1;
		}
		targets [0].AttachCard (parent);
		parent.attachedTo = targets[0];
	}

	
	public override int NumberOfTargets() {
		return 1;
	}
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment ();
	}
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}
	public override void OnTurnStart() {
		// Detatch clears targets, so once the card is removed this refresh no longer runs.
		if (targets.Count > 0 && parent.attachedTo == targets[0]) {
			targets [0].ambushCountdown = 2;
		}
		lastTarget = null;
	}
	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		// lastTarget stops a second draw when the same target takes damage again in a row within
		// one turn.
		if (attacker == parent.attachedTo && target != lastTarget) {
			lastTarget = target;
			GameModel.Draw (parent.ownerSide);
		}
	}
	public override void Detatch() {
		targets.Clear ();
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		target.ambushCountdown = 0;
		parent.DestroyCard ();
	}
	public override float AI_ActionScore(){

		if (!CanCast ()) {
			return -100.0f;
		}

		ShadowEraCard targetToPick = AI_PickBestTarget ();
		if (targetToPick != null && targetToPick.castCost >= 3) {
			return 100.0f;
		}
		return -100.0f;
	}

	public override ShadowEraCard AI_PickBestTarget() {
		ShadowEraCard bestChoice = null;
		// Starting at 0 with a strict greater-than means an ally costing 0 is never picked, and on
		// a tie the first ally found is kept.
		int choiceCastCost = 0;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard current = GameModel.GetAlly(i);
			if (current.castCost > choiceCastCost) {
				bestChoice = current;
				choiceCastCost = current.castCost;
			}
		}
		return bestChoice;

	}
}
