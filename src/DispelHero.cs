using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability that destroys an attached card, or strips enemy attachments and negative effects
/// from an own hero or ally.
/// </summary>
public class DispelHero : SpecificCard {
	public DispelHero() {
	}
	

	public override void Init ()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}
	
	public override int AbilityCost() {
		return 4;
	}

	//"Spiritual Disruption: [Shadow/Cost 4] 26 Main Loyalty Cardback (As Hero) Target a card in play (for example, a barbed armour card attached to one of your allies,
	// or an enemy ally) and destroy it. If it is a weapon, it remains in play but is disabled.
	// If it is an Addiction, Thirst or Spice card, its negative effect ends and it is put into the graveyard.
	// This card can be used on cards and effects cast by your heroes."
	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		ShadowEraCard card = GameModel.GetHero();
		// A host is listed once per enemy attachment, so duplicates can appear in the list.
		bool containsEnemyAttachments = false; // ORIGINAL SHADOW ERA: User may remove one negative card from their hero and attached allies
		if (card != null) {
			containsEnemyAttachments = false;
			for (int i = 0; i  < card.attachedCards.Count; ++i) {
				validTargets.Add(card.attachedCards[i]);
				if (card.attachedCards[i].ownerSide != parent.ownerSide) {
					validTargets.Add(card);
					containsEnemyAttachments = true;
				}
			}
			// A host with negative effects but no enemy attachment is still added, once.
			if (!containsEnemyAttachments && card.HasNegativeEffects()) {
				validTargets.Add(card);
			}
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			containsEnemyAttachments = false;
			card = GameModel.GetAlly(i);
			for (int j = 0; j  < card.attachedCards.Count; ++j) {
				validTargets.Add(card.attachedCards[j]);
				if (card.attachedCards[j].ownerSide != parent.ownerSide) {
					validTargets.Add(card);
					containsEnemyAttachments = true;
				}
			}
			if (!containsEnemyAttachments && card.HasNegativeEffects()) {
				validTargets.Add(card);
			}
		}
		// Attachments on own items are listed, but the items themselves are not.
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			card = GameModel.GetItems(i);
			for (int j = 0; j < card.attachedCards.Count; ++j) {
				validTargets.Add(card.attachedCards[j]);
			}
		}
		
		card = GameModel.GetEnemyHero();
		// Enemy cards only contribute attachments when this hero can target the host.
		if (card != null && card.CanBeTargetedBy(parent)) {
			for (int i = 0; i < card.attachedCards.Count; ++i) {
				validTargets.Add(card.attachedCards[i]);
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			card = GameModel.GetEnemyAlly(i);
			if (card.CanBeTargetedBy(parent)) {
				for (int j = 0; j < card.attachedCards.Count; ++j) {
					validTargets.Add(card.attachedCards[j]);
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			card = GameModel.GetEnemyItem(i);
			if (card.CanBeTargetedBy(parent)) {
				for (int j = 0; j < card.attachedCards.Count; ++j) {
					validTargets.Add(card.attachedCards[j]);
				}
			}
		}

		return validTargets;
	}

	public override void OnUseAbility () {
		UpdateHand();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		if (targets[0].attachedTo != null) {
			// An attached target is destroyed outright with 99 damage.
			targets[0].Damage(99, 1f);
		} else {
			for (int i = 0; i < targets[0].attachedCards.Count; ++i) {
				// "Spiritual Disruption ... Target ... an enemy ally and destroy it."
				if (targets[0].attachedCards[i].ownerSide != parent.ownerSide) {
					// Removal shifts later entries down, so the index steps back to avoid skipping
					// one.
					targets[0].RemoveAttachedCard(targets[0].attachedCards[i]);
					--i;
				}
			}
			// Runs after stripping attachments, also on a host with none.
			targets[0].RemoveNegativeEffects();
		}
	}

	public override void StartTargeting () {
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override float AI_ActionScore() {
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		// With no valid targets the score stays at -999, keeping the AI from using it.
		float maxScore = -999f;
		for (int i=0;i<validTargets.Count;i++){
			if (score(validTargets[i])>maxScore){
				maxScore=score(validTargets[i]);
			}
		}
		return maxScore;
	}

	public override ShadowEraCard AI_PickBestTarget(){
		List<ShadowEraCard> validTargets=GetAbilityTargets();
		float maxScore=-999f;
		int maxScoreID=0;
		for (int i=0;i<validTargets.Count;i++){
			if (score(validTargets[i])>maxScore){
				maxScoreID=i;
				maxScore=score(validTargets[i]);
			}
		}
		// Index 0 is returned when nothing beats -999, so an empty list throws here.
		return validTargets[maxScoreID];
	}

	private float score(ShadowEraCard card){
		float scoreMultiplier;
		// Own cards score as given and enemy cards are negated, so removing enemy negatives scores
		// low.
		if(card.ownerSide==parent.ownerSide){
			scoreMultiplier=1f;
		}else{
			scoreMultiplier=-1f;
		}
		//USE ON CARDS THAT WILL WORK IF IT IS REMOVED:
		int[] goodCardNumbersExp=new int[]{92,97,133,154};
		int[] goodCardNumbersMain=new int[]{67,72,73,75,80,82,83,89,100};
		List<int> goodCardNumbersExpList=new List<int>(goodCardNumbersExp);
		List<int> goodCardNumbersMainList=new List<int>(goodCardNumbersMain);
		float score=0;
		if (card.HasNegativeEffects()){
			score=20;
		}
		// An expansion card on the list loses 10 and a main card on the list gains 10 before sign
		// flips.
		if (goodCardNumbersExpList.Contains(card.cardNumber)){
			score-=10;
		}else if(goodCardNumbersMainList.Contains(card.cardNumber)){
			score+=10;
		}


		// Example: an own card with negative effects on the main list scores 30; an enemy one
		// scores -30.
		score*=scoreMultiplier;
		return score;
	}
	

}
