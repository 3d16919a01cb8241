/*
 * Spell dealing 2 magic damage, credited to the caster's hero, to each of up to four different
 * enemies, then moving itself to the graveyard; it is castable only while at least one target
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
public class ArcaneBarrageSpell:SpecificCard
{
    public ArcaneBarrageSpell()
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
		return 4;
	}
    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		for (int j=0;j<targets.Count;j++)
		{
            DoEffect("sfx/ArcaneMage", targets[j],6.0f);
            targets[j].Damage(2,4.0f,
                    GameModel.GetHero(),false,false,
					AttackTypeEnum.Magic);
		}
		// Runs only after every hit, since the loop reads the targets by index.
		targets.Clear();
	    MoveCastCardToGraveyard();
    }
		
	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(),2);
	}
}
