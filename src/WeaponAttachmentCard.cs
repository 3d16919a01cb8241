/*
 * Attaches to one of the player's weapons that does not already carry an attachment numbered 104
 * in the Crystals set. OnCast and Detatch change only the attachment links and call no attack
 * recomputation.
 */
using UnityEngine;
using System.Collections.Generic;

//Fierce blade
//Attach to one of your weapons (one per weapon)
public class WeaponAttachmentCard : SpecificCard {
	public WeaponAttachmentCard () {
	}
	public override void Init() {
		parent.castCost = 2;
	}

	
	public override bool CanCast() {
		return GetTargets ().Count > 0;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		// The local list hides the inherited targets field, which holds the chosen target that
		// OnCast reads.
		List<ShadowEraCard> targets = new List <ShadowEraCard>();
		
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			ShadowEraCard card = GameModel.GetItems(i);
			if (card.cardType == CardTypeEnum.Weapon){
				bool valid = true;
				for (int j = 0; j < card.attachedCards.Count; j++) {
					if (card.attachedCards[j].cardNumber == 104 && card.attachedCards[j].cardSet == CardSet.Crystals){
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
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		parent.attachedTo = targets [0];
		targets [0].AttachCard (parent);
	}
	
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		parent.DestroyCard ();
		
		
	}
	/// <summary>
	/// Scores 120 when a weapon qualifies and -200 otherwise.
	/// </summary>
	public override float AI_ActionScore(){
		if (CanCast ()) {
			return 120.0f;
		}
		return -200.0f;
	}
}
