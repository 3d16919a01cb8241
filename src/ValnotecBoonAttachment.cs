/*
 * An attachment for the caster's own Valnotec allies. It gives the host +2 attack and, where the
 * host can raise its max health, +3 max health with a matching heal. Detatch undoes this on a
 * living host, then gives each living ally on the owner's side that can raise its max health +1
 * max health and a 1 heal. GetTargets skips hosts already carrying card number 120 of the Crystals
 * set. StartTargeting clears old targets before the choice.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValnotecBoonAttachment : SpecificCard
{
    public ValnotecBoonAttachment()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    /// <summary>
    /// Own Valnotec allies that do not already carry this attachment.
    /// </summary>
    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> tempTargets = new List<ShadowEraCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            if (tempAlly.cardSubType == CardSubType.Valnotec)
            {
                bool approve = false;

                for (int j = 0; j < tempAlly.attachedCards.Count; j++)
                {
                    if (tempAlly.attachedCards[j].cardNumber == 120 && tempAlly.attachedCards[j].cardSet == CardSet.Crystals)
                    {
                        approve = true;
                    }
                }
                if(!approve)
                {
                    tempTargets.Add(tempAlly);
                }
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
        targets[0].AttachCard(parent);
        parent.attachedTo = targets[0];

        // Max health is raised before the heal so the 3 points have room; a 3 of 3 ally becomes 6
        // of 6.
        if (parent.attachedTo.CanIncreaseMaxHealth())
        {
            parent.attachedTo.maxHealth += 3;
            parent.attachedTo.Damage(-3, 2);
        }

        // GetAttackValueChange checks the host's attachedCards, so after attaching, this update
        // picks up the +2.
        parent.attachedTo.UpdateAttack();

        DoEffect("sfx/PriestBuff", targets[0], 3);
    }

    public override void Detatch()
    {
        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }
        ShadowEraCard target = parent.attachedTo;

        // Removed before the attack update below so that the +2 no longer counts.
        target.attachedCards.Remove(parent);

        // Skipped for a host that is dead or already in the graveyard.
        if (target.curHealth > 0 && !GameModel.GraveyardContains(target))
        {
            target.UpdateAttack();

            if (target.CanIncreaseMaxHealth())
            {
                target.maxHealth -= 3;
                // Lowering max health and dealing 3 damage removes the extra points: 6 of 6
                // becomes 3 of 3, and 4 of 6 becomes 1 of 3.
                target.Damage(3, 0, GameModel.GetHero(target));
            }
        }

        int curSide = GameModel.CurSide();
        // Switches to the owner's side for the ally loop, then restores the saved side.
        GameModel.SetCurSide(parent.ownerSide);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            // This includes the host if it is still alive.
            if (tempAlly.curHealth > 0 && tempAlly.CanIncreaseMaxHealth())
            {
                tempAlly.maxHealth++;
                tempAlly.Heal(1);
            }
        }
        GameModel.SetCurSide(curSide);

        parent.DestroyCard();
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (!card.attachedCards.Contains(parent))
        {
            return 0;
        }
        return 2;
    }
}
