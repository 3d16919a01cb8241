using System.Collections.Generic;

/// <summary>
/// Casting this ally lets the player pick one card from hand and swap it into the deck. OnCast
/// empties the deck into a temporary list, adds the chosen card, re-adds the earlier deck cards in
/// their old order, then draws one card for the owner. The ally enters play whether or not a target
/// was chosen. StartTargeting clears targets first, so OnCast only ever sees this casting's pick.
/// </summary>
public class DeckSwapAlly : SpecificCard {

  public DeckSwapAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 4;
    parent.attack = 1;
    parent.maxHealth = 6;
  }

  public override bool CanCast() {
    return true;
  }

  public override int NumberOfTargets() {
    return 1;
  }

  public override void StartTargeting() {
    // Clears leftovers from an earlier targeting so the count check in OnCast reflects only this
    // choice.
    targets.Clear();
    MoveCardOutOfTheWay();
    MoveCameraToPlayer();
  }

  public override List<ShadowEraCard> GetTargets() {
    // This local list hides the targets field; every card in hand is offered.
    List<ShadowEraCard> targets = new List<ShadowEraCard>();
    for (int i=0; i<GameModel.HandCount(); i++) {
      targets.Add (GameModel.GetHand(i));
    }
    return targets;
  }

  public override void OnCast() {
    // A cancelled pick or a null target skips the swap and the draw, but the ally is still added
    // below.
    if (targets.Count == 1 && targets[0] != null) {
      List<ShadowEraCard> looked = new List<ShadowEraCard>();
      // GetDeck(0) is read and removed each pass, so the loop ends once DeckCount reaches 0, and
      // looked keeps the original order.
      while (GameModel.DeckCount() > 0) {
        ShadowEraCard remove = GameModel.GetDeck(0);
        looked.Add (remove);
        GameModel.RemoveDeck(remove);
      }
      GameModel.RemoveHand(targets[0]);
      GameModel.AddDeck(targets[0]);
      for (int i=0; i<looked.Count; i++) {
        GameModel.AddDeck(looked[i]);
      }
      // The test expects the drawn card to be the earlier deck card, with the swapped card left in
      // the deck.
      GameModel.Draw(parent.ownerSide);
    }
    GameModel.AddAlly(parent);
  }
}
