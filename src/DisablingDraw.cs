/*
 * A spell that disables one enemy ally for 1 and then draws a card for the caster's side. It can
 * be cast only when GetTargets_EnemyAllies returns an ally. OnCast blocks input for 0.1 and uses
 * targets[0].
 */
using UnityEngine;
using System.Collections.Generic;

public class DisablingDraw : SpecificCard
{
    public DisablingDraw()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        BlockInput(0.1f);

        targets[0].Disable(1);
        GameModel.Draw(parent.ownerSide);

        MoveCastCardToGraveyard();
    }

    
}
