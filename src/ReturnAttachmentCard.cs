/*
 * Returns one attached card to its original owner's hand and deals 1 damage to the hero or ally it
 * was attached to. GetTargets walks the attachments of both heroes and of every ally on both
 * sides. It keeps each attachment that the current hero may target, whose holder may be targeted,
 * and whose owner has room in hand according to CheckHandSize. OnCast moves this card to the
 * graveyard, damages the holder, destroys the attachment with 99 damage, and then moves it from
 * the graveyard into the hand.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReturnAttachmentCard : SpecificCard 
{
    public ReturnAttachmentCard()
    {

    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    /// <summary>
    /// The hand is counted for the original owner, not for whoever holds the card now.
    /// </summary>
    public bool CheckHandSize(ShadowEraCard card)
    {
        // The limit is 8 when the owner is the current side and 7 otherwise, and the count must be
        // below it. For example, the current side with 7 cards passes, while the other side with 7
        // cards fails.
        int limit = 7;
        if (card.originalOwner == GameModel.CurSide())
        {
            limit = 8;
        }
        if (GameModel.HandCount(card.originalOwner) < limit)
        {
            return true;
        }
        return false;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();

        ShadowEraCard hero = GameModel.GetHero();
        if (hero != null)
        {
            for (int i = 0; i < hero.attachedCards.Count; i++)
            {
                ShadowEraCard card = hero.attachedCards[i];
                // For hero attachments the hero itself must be targetable. For ally attachments
                // the outer if makes that same check on the ally.
                if (card.CanBeTargetedBy(hero) 
                    && hero.CanBeTargetedBy(hero)
                    && CheckHandSize(card))
                {
                    ret.Add(card);
                }
            }
        }

        ShadowEraCard enemy = GameModel.GetEnemyHero();
        if (enemy != null)
        {
            for (int i = 0; i < enemy.attachedCards.Count; i++)
            {
                ShadowEraCard card = enemy.attachedCards[i];
                if (card.CanBeTargetedBy(hero)
                    && enemy.CanBeTargetedBy(hero)
                    && CheckHandSize(card))
                {
                    ret.Add(card);
                }
            }
        }

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetAlly(i);
            if (card.CanBeTargetedBy(hero))
            {
                for (int j = 0; j < card.attachedCards.Count; j++)
                {
                    ShadowEraCard card_ = card.attachedCards[j];
                    if (card_.CanBeTargetedBy(hero)
                        && CheckHandSize(card_))
                    {
                        ret.Add(card_);
                    }
                }
            }
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyAlly(i);
            if (card.CanBeTargetedBy(hero))
            {
                for (int j = 0; j < card.attachedCards.Count; j++)
                {
                    ShadowEraCard card_ = card.attachedCards[j];
                    if (card_.CanBeTargetedBy(hero)
                        && CheckHandSize(card_))
                    {
                        ret.Add(card_);
                    }
                }
            }
        }

        return ret;
    }

    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        if (targets[0].attachedTo != null)
        {
            // Only heroes and allies take the 1 damage, and it is dealt with the current hero as
            // the source.
            if (targets[0].attachedTo.cardType == CardTypeEnum.Hero
                || targets[0].attachedTo.cardType == CardTypeEnum.Ally)
            {
                targets[0].attachedTo.Damage(1, 0, GameModel.GetHero());
            }
        }
        // The next two lines take the destroyed attachment from the graveyard into the hand, where
        // ex104 expects to find it.
        targets[0].Damage(99);
        GameModel.RemoveGraveyard(targets[0]);
        GameModel.AddHand(targets[0]);
    }
}
