/*
 * Deals 3 magic damage to one enemy target, with the current hero as the source, after moving the
 * camera to the enemy side. The AI picks the target with BestTargetForDamage for 3 damage.
 */
using UnityEngine;
using System.Collections.Generic;

//Smite
//Deal 3 points of magic damage to any enemy
public class SmiteCard : SpecificCard {
	public SmiteCard() {
	}

	public override void Init() {
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_AllEnemies ();
	}
	public override void OnCast() {
		MoveCameraToEnemy ();
		DoEffect ("sfx/SmitePriest", targets [0], 6.0f);
		targets [0].Damage (3, 4f, GameModel.GetHero(), false, false, AttackTypeEnum.Magic);
		
		MoveCastCardToGraveyard ();
	}
	
	public override ShadowEraCard AI_PickBestTarget() {
		return BestTargetForDamage (GetTargets (), 3);
	}
}
