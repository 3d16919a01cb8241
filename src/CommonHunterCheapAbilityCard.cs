using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Common Hunter ability with cast cost 2, card 54 in the tests. Shuffles a chosen card from its
/// owner's hand into the deck, then draws a card.
/// </summary>
public class CommonHunterCheapAbilityCard : SpecificCard {

    public CommonHunterCheapAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }
    
    public override int NumberOfTargets() {
        return 1;
    }
    
    public override void StartTargeting() {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }
    
    /// <summary>
    /// Any other card in the owner's hand.
    /// </summary>
    public override List<ShadowEraCard> GetTargets() {
        List<ShadowEraCard> targets = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.HandCount(); i++) {
            if (GameModel.GetHand(i) != parent) {
                targets.Add(GameModel.GetHand(i));
            }
        }
        return targets;
    }
    
    /// <summary>
    /// Seeded by the deck size, as the other deck shuffles are, so every client gets the same
    /// order.
    /// </summary>
    public override void OnCast() {
        GameModel.RemoveHand(targets[0]);
        GameModel.AddDeck(targets[0]);
        GameModel.ShuffleDeck(GameModel.DeckCount());
        GameModel.Draw(parent.ownerSide);
        MoveCastCardToGraveyard();
    }
}
