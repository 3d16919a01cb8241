/*
 * A spell that deals 99 damage to one enemy ally with cast cost 3 or less that this card can
 * target. OnCast shows the whole board and blocks input for 2 before damaging targets[0]. The AI
 * casts it whenever a target exists and chooses the target through BestTargetForDamage.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExecutionerSpell : SpecificCard
{
    public ExecutionerSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> tempTargets = new List<ShadowEraCard>();

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetEnemyAlly(i);

            // An ally costing 3 qualifies; one costing 4 does not.
            if (tempAlly.castCost <= 3 && tempAlly.CanBeTargetedBy(parent))
            {
                tempTargets.Add(tempAlly);
            }
        }
        return tempTargets;
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        BlockInput(2);

        targets[0].Damage(99, 0, GameModel.GetHero());
        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        if (!CanCast())
        {
            return -100;
        }
        return 100;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetTargets(), 99);
    }
}
