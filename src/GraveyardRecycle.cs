/*
 * Moves every graveyard card back into the deck, then shuffles the deck and destroys this card's
 * game object instead of sending the card to the graveyard. The move happens only if the first
 * graveyard card can be targeted by the owner's hero; the shuffle happens either way. The AI
 * values the card only with at least 5 cards in the graveyard, scoring 4 per card.
 */
using UnityEngine;

public class GraveyardRecycle : SpecificCard
{
	public GraveyardRecycle() {}

	public override void Init()                 { parent.castCost = 5;}
    public override bool CanCast()
    {
        if (GameModel.GraveyardCount() > 0) { return true; }
        return false;
    }
	public override void OnCast()               
    {
        MoveCardOutOfTheWay();
        if (GameModel.GraveyardCount() > 0 && GameModel.GetGraveyard(0).CanBeTargetedBy(GameModel.GetHero(parent)))
        {
            
            // Index 0 is read and removed on each pass, so the loop ends once the count reaches
            // zero.
            while (GameModel.GraveyardCount() > 0)
            {
                ShadowEraCard temp = GameModel.GetGraveyard(0);
                GameModel.RemoveGraveyard(temp);
                GameModel.AddDeck(temp);

            }
            


        }
        GameModel.ShuffleDeck(GameModel.DeckCount());

        if (parent.gameObject != null) { GameObject.Destroy(parent.gameObject); }
    }
    public override float AI_ActionScore()
    {

        if (GameModel.GraveyardCount() < 5) { return -100; }
        // For example, 6 graveyard cards give a score of 24.
        return GameModel.GraveyardCount() * 4;
    }
}
