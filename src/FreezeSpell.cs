/*
 * Spell that freezes one enemy ally. OnCast only plays the effect; AnimationDone, passed to
 * DoEffect as its callback, applies Freeze(3) and moves the card to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;
public class FreezeSpell:SpecificCard
{
    public FreezeSpell()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }
	
    public override int NumberOfTargets()
    {
        return 1;
    }
	
    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }
	
    private int turnCountdown;

    public override void OnCast()
    {
        DoEffect("sfx/FreezeMage", targets[0], 2,
                 new Gameplay.CallbackFunction(this.AnimationDone), false);
    }

    /// <summary>
    /// Relies on targets[0] still holding the chosen ally when the animation ends.
    /// </summary>
    public void AnimationDone()
    {
        targets[0].Freeze(3);
        MoveCastCardToGraveyard();
    }
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetToDisable(GetTargets());
	}
}
