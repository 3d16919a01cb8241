/*
 * Attaches to one friendly ally for +2 attack and +2 max health and makes that ally immune to
 * enemy attachments. It cannot be cast while any of the current player's allies already carries a
 * card with the same number and set. Detatch takes back the health as fixed damage, recomputes
 * attack and then removes the card from its host.
 */
using System.Collections.Generic;

public class UniqueStatBoostAttachment : SpecificCard {
		
	public UniqueStatBoostAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override int NumberOfTargets() { return 1; }

	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
  	}

	public override bool CanCast() {
		if (GetTargets().Count == 0) { return false; }

		// Scans every attachment on every ally; a match on both number and set blocks the cast, so
		// only one copy can be in play on this side.
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard c = GameModel.GetAlly(i);

			for (int j = 0; j < c.attachedCards.Count; j++) {
				ShadowEraCard a = c.attachedCards[j];

				if (a.cardNumber == parent.cardNumber && a.cardSet == parent.cardSet) {
					return false;
				}
			}
		}

		return true;
	}

	public override void StartTargeting() {		
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();	  
	}

	public override void  OnCast() {
        targets[0].AttachCard(parent);
		targets[0].maxHealth += 2;
		targets[0].Heal(2);
		targets[0].UpdateAttack();
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
	    if (card != parent.attachedTo) { return 0; }
	    else { return 2; }
	}

	public override void Detatch() {
		parent.attachedTo.maxHealth -= 2;
		parent.attachedTo.Damage(2, 0.0f, null, false, true);
		parent.attachedTo.UpdateAttack();

		if (parent.gameObject) { parent.gameObject.transform.parent = null; }

    	ShadowEraCard attachedCard = parent.attachedTo;

    	attachedCard.attachedCards.Remove(parent);
		parent.DestroyCard();
	}

    public override bool CheckImmuneToEnemyAttachments(ShadowEraCard check) {
		if (check != parent.attachedTo) {
			return false;
			}

		return true;
    }
}
