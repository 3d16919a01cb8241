/*
 * Attaches to one of the player's bow weapons and adds 1 to its attack. GetTargets keeps each bow
 * that carries no attachment numbered 81 in the Crystals set, and CanCast needs at least one such
 * bow. OnCast and Detatch recompute the weapon's attack after changing its attachment list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// Bow support
// Attach to one of your bows (one per bow) - it gains +1 attack
public class BowSupportCard : SpecificCard {
	public BowSupportCard () {
	}

	public override void Init()
	{
		parent.castCost = 2;
	}

	//		Call this to determine if you have valid targets for this action
	public override bool CanCast(){
		return (GetTargets().Count > 0);
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		CameraControl.MoveCamera (CameraControl.CameraPosition.Player);
	}
	
	public override List<ShadowEraCard> GetTargets() {
		// This local list hides the inherited targets field, so building candidates here does not
		// touch the chosen targets.
		List<ShadowEraCard> targets = new List<ShadowEraCard> ();

		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			ShadowEraCard card = GameModel.GetItems(i);
			if (card.cardType == CardTypeEnum.Weapon && card.attackType == AttackTypeEnum.Bow){
				bool valid = true;
				// The loop keeps scanning after a match. Any one matching attachment is enough to
				// exclude the bow.
				for (int j = 0; j < card.attachedCards.Count; j++) {
					if (card.attachedCards[j].cardNumber == 81 && card.attachedCards[j].cardSet == CardSet.Crystals){
						valid = false;
					}
				}
				if (valid) {
					targets.Add (card);
				}
			}
		}

		return targets;
	}
	
	public override void OnCast() {
		ShadowEraCard card = targets[0];
		
		parent.attachedTo = card;
		card.AttachCard(parent);

		card.UpdateAttack();
		
		DoEffect ("sfx/PriestBuff", parent.attachedTo, 3.0f);
	}
	
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		parent.DestroyCard ();

		target.UpdateAttack();
	}
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!card.attachedCards.Contains (parent)) {
			return 0;
		}
		return 1;
	}
	public override float AI_ActionScore(){
		// Scores 120 whenever a bow qualifies and -200 otherwise.
		if (CanCast ()) {
			return 120.0f;
		}
		return -200.0f;
	}
}
