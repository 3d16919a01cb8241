/*
 * A spell that heals the caster's hero by 4, removes the hero's attachments owned by the other
 * side, and calls RemoveNegativeEffects. It can be cast when the hero is hurt or carries at least
 * one attachment not owned by the hero's side. The AI scores it 100 under 15 health, 20 otherwise,
 * and -100 when it cannot be cast.
 */
using UnityEngine;

public class PurifyingSpell : SpecificCard
{
    public PurifyingSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        ShadowEraCard hero = GameModel.GetHero();

        if (hero.curHealth < hero.maxHealth)
        {
            return true;
        }

        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            if (hero.attachedCards[i].ownerSide != hero.ownerSide)
            {
                return true;
            }
        }
        return false;
    }

    public override int NumberOfTargets()
    {
        return 0;
    }

    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
        ShadowEraCard hero = GameModel.GetHero();

        hero.Damage(-4, 0);

        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            ShadowEraCard tempAttach = hero.attachedCards[i];

            if (tempAttach.ownerSide != parent.ownerSide)
            {
                hero.RemoveAttachedCard(tempAttach);
                // After a removal the next card moves down into this slot. Stepping i back makes
                // the loop check that slot again instead of skipping the moved card.
                i--;
            }
        }

        hero.RemoveNegativeEffects();

        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        if (!CanCast())
        {
            return -100;
        }

        if (GameModel.GetHero().curHealth < 15)
        {
            return 100;
        }

        return 20;
    }
}
