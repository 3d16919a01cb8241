/*
 * Spell dealing 3 damage from the caster's hero to one enemy ally, then moving itself to the
 * graveyard and calling BlockInput(3.0f).
 */
using UnityEngine;
using System.Collections.Generic;
public class ThreeDamageSpell:SpecificCard
{
    public ThreeDamageSpell()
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
	
    public override void OnCast()
    {
        targets[0].Damage(3,1.0f,GameModel.GetHero());
	    MoveCastCardToGraveyard();
        BlockInput(3.0f);
    }

	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(),3);
	}

}
