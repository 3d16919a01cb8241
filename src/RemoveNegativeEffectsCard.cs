/*
 * Clears the negative effects from one hero or ally, either own or enemy. GetTargets lists every
 * such card that the current hero may target and that has negative effects, and CanCast needs the
 * list to be non-empty. OnCast moves this card to the graveyard first and then clears the target's
 * effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class RemoveNegativeEffectsCard : SpecificCard 
{
    public RemoveNegativeEffectsCard()
    {

    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 1;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();

        // The current hero is the one targeting in every check below, including the check on
        // itself.
        ShadowEraCard hero = GameModel.GetHero();
        if (hero != null 
            && hero.CanBeTargetedBy(hero) 
            && hero.HasNegativeEffects())
        {
            ret.Add(hero);
        }

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetAlly(i);
            // Cards without negative effects are left out, so every offered target has something
            // to clear.
            if (card.CanBeTargetedBy(hero)
                && card.HasNegativeEffects())
            {
                ret.Add(card);
            }
        }

        ShadowEraCard enemy = GameModel.GetEnemyHero();
        if (enemy != null 
            && enemy.CanBeTargetedBy(hero) 
            && enemy.HasNegativeEffects())
        {
            ret.Add(enemy);
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyAlly(i);
            if (card.CanBeTargetedBy(hero) 
                && card.HasNegativeEffects())
            {
                ret.Add(card);
            }
        }

        return ret;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        targets[0].RemoveNegativeEffects();
    }
}
