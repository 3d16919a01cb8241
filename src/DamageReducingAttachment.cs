/*
 * Attaches to a friendly ally and cuts every non-combat hit on that ally by the number of cards
 * attached to it, capped at the hit's size so the reduction never exceeds the damage.
 */
using System.Collections.Generic;

public class DamageReducingAttachment : SpecificCard {

	public DamageReducingAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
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

    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        if (check != parent.attachedTo) {
            return 0;
        }

        if (isCombatDamage) {
            return 0;
        }

        // The count includes this card, so, for example, 2 attachments against 3 damage reduce it
        // by 2, while 5 attachments against 3 damage cap at 3.
        int attached = parent.attachedTo.attachedCards.Count;

        if (attached < damage) {
            return attached;
        }

        return damage;
    }
}
