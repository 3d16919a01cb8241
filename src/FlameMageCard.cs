/*
 * Sets one enemy ally on fire and deals it 2 fire damage. OnCast only plays the effect; the fire,
 * the damage and the move to the graveyard happen in AnimationDone, which the effect calls back,
 * so targets must still hold the ally at that point.
 */
using UnityEngine;
using System.Collections.Generic;

//Flame Mage
//Set target enemy ally on fire and deal 2 fire damage to it
public class FlameMageCard : SpecificCard {
	public FlameMageCard () {
	}

	public override void Init()
	{
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies ();
	}
	public override void OnCast() {
		DoEffect ("sfx/FlameMage", targets [0], 3.0f, new Gameplay.CallbackFunction (AnimationDone), false);
	}
	public void AnimationDone() {
		targets [0].SetOnFire (GameModel.GetHero(parent));
		targets [0].Damage (2, 0f, GameModel.GetHero(), false, true, AttackTypeEnum.Fire);
		MoveCastCardToGraveyard ();
	}
	public override ShadowEraCard AI_PickBestTarget() {
		return BestTargetForDamage(GetTargets(), 2);
	}
}
