/*
 * Spell dealing 3 electric damage, credited to the caster's hero, to each of up to two different
 * enemies, then moving itself to the graveyard; the AI picks targets by the 3-damage value.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChainLightningSpell:SpecificCard
{
    public ChainLightningSpell()
    {
    }
	
    public override void Init()
    {
        parent.castCost = 4;
    }

	public override bool CanCast()
	{
        if (GetTargets().Count>0)
            return true;
        else
            return false;
    }
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_DifferentEnemies();
	}

	
	public override int NumberOfTargets()
	{
		return 2;
	}
    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		for (int j=0;j<targets.Count;j++)
		{
            DoEffect("sfx/Lightning", targets[j],3.5f);
            targets[j].Damage(3,1.5f,
                    GameModel.GetHero(),false,false,
					AttackTypeEnum.Electric);
		}
		// Runs only after every hit is dealt, since the loop reads the targets by index.
		targets.Clear();
	    MoveCastCardToGraveyard();
    }

	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(),3);
	}
}
