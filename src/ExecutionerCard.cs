/*
 * Ally with 3 attack and 6 health whose 3-cost ability destroys one ally, friendly or enemy, with
 * 99 damage. Eligible targets have a cast cost below this card's current attack and accept it as
 * targeter; the card itself is excluded. AI_PickBestTarget favours strong enemies and weak
 * friendly ones.
 */
using UnityEngine;
using System.Collections.Generic;
public class ExecutionerCard:SpecificCard
{
    public ExecutionerCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 6;

        parent.attack = 3;

        parent.maxHealth = 6;
        parent.cardType=CardTypeEnum.Ally;
        parent.attackType=AttackTypeEnum.Fangs;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly(60,CardSet.Crystals);
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    public override int AbilityCost()
    {
        return 3;
    }
    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> enemies=new List<ShadowEraCard>();
        for (int i=0;i<GameModel.EnemyAlliesCount();i++)
        {
            ShadowEraCard card = GameModel.GetEnemyAlly(i);
                // The threshold follows parent.attack, so at attack 3 only allies costing 0 to 2
                // qualify, and any change to attack widens or narrows the list.
                if (card.castCost>= parent.attack)
                    continue;
                if (card.CanBeTargetedBy(parent)==false)
                    continue;
                enemies.Add(card);
        }
        for (int i=0;i<GameModel.AlliesCount();i++)
        {
            ShadowEraCard card = GameModel.GetAlly(i);
				if (card==parent)
					continue;
                if (card.castCost >= parent.attack)
                    continue;
                if (card.CanBeTargetedBy(parent)==false)
                    continue;
                enemies.Add(card);
        }
        return enemies;
    }
    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToEnemy();
    }
    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count>0)
            return true;

        return false;
    }
    public override void OnUseAbility()
    {
        targets[0].Damage(99,0.0f,parent);
    }
    public override ShadowEraCard AI_PickBestTarget()
    {
        ShadowEraCard bestTarget=null;
        int bestScore=-9999;
        // GetAbilityTargets is rebuilt for each loop check and each access.
        for (int i=0;i<GetAbilityTargets().Count;i++)
        {
            ShadowEraCard card = GetAbilityTargets()[i];
            int score=card.castCost+card.curHealth+card.attack;
            // Negating friendly scores makes the weakest own ally the least bad pick, e.g. an
            // enemy scoring 8 beats an own ally at -5.
            if (card.ownerSide==parent.ownerSide)
                score=-score;
            if (score>bestScore)
            {
                bestScore=score;
                bestTarget=card;
            }
        }
        return bestTarget;
    }
}
