/*
 * Heals 4 damage on the hero or a friendly ally and strips enemy-owned attachments and negative
 * effects from it. GetTargets offers the hero and each ally that is hurt, has negative effects, or
 * carries an attachment owned by another side. OnCast heals at once through negative damage.
 * OnEffectDone, called when the effect ends, removes the attachments and the effects.
 */
using UnityEngine;
using System.Collections.Generic;

//Healing Touch
//Heal 4 damage from your hero or an ally, removing enemy attachments and negative effects from it.
public class HealingTouchCard : SpecificCard {
	public HealingTouchCard()
	{
	}
	// Use this for initialization
	public override void Init() {
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}	
	
	public override List<ShadowEraCard> GetTargets() {
		// The local list hides the inherited targets field, and the variable hero is reused for
		// each ally below.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		ShadowEraCard hero = GameModel.GetHero ();
		
		if (hero.curHealth < hero.maxHealth || hero.HasNegativeEffects ()) {
			targets.Add (hero);
		}
		else {
			for (int j = 0; j < hero.attachedCards.Count; j++) {
				if (hero.attachedCards[j].ownerSide != parent.ownerSide){
					targets.Add (hero);
					break;
				}
			}
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			hero = GameModel.GetAlly(i);
			if (hero.curHealth < hero.maxHealth || hero.HasNegativeEffects ()) {
				targets.Add (hero);
			}
			else {
				for (int j = 0; j < hero.attachedCards.Count; j++) {
					if (hero.attachedCards[j].ownerSide != parent.ownerSide){
						targets.Add (hero);
						break;
					}
				}
			}
		}
		
		
		return targets;
	}
	
	public override void StartTargeting() {
		Debug.Log("Healing touch StartTargeting");
		MoveCardOutOfTheWay();
		MoveCameraToPlayer ();
	}
	
	public override void OnCast() {
		BlockInput (4.0f);
		MoveCameraToPlayer ();
		ShadowEraCard target = targets [0];
		DoEffect ("HealEffect", target, 5.0f, new Gameplay.CallbackFunction(OnEffectDone), false);
		
		target.Damage (-4, 3.0f);
		
		MoveCastCardToGraveyard ();
	}
	
	public void OnEffectDone() {
		for (int i = 0; i < targets[0].attachedCards.Count; i++) {
			ShadowEraCard attach = targets[0].attachedCards[i];
			if (attach.ownerSide != parent.ownerSide) {
				targets[0].RemoveAttachedCard(attach);
				// Stepping the index back keeps the loop from skipping the attachment that moved
				// into the removed slot.
				i--;
			}
		}

		targets [0].RemoveNegativeEffects ();
	}
}
