/*
 * Defines a shadow ally that gains 1 maximum health and 1 attack while at least five allies on its
 * owner's side are in the graveyard or on the field at 0 health. Every summon or destroy event
 * runs the count again. The buffed flag makes the gain apply once and the loss apply only after a
 * gain.
 */
using UnityEngine;

public class GraveyardHealthBuffCard : SpecificCard {
	bool buffed;
	
	public GraveyardHealthBuffCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 1;
		
		buffed = false;
	}
	
	public override void OnDestroyed(ShadowEraCard card) {
		int count = 0;
		
		for (int i=0;i<GameModel.GraveyardCount(parent.ownerSide);i++) {
			if (GameModel.GetGraveyard(parent.ownerSide, i).cardType == CardTypeEnum.Ally) count++;
		}
		
		for (int i=0;i<GameModel.AlliesCount(parent.ownerSide);i++) {
			// Allies still on the field with 0 or less health are counted too, so four graveyard
			// allies plus one such ally give 5 and turn the buff on.
			if (GameModel.GetAlly(parent.ownerSide, i).curHealth <= 0) count++;
		}
		
		
		if (count >= 5 && !buffed) {
			parent.maxHealth++;
			parent.Heal(1);
			buffed = true;
		} else if (count < 5 && buffed) {
			parent.maxHealth--;
			// When the count falls below 5, the point of health added by the buff is taken back
			// through Damage.
			parent.Damage(1, 0f, null, false, true);
			buffed = false;
		}
		
		parent.UpdateAttack();
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		OnDestroyed(card);
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent) return 0;
		
		if (buffed) return 1;
		else return 0;
	}
}
