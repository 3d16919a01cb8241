/*
 * Attaches to a friendly ally. Each time damage from that ally leaves a card at zero health or
 * below, the ally heals 1 and gains 1 base attack.
 */
using System.Collections.Generic;

public class KillGrowthAttachment : SpecificCard {
		
	public KillGrowthAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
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

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (di.source != parent.attachedTo) { return; }
		if (damagedCard.curHealth > 0) { return; }

		parent.attachedTo.Heal(1);
		// Base attack is raised directly rather than through GetAttackValueChange, and
		// UpdateAttack then recomputes the shown value.
		parent.attachedTo.baseAttack += 1;
		parent.attachedTo.UpdateAttack();
	}
}
