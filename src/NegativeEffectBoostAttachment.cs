/*
 * Attaches to a friendly ally and, while that ally has negative effects, gives it +2 attack and +1
 * max health; once the effects are gone, the card destroys itself. OnCast checks the host at once
 * and OnUpdate rechecks once per accumulated second. The hasNegativeEffects flag records whether
 * the health bonus is applied, so Detatch takes it back only in that case.
 */
using System.Collections.Generic;
using UnityEngine;


public class NegativeEffectBoostAttachment : SpecificCard {
	/// <summary>
	/// Seconds since the last check; reset to zero, not reduced by 1, when it reaches 1.
	/// </summary>
	float updateCheck = 0.0f;
	bool hasNegativeEffects = false;
		
	public NegativeEffectBoostAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;
	}

	public override int NumberOfTargets() { return 1; }

    public override bool CanCast() {
        return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
  	}
	

	public override void StartTargeting() {		
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();	  
	}

	public override void OnUpdate(float deltaTime) {
		base.OnUpdate(deltaTime);

		updateCheck += deltaTime;

		// For example, with frames of 0.4 seconds the check runs on the third frame, at 1.2
		// seconds.
		if (updateCheck >= 1.0f) {
			updateCheck = 0.0f;

			if (parent.attachedTo != null && parent.attachedTo.HasNegativeEffects() && !hasNegativeEffects) {
				hasNegativeEffects = true;
				parent.attachedTo.maxHealth +=1;
				parent.attachedTo.Heal(1);
				parent.attachedTo.UpdateAttack();
			}

			if (parent.attachedTo != null && !parent.attachedTo.HasNegativeEffects() && hasNegativeEffects) {
				parent.Damage(99);				
			}
		}
	}

	public override void Detatch() {
		if (hasNegativeEffects) {
			// Cleared before UpdateAttack so the +2 from GetAttackValueChange is dropped along
			// with the health point.
			hasNegativeEffects = false;
			parent.attachedTo.maxHealth -= 1;
			parent.attachedTo.Damage(1, 0.0f, null, false, true);
			parent.attachedTo.UpdateAttack();
		}

		if (parent.gameObject) { parent.gameObject.transform.parent = null; }

    	ShadowEraCard attachedCard = parent.attachedTo;

    	attachedCard.attachedCards.Remove(parent);
		parent.DestroyCard();
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
	    if (card != parent.attachedTo) { return 0; }

	    if (hasNegativeEffects == false) { return 0; }

	    return 2;
	}

	public override void  OnCast() {
        targets[0].AttachCard(parent);

        hasNegativeEffects = false;

		if (targets[0].HasNegativeEffects()) {
			hasNegativeEffects = true;
			parent.attachedTo.maxHealth +=1;
			parent.attachedTo.Heal(1);
			parent.attachedTo.UpdateAttack();
		}
    }

}
