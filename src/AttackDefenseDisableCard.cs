/*
 * Defines a shadow ally that, when cast at one enemy ally, stops that ally from defending until
 * the turn ends or this card is killed. The chosen ally is kept in usedOn so that both hooks can
 * undo the effect. The parent joins the allies whether or not a target was picked.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackDefenseDisableCard : SpecificCard {
	ShadowEraCard usedOn;
	
	public AttackDefenseDisableCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		
		parent.usableBy = UsableBy.Shadow;

		parent.cardType = CardTypeEnum.Ally;		
		parent.attackType = AttackTypeEnum.Bow;
		parent.cardSubType = CardSubType.Krugal;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;
		
		usedOn = null;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override bool CanCast() {
		return true;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}
	
	public override void OnCast() {
		if (targets.Count == 1 && targets[0] != null) {
			usedOn = targets[0];
			usedOn.SetCanDefend(false);
		}
		
		GameModel.AddAlly(parent);
	}
	
	public override void OnTurnEnd() {
		// Defending is restored only if the target is still among the allies, and usedOn is
		// cleared afterwards so a later hook cannot restore it again.
		if (usedOn != null && GameModel.AlliesContains(usedOn)) usedOn.SetCanDefend(true);
		
		usedOn = null;
	}
	
	public override void OnKilled() {
		if (usedOn != null && GameModel.AlliesContains(usedOn)) usedOn.SetCanDefend(true);
		
		usedOn = null;
	}
}
