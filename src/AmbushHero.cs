using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability that re-enables ambush and stealth on an own ally and may give haste to a newly
/// summoned one.
/// </summary>
public class AmbushHero : SpecificCard {
	public AmbushHero() {
	}
	
	public override void Init() {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 27;
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	// "Igniting Overdrive: [Shadow/Cost 4] 27 Main Loyalty Cardback (As Hero) Activate the Haste or Ambush ability on an ally you control, or cancel its Stealth ability."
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
		return GetTargets_FriendlyAllies();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnUseAbility() {
		// "...Activate the Haste or Ambush ability on an ally you control, or cancel its Stealth ability."
		if (targets[0].ambushCountdown == 0) {
			// Countdowns are only raised from 0, so an existing countdown is never shortened or
			// extended.
			targets[0].ambushCountdown = 1;
		}
		if (targets[0].stealthCountdown == 0) {
			targets[0].stealthCountdown = 1;
		}
		// Haste clears exhaustion only for an ally summoned this turn that is allowed haste.
		if (targets[0].isExhausted && targets[0].justSummoned) {
			if (GameModel.CheckCanUseHaste(targets[0])) {
				targets[0].SetExhausted(false);
			}
		}
		
		DoEffect("sfx/PriestBuff", targets[0], 3f);
	}

	public override ShadowEraCard AI_PickBestTarget () {
		int bestScore = -99;
		ShadowEraCard bestTarget = null;
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		for (int i=0;i<validTargets.Count;i++){
			// The AI picks the highest attack ally; ties keep the earlier one.
			int score=validTargets[i].attack;
			if(score>bestScore){
				bestScore=score;
				bestTarget=validTargets[i];
			}
		}
		return bestTarget;
		
		//USE ON CARD WITH HIGHEST ATTACT
	}
}
