/*
 * Removes every copy of one chosen card, matched by card number and set, from a graveyard, and
 * destroys their game objects. The targets are the cards in the current side's graveyard and in
 * the enemy graveyard that the hero may target. The target's owner decides which graveyard is
 * scanned. Purging the caster's own graveyard also gives its hero 1 shadow energy, while purging
 * the enemy's gives nothing. The cast card goes to the graveyard last.
 */
using System.Collections.Generic;
using UnityEngine;

public class GraveyardPurgeCard : SpecificCard 
{
    public GraveyardPurgeCard()
    {

    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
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

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            ShadowEraCard card = GameModel.GetGraveyard(i);
            if (card.CanBeTargetedBy(GameModel.GetHero()))
            {
                ret.Add(card);
            }
        }

        for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
            if (card.CanBeTargetedBy(GameModel.GetHero()))
            {
                ret.Add(card);
            }
        }

        return ret;
    }

    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
    }

    public override void OnCast()
    {
        GraveyardListDisplay.CloseGraveyard();

        // Number and set are copied first because targets[0] is itself one of the matches and gets
        // removed inside the loop.
        int cardNumber = targets[0].cardNumber;
        CardSet cardSet = targets[0].cardSet;
        // get source list
        if (targets[0].ownerSide == GameModel.CurSide())
        {
            for (int i = 0; i < GameModel.GraveyardCount(); i++)
            {
                ShadowEraCard card = GameModel.GetGraveyard(i);
                if (card.cardNumber == cardNumber 
                    && card.cardSet == cardSet)
                {
                    GameModel.RemoveGraveyard(card);
                    if (card.gameObject != null)
                    {
                        GameObject.Destroy(card.gameObject);
                    }
                    // Removal shifts later cards down by one, so i steps back to test the card
                    // that moved into slot i. For example, with matches at 2 and 3, removing 2
                    // moves the other match into slot 2, and slot 2 is checked again.
                    i--;
                }
            }
            // The hero gains 1 energy however many copies were removed.
            GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 1);
        }
        else
        {
            for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
            {
                ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
                if (card.cardNumber == cardNumber 
                    && card.cardSet == cardSet)
                {
                    GameModel.RemoveGraveyard(card);
                    if (card.gameObject != null)
                    {
                        GameObject.Destroy(card.gameObject);
                    }
                    i--;
                }
            }
        }

        MoveCastCardToGraveyard();
    }
}
