/*
 * An attachment that makes an enemy ally attack one of its own attack targets, then disables that
 * ally for 1 and deals 99 damage to this card. The target is picked from an index derived from
 * GameManager.mid or qid, not chosen by a player. OnCast attaches, starts the attack and sets a
 * delay scaled by game speed. OnUpdate counts that delay down each frame and applies the disable
 * once it reaches 0. GetTargets skips allies that already carry a card with this card's number and
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParasiteAttachment : SpecificCard
{
    /// <summary>
    /// Time left before OnUpdate applies the disable. Init sets it to 0, so if OnCast makes no
    /// attack, the first update after attaching fires at once.
    /// </summary>
    float delay;
    public ParasiteAttachment()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
        delay = 0;
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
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

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            bool approve = false;
            ShadowEraCard tempAlly = GameModel.GetEnemyAlly(i);

            for (int j = 0; j < tempAlly.attachedCards.Count; j++)
            {
                if (tempAlly.attachedCards[j].cardNumber == parent.cardNumber && tempAlly.attachedCards[j].cardSet == parent.cardSet)
                {
                    approve = true;
                }
            }

            if (!approve && tempAlly.CanBeTargetedBy(parent))
            {
                tempTargets.Add(tempAlly);
            }
        }

        return tempTargets;
    }

    public override void OnCast()
    {
        parent.attachedTo = targets[0];
        parent.attachedTo.AttachCard(parent);

        List<ShadowEraCard> tempTargets = GameModel.GetAttackTargets(parent.attachedTo, false);
        // The host is removed so it cannot be picked to attack itself.
        tempTargets.Remove(parent.attachedTo);

        if (tempTargets.Count > 0 && parent.attachedTo.CanAttack())
        {
            ShadowEraCard tempTarget;

            int targetIndex = 0;

            // Uses mid, or qid when mid is 0, so the same ids and list always give the same index.
            // For example, mid 7 with 3 targets gives (613 + 7) % 3 = 620 % 3 = 2.
            if (GameManager.mid != 0)
            {
                targetIndex = (613 + GameManager.mid) % tempTargets.Count;
            }
            else
            {
                targetIndex = (613 + GameManager.qid) % tempTargets.Count;
            }

            tempTarget = tempTargets[targetIndex];

            GameModel.Attack(parent.attachedTo, tempTarget);

            // With gameSpeed 2 this is 5. If index 0 was picked and the enemy hero has a weapon,
            // it becomes 6 / gameSpeed instead.
            delay = 10 / GameManager.Instance.gameSpeed;

            if (targetIndex == 0 && GameModel.GetWeapon(GameModel.GetEnemyHero()) != null)
            {
                delay = 6 / GameManager.Instance.gameSpeed;
            }

            BlockInput(delay);

            parent.attachedTo.disabledCountdown++;
        }
    }

    public override void OnUpdate(float deltaTime)
    {
        // Nothing counts down until the card is attached.
        if (parent.attachedTo == null)
        {
            return;
        }

        delay -= deltaTime;

        if (delay <= 0)
        {
            parent.attachedTo.Disable(1);
            parent.Damage(99);
        }
    }

    public override void Detatch()
    {
        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }
        ShadowEraCard target = parent.attachedTo;

        target.attachedCards.Remove(parent);
        parent.DestroyCard();
    }

    public override float AI_ActionScore()
    {
        // Scores 100 when the enemy has two or more allies, otherwise 0.
        if (GameModel.EnemyAlliesCount() > 1)
        {
            return 100;
        }

        return 0;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> tempTargets = GetTargets();
        ShadowEraCard bestTarget = null;
        // Prefers the highest attack + health and returns null for an empty list.
        int bestTargetValue = -99;

        for (int i = 0; i < tempTargets.Count; i++)
        {
            int tempValue = tempTargets[i].attack + tempTargets[i].curHealth;

            if (tempValue > bestTargetValue)
            {
                bestTargetValue = tempValue;
                bestTarget = tempTargets[i];
            }
        }


        return bestTarget;
    }
}
