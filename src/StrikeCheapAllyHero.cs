using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability that destroys one targetable enemy non-hero ally with cast cost 4 or less.
/// </summary>
public class StrikeCheapAllyHero : SpecificCard {
	public StrikeCheapAllyHero() {
	}
	
	public override void Init () {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}

	public override int AbilityCost() {
		return 4;
	}

	// "Blinding Light: [Shadow/Cost 4] 30 Main Loyalty Cardback (As Hero) Target an enemy ally with Cost 4 or less, and destroy it. Limit: 1 per turn."
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			// Cost cap is inclusive, so a cost-4 ally qualifies and cost-5 does not.
			if (ally.CanBeTargetedBy(parent) && ally.cardType != CardTypeEnum.Hero && ally.castCost <= 4) {
				validTargets.Add(ally);
			}
		}
		return validTargets;
	}

	public override bool CanUseAbility()
	{
		if (GetAbilityTargets().Count == 0) {
			return false;
		}

		return true;
	}

	public override int NumberOfAbilityTargets () {
		return 1;
	}

	public override void OnUseAbility() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		UpdateHand();
		BlockInput(4f);
		// Ninety-nine damage is used as an outright kill.
		targets[0].Damage(99, 1f, parent);
	}

	public override ShadowEraCard AI_PickBestTarget () {
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		ShadowEraCard target = BestTargetForDamage(validTargets, 99);
		return target;
	}

	public override float AI_ActionScore() {
		//USE IT WHEN ENEMY ALLY HAS MORE HEALTH... BETTER USE IT TO KILL HEROES OR WE CANT KILL THEM ANYWAYS
		if (!CanUseAbility()) {
			// Strongly negative so the AI never picks an unusable ability.
			return -100f;
		}
		
		int score = 0;
		ShadowEraCard target = AI_PickBestTarget();
		//WEIGHT CARDS BASED ON HEALTH... CAREFUL DEGU CYBORG!
		score = target.curHealth*5;
		
		float actionScore = (float)score / AbilityCost();
		
		return actionScore;
	}
}
