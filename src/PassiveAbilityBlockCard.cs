/*
 * Defines a shadow ally whose ability costs 1 and targets one enemy ally. The chosen card is kept
 * in usedOn and reported as unable to use passive abilities until the turn ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassiveAbilityBlockCard : SpecificCard {
	ShadowEraCard usedOn;
	public PassiveAbilityBlockCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 5;
		
		usedOn = null;
	}
	
	public override void OnCast() {
		GameModel.AddAlly(parent);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		// The ability is offered only while the enemy has at least one ally to target.
		return GameModel.EnemyAlliesCount() > 0;
	}
	
	public override void OnUseAbility() {
		// targets[0] is read without a check, so a target must be set before this runs.
		usedOn = targets[0];
	}
	
	public override void OnTurnEnd() {
		usedOn = null;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CheckCanUsePassiveAbilities(ShadowEraCard check) {
		// While no card is held, usedOn is null and every real card passes the check.
		if (check == usedOn) return false;
		return true;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
}
