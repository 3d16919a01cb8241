/*
 * Deals 3 damage to one chosen enemy, credited to the caster's hero, then discards itself and
 * blocks input. The AI chooses the target with BestTargetForDamage, using the same amount of 3.
 */
using System.Collections.Generic;

public class BoltStrike : SpecificCard
{
	public BoltStrike() {}

	public override void Init()                 { parent.castCost = 4;}
	public override int NumberOfTargets()       { return 1;}

	public override List<ShadowEraCard> GetTargets() 
    { 
        return GetTargets_AllEnemies();
    }
	public override void OnCast()               
    {
        targets[0].Damage(3, 1, GameModel.GetHero());
        MoveCastCardToGraveyard();
        BlockInput(3);

    }
	public override ShadowEraCard AI_PickBestTarget()               
    { 
        return BestTargetForDamage(GetTargets(), 3);
    }
}
