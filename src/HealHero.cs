using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability that restores up to 3 health to itself or a damaged own ally.
/// </summary>
public class HealHero : SpecificCard {
	public HealHero() {
	}
	
	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int AbilityCost() {
		return 3;
	}

	// "Healing Aura: [Shadow/Cost 3] 26 Main Loyalty Cardback (As Hero) Restore 3 Heath to any ally or to yourself. Cannot restore health if the targeted card is at full health."
	// "Restore" does not overheal above max health
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		// Only damaged cards qualify, so the ability is unusable when everything is at full
		// health.
		if (parent.curHealth < parent.maxHealth) {
			validTargets.Add(parent);
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.curHealth < ally.maxHealth) { // Cannot restore health if the targeted card is at full health.
				validTargets.Add(ally);
			}
		}
		return validTargets;
	}
	
	public override void OnUseAbility() {
		if (targets.Count > 0) {
			DoEffect("HealEffect", targets[0], 4f);
			// Healing goes through negative damage; the capping to max health is left to Damage.
			targets[0].Damage(-3, 3f);
		}
	}
	
	public override float AI_ActionScore() {
		int score = 0;
		// Scored from the hero's own missing health only, at least 3: missing 10 gives 50 over
		// cost 3, about 16.7.
		score = Mathf.Max(parent.maxHealth-parent.curHealth,3)*5;
		float actionScore = (float)score / AbilityCost();
		Debug.Log("Card 008 action score: "+ actionScore);
		return actionScore;
	}
	
	public override ShadowEraCard AI_PickBestTarget () {
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		int bestScore = -99;
		ShadowEraCard bestTarget = null;
		for (int i=0;i<validTargets.Count;i++){
			int score=0;
			//WEIGHT CARDS BASED ON HEALTH... CAREFUL DEGU CYBORG!
			int shealing=validTargets[i].maxHealth-validTargets[i].curHealth;
			// Scoring counts at most 3 points of healing, matching the restore amount.
			if (shealing>3){
				shealing=3;
			}
			if (validTargets[i].cardType==CardTypeEnum.Hero){
				// A hero below 15 health scores 100, outranking any ally.
				if (validTargets[i].curHealth<15){
					score=100;
				}else{
					score=shealing*3;
				}
			}else{
				// Allies score attack times healing, so 0-attack allies score 0.
				score=validTargets[i].attack*shealing;
			}
			if(score>bestScore){
				bestScore=score;
				bestTarget=validTargets[i];
			}
		}
		return bestTarget;
	}

}
