/*
 * A spell that makes an enemy ally attack its own hero and then deals 99 damage to that ally. If
 * the ally cannot attack, or its hero cannot be targeted or attacked, the ally just takes 99
 * damage. Otherwise the card attaches to the ally and plays an animation whose callback,
 * AnimationDone, starts the attack. The damage follows after a delay: it is passed straight to
 * Damage when the card has no game object, and handled by a coroutine when it has one. attachedTo
 * carries the ally through all these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MindControlSpell : SpecificCard
{
    public MindControlSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 5;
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
        return GetTargets_EnemyAllies();
    }

    public override void OnCast()
    {
        // GetHero(target) gives the hero of the ally's side, which is the hero the ally will
        // attack.
        ShadowEraCard targetHero = GameModel.GetHero(targets[0]);

        if (!targets[0].CanAttack() || !targetHero.CanBeTargetedBy(parent) || !targetHero.CanBeAttacked())
        {
            targets[0].Damage(99, 0, GameModel.GetHero());
            return;
        }

        bool side = true;

        // side is true only when side 0 is the current side, and it is passed to DoEffect.
        if (GameModel.CurSide() != 0)
        {
            side = false;
        }

        parent.attachedTo = targets[0];
        parent.attachedTo.AttachCard(parent);

        DoEffect("sfx/MindControl", targets[0], 2, AnimationDone, side);
    }

    public void AnimationDone()
    {
        // The controlled ally attacks the caster's enemy hero, which is the ally's own hero.
        GameModel.Attack(parent.attachedTo, GameModel.GetEnemyHero());

        if (parent.gameObject == null)
        {
            // The wait is 6, or 11 when the enemy hero has a weapon; DelayedDamage uses the same
            // rule.
            float delay = 6;
            if (GameModel.GetWeapon(GameModel.GetEnemyHero()) != null)
            {
                delay = 11;
            }
            BlockInput(delay);

            // Damage is skipped if the ally is gone, or is already in the enemy hand or the
            // graveyard.
            if (parent.attachedTo != null && !GameModel.EnemyHandContains(parent.attachedTo) &&
                !GameModel.GraveyardContains(parent.attachedTo))
            {
                parent.attachedTo.Damage(99, delay, GameModel.GetHero());
            }
        }
        else
        {
            // With a game object, the damage waits in a coroutine started on GameModel.game
            // instead of passing the delay to Damage.
            GameModel.game.StartCoroutine(DelayedDamage());
        }
    }

    public IEnumerator DelayedDamage()
    {
        float delay = 6;
        if (GameModel.GetWeapon(GameModel.GetEnemyHero()) != null)
        {
            delay = 11;
        }
        BlockInput(delay);
        // The ally is checked again after the wait, because it may have died or returned to hand
        // in the meantime.
        yield return new WaitForSeconds(delay);
        if (parent.attachedTo != null && !GameModel.EnemyHandContains(parent.attachedTo) &&
            !GameModel.GraveyardContains(parent.attachedTo))
        {
            parent.attachedTo.Damage(99, 0, GameModel.GetHero());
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
        if (!CanCast())
        {
            return -100;
        }

        ShadowEraCard tempTarget = AI_PickBestTarget();

        // Worth casting only when the chosen target's cast cost and health are both at least 3; a
        // 3-cost ally with 2 health scores -100.
        if (tempTarget.castCost >= 3 && tempTarget.curHealth >= 3)
        {
            return 100;
        }

        return -100;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> tempTargets = GetTargets();
        ShadowEraCard bestTarget = tempTargets[0];
        // Picks the highest health + attack + cast cost, so (2, 3, 4) = 9 beats (5, 1, 2) = 8. It
        // reads tempTargets[0], so the list must not be empty; AI_ActionScore checks CanCast
        // first.
        int bestTargetInt = -99;

        for (int i = 0; i < tempTargets.Count; i++)
        {
            int tempInt = tempTargets[i].curHealth + tempTargets[i].attack + tempTargets[i].castCost;

            if (tempInt > bestTargetInt)
            {
                bestTarget = tempTargets[i];
                bestTargetInt = tempInt;
            }
        }

        return bestTarget;
    }
}
