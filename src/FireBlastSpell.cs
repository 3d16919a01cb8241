/*
 * Spell dealing 4 fire damage from the caster's hero to one enemy, then moving itself to the
 * graveyard; it is castable while any enemy can be targeted.
 */
using UnityEngine;
using System.Collections.Generic;
public class FireBlastSpell:SpecificCard
{
    public FireBlastSpell()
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
	
	public override bool CanCast()
	{
        if (GetTargets().Count>0)
            return true;
        else
            return false;
    }
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_AllEnemies();
	}
	
    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        bool enemy = false;
        // The flag passed to DoEffect is true only when the current side is 1.
        if (GameModel.CurSide() == 1) enemy = true;

        DoEffect("sfx/FireBalls", targets[0], 7.0f, null, enemy);
        targets[0].Damage(4,5.0f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
        MoveCastCardToGraveyard();
   }

	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(),4);
	}
}
