using UnityEngine;
using System.Collections.Generic;

// Poison Gas Mage
// Poison target enemy ally and disable it for 1 turn
public class PoisonGasMageCard : SpecificCard {
	public PoisonGasMageCard () {
	}

	public override void Init()
	{
		parent.castCost = 2;
	}

	public override int NumberOfTargets() {
		return 1;
	}
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies ();
	}
	public override void OnCast() {
		DoEffect ("sfx/PoisonGasMage", targets [0], 2.0f, new Gameplay.CallbackFunction (OnAnimationDone), false);
	}
	public void OnAnimationDone() {
		// Poison and disable wait for the animation callback, so the target changes only once the
		// effect has played.
		targets [0].Poison (GameModel.GetHero(parent));
		targets [0].Disable (1);
		
		// The cast card goes to the graveyard only after the effect lands.
		MoveCastCardToGraveyard ();
	}
	public override ShadowEraCard AI_PickBestTarget() {	//do something to disable!
		return BestTargetToDisable(GetTargets());
	}
}
