using UnityEngine;

public class DeckAbilityCard99 : SpecificCard 
{
    public DeckAbilityCard99()
    {

    }

    public override void Init()
    {
        // Stays in play. At the end of each player's turn, if that player's hero has 3 or more
        // shadow energy, the top card of that player's deck goes to the graveyard.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override void OnTurnEnd()
    {
        MillIfCharged(parent.ownerSide);
    }

    /// <summary>
    /// The owner's turn start is the moment the opponent's turn has ended.
    /// </summary>
    public override void OnTurnStart()
    {
        MillIfCharged(1 - parent.ownerSide);
    }

    /// <summary>
    /// The last card of the deck list is the top, as for Draw.
    /// </summary>
    void MillIfCharged(int side)
    {
        ShadowEraCard hero = side == 0 ? GameModel.GetFirstHero() : GameModel.GetSecondHero();
        if (hero == null || hero.shadowEnergy < 3 || GameModel.DeckCount(side) == 0)
            return;
        ShadowEraCard card = GameModel.model.deck[side][GameModel.DeckCount(side) - 1];
        GameModel.RemoveDeck(card);
        GameModel.AddGraveyard(card);
    }
}
