/*
 * Attaches to the current hero and makes CanBeTargeted return false for the card it is attached
 * to. OnTurnStart asks the hero to remove it again. CanCast allows only one copy on the hero at a
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

//Namaan Knowledge
//Attaches to your hero until the start of your next turn; meanwhile your hero cannot be targeted
public class HeroTemporaryAttachmentCard : SpecificCard {
	public HeroTemporaryAttachmentCard () {
	}
	public override void Init () {
		parent.castCost = 1;
	}
	public override int NumberOfTargets(){
		return 0;
	}
	public override bool CanCast(){
		ShadowEraCard hero = GameModel.GetHero ();
		for (int j = 0; j < hero.attachedCards.Count; j++) {
			if (hero.attachedCards[j].cardNumber == parent.cardNumber && hero.attachedCards[j].cardSet == parent.cardSet){
				return false;
			}
		}
		return true;
	}
	
	public override bool CanBeTargeted(ShadowEraCard check) {
		// Only the card this is attached to is protected; every other card stays targetable.
		if (check == parent.attachedTo) {
			return false;
		}
		return true;
	}

	public override void OnCast(){
		ShadowEraCard hero = GameModel.GetHero ();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		
		DoEffect ("sfx/PriestBuff", parent.attachedTo, 3.0f);
	}
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		parent.DestroyCard ();
	}
	public override void OnTurnStart() {
		parent.attachedTo.RemoveAttachedCard(parent);
	}
	public override float AI_ActionScore(){
		if (!CanCast ()) {
			return -100.0f;
		}

		// The AI plays it only when the enemy has at least one ally, scoring 50 in that case and
		// -100 otherwise.
		if (GameModel.EnemyAlliesCount () == 0) {
			return -100.0f;
		}


		return 50.0f;
	}
}
