/*
 * A spell that destroys one friendly, damageable ally and heals the caster's hero by that ally's
 * current health. It can be cast only while such an ally exists and the hero is below max health.
 * StartTargeting clears any earlier targets, and OnCast reads targets[0]. The AI casts it whenever
 * hero health is under 20 and picks the ally whose health best fills the missing health.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConversionSpell : SpecificCard
{
    public ConversionSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth)
        {
            return true;
        }

        return false;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> tempTargets = new List<ShadowEraCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            if (tempAlly.CanBeTargetedBy(parent) && tempAlly.CanBeDamaged())
            {
                tempTargets.Add(tempAlly);
            }
        }
        return tempTargets;
    }

    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        // Health is read before the 99-damage call changes it.
        int damage = targets[0].curHealth;
        DoEffect("sfx/Conversion", targets[0], 4);
        targets[0].Damage(99, 2, GameModel.GetHero());
        // The negative amount heals the hero by the health read above.
        GameModel.GetHero().Damage(-damage, 3);

        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        if (GameModel.GetHero().curHealth < 20)
        {
            return 100;
        }

        return -100;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        // Each candidate is valued at its health, capped at the missing health numHeal. With 5
        // missing, allies of health 3 and 7 score 3 and 5, so the 7-health ally wins. Ties keep
        // the earlier ally, and tempTargets[0] is returned if no value exceeds 0, so the list must
        // not be empty.
        int numHeal = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;
        List<ShadowEraCard> tempTargets = GetTargets();
        ShadowEraCard bestTarget = tempTargets[0];
        int bestTargetValue = 0;

        for (int i = 0; i < tempTargets.Count; i++)
        {
            int tempTargetValue = tempTargets[i].curHealth;

            if (tempTargetValue > numHeal)
            {
                tempTargetValue -= (tempTargetValue - numHeal);
            }

            if (tempTargetValue > bestTargetValue)
            {
                bestTarget = tempTargets[i];

                bestTargetValue = tempTargetValue;
            }
        }

        return bestTarget;
    }
}
