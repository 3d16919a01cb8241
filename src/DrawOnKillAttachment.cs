/*
 * Gives a friendly ally +1 attack. When damage leaves that ally at zero health or below, this
 * card's owner draws two cards plus one more for each other card attached to the ally.
 */
using System.Collections.Generic;

public class DrawOnKillAttachment : SpecificCard {
		
	public DrawOnKillAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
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

	public override void  OnCast() {
        targets[0].AttachCard(parent);
		// Recomputes attack right after attaching so the +1 from GetAttackValueChange shows at
		// once.
		targets[0].UpdateAttack();
    }

	public override int GetAttackValueChange(ShadowEraCard card) {
	    if (card != parent.attachedTo) { return 0; }
	    else { return 1; }
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard != parent.attachedTo) { return; }
		if (damagedCard.curHealth > 0) { return; }

		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(parent.ownerSide);
		
		// For example, a host carrying this card and one other gives 3 draws in all.
		for (int i = 0; i < parent.attachedTo.attachedCards.Count; i++) {			
			if (parent.attachedTo.attachedCards[i] != parent) { GameModel.Draw(parent.ownerSide); }
		}
	}
}
