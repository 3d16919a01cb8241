/*
 * Lets a friendly ally carry an ability that strikes back in combat: after each fight between the
 * host and a card of the other side, the opponent takes 2 damage from the host, unless it is
 * already in the graveyard. Casting attaches it to one chosen friendly ally, and OnExitCombat does
 * the rest.
 */
using System.Collections.Generic;

public class CombatRetaliationAttachment : SpecificCard {
		
	public CombatRetaliationAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override int NumberOfTargets() { return 1; }

	public override void StartTargeting() {		
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();	  
	}

	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
  	}

	public override bool CanCast() {
        return GetTargets().Count > 0;
	}

	public override void  OnCast() {
        targets[0].AttachCard(parent);
    }

	public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target) {
		if (attacker != parent.attachedTo && target != parent.attachedTo) { return; }		
		if (attacker.ownerSide == target.ownerSide) { return; }		//not thinking it would ever happen currently

		if (attacker == parent.attachedTo) {
			// A defender killed in the fight is already in the graveyard, so it gets no extra hit;
			// the host is named as the damage source either way.
			if (!GameModel.GraveyardContains(target)) {
				target.Damage(2, 0.0f, parent.attachedTo);
				}
			}
		else if (!GameModel.GraveyardContains(attacker)) {
			attacker.Damage(2, 0.0f, parent.attachedTo);
			}
	}

}
