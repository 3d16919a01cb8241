/*
 * Defines a human ally whose attack rises by one for each other ally on its owner's side. Any
 * summon or destroy event asks the parent to recompute its attack, and GetAttackValueChange gives
 * the bonus only for the parent itself.
 */
using UnityEngine;

public class AlliesAttackBoostCard : SpecificCard {
	public AlliesAttackBoostCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		
		parent.usableBy = UsableBy.Human;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 6;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly(15, CardSet.Expansion);
	}
	
	public override bool CanBeIncapacitated() {
		return false;
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		parent.UpdateAttack();
	}
	
	public override void OnDestroyed(ShadowEraCard card) {
		parent.UpdateAttack();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent) return 0;
		
		int count = 0;
		
		// Counts the owner's allies and skips this card, so three allies including this one give a
		// bonus of 2.
		for (int i=0;i<GameModel.AlliesCount(parent.ownerSide);i++) {
			if (GameModel.GetAlly(parent.ownerSide, i) != parent) count++;
		}
		
		return count;
	}
}
