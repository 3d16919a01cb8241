/*
 * A spell that deals 99 damage to one chosen friendly ally and to every enemy ally, then 5 damage
 * to the caster's own hero. It needs a damageable friendly target and at least one enemy ally. The
 * AI gives up the friendly ally with the lowest attack plus health and scores the spell by the
 * total health of enemy allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergyDischargeSpell : SpecificCard
{
    public EnergyDischargeSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 5;
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0 && GameModel.EnemyAlliesCount() > 0)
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
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        // Side 0 and side 1 play different visual effects; null means the effect has no card
        // target.
        if (GameModel.CurSide() == 0)
        {
            DoEffect("sfx/EnergyDischarge-PlayerHero", null, 8);
        }
        else
        {
            DoEffect("sfx/EnergyDischarge-EnemyHero", null, 8);
        }
        targets[0].Damage(99, 5, GameModel.GetHero());

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            GameModel.GetEnemyAlly(i).Damage(99, 6, GameModel.GetHero());
        }

        // The caster's hero is also the damage source here.
        GameModel.GetHero().Damage(5, 7, GameModel.GetHero());

        MoveCastCardToGraveyard();
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        ShadowEraCard bestTarget = null;
        // Starting at 999 lets the first qualifying ally win. Returns null if no ally can be
        // targeted and damaged.
        int bestTargetValue = 999;

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            int tempValue = (tempAlly.attack + tempAlly.curHealth);

            if (tempValue < bestTargetValue && tempAlly.CanBeTargetedBy(parent) && tempAlly.CanBeDamaged())
            {
                bestTarget = tempAlly;
                bestTargetValue = tempValue;
            }
        }

        return bestTarget;
    }

    public override float AI_ActionScore()
    {
        // At 5 health or less, the 5 self-damage would take the hero to 0 or below, so the AI
        // scores the spell -1000.
        if (GameModel.GetHero().curHealth <= 5)
            return -1000;

        float tempValue = 0;

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            tempValue += GameModel.GetEnemyAlly(i).curHealth;
        }
        // Score = total enemy ally health / 5 - 25. For example, 30 total health gives 6 - 25 =
        // -19, so the score is positive only when the total exceeds 125.
        tempValue /= 5;
        tempValue -= 25;

        return tempValue;
    }
}
