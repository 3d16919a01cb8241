/*
 * Attaches this card to the caster's hero, with a visual effect and no target to choose. CanCast
 * refuses while the hero already carries a card with the same card number and set, so a hero holds
 * at most one copy. Detatch removes the card from the host's attachedCards and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAttachedBlessing : SpecificCard
{
    public HeroAttachedBlessing()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 0;
    }

    public override bool CanCast()
    {
        ShadowEraCard hero = GameModel.GetHero();

        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            if (hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet)
            {
                return false;
            }
        }

        return true;
    }

    public override void OnCast()
    {
        ShadowEraCard hero = GameModel.GetHero();
        parent.attachedTo = GameModel.GetHero();
        hero.AttachCard(parent);

        DoEffect("sfx/PriestBuff", parent.attachedTo, 3);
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
}
