using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An aura attached to the caster's hero. At each turn start it heals the hero by 2, but only while
/// the current side has no allies and the hero is below max health. CanCast refuses while the hero
/// already carries an attachment with card number 119 in the Crystals set. Detatch removes the card
/// from its host's attachedCards and destroys it.
/// </summary>
public class SoleSurvivorAura : SpecificCard
{
    public int turnCount;
    public SoleSurvivorAura()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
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
            if (hero.attachedCards[i].cardNumber == 119 && hero.attachedCards[i].cardSet == CardSet.Crystals)
            {
                return false;
            }
        }

        return true;
    }

    public override void OnCast()
    {
        ShadowEraCard hero = GameModel.GetHero();
        hero.AttachCard(parent);
    }

    public override void OnTurnStart()
    {
        // Both checks use the current side's allies and hero.
        if (GameModel.AlliesCount() == 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth)
        {
            GameModel.GetHero().Damage(-2);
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
}
