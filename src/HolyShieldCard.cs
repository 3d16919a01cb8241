/*
 * Attaches to a friendly card and makes CanBeDamaged return false for that card. OnCast sets
 * turnCountdown to 1, and each OnTurnStart decrements it, removing the attachment when it reaches
 * 0.
 */
using UnityEngine;
using System.Collections.Generic;

//Holy Shield
//Target a friendly card - It cannot be damaged until the start of your next turn
public class HolyShieldCard : SpecificCard {
	/// <summary>
	/// Counts the turn starts left before removal. Starting at 1, the first turn start removes the
	/// shield.
	/// </summary>
	private int turnCountdown;
	public HolyShieldCard () {
	}

	
	// Use this for initialization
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
		return GetTargets_AllFriendly_ForAttachment ();
	}
	public override bool CanBeDamaged(ShadowEraCard check) {
		if (check == parent.attachedTo) {
			return false;
		}
		return true;
	}
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		parent.DestroyCard ();
	}
	public override void OnCast() {
		ShadowEraCard target = targets[0];
		target.AttachCard (parent);
		parent.attachedTo = targets [0];
		turnCountdown = 1;
		DoEffect ("sfx/HolyShieldPriest", targets[0], 4.0f);
	}
	public override void OnTurnStart() {
		turnCountdown--;
		// The check is for exactly 0, so any later turn starts would take the count below zero
		// without removing the card again.
		if (turnCountdown == 0) {
			parent.attachedTo.RemoveAttachedCard (parent);
		}
	}
}
