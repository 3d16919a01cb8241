/*
 * Ally with 5 attack and 4 health. When it is summoned for the first time and the hand has room,
 * it moves the last-listed targetable ally card from the graveyard to the hand.
 */
using UnityEngine;
public class RecallAllyCard:SpecificCard
{
    public RecallAllyCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 5;

        parent.attack = 5;

        parent.maxHealth = 4;
    }

    public override void OnSummoned(ShadowEraCard obj)
    {
        if (parent.summonedAlready==true)
            return;
        if (obj!=parent)
            return;
        if (GameModel.HandCount()<GameModel.MaxHandSize())
        {
            int n = GameModel.GraveyardCount();
            // Walks from the end of the graveyard and breaks after one move, so at most one ally
            // returns.
            for (int j=n-1;j>=0;j--)
            {
                ShadowEraCard card=GameModel.GetGraveyard(j);
                if (card.cardType!=CardTypeEnum.Ally)
                    continue;
                if (card.CanBeTargetedBy(parent)==false)
                    continue;
                GameModel.AddHand(card);
                GameModel.RemoveGraveyard(card);
                break;
            }
        }
    }
}
