using UnityEngine;

/// <summary>
/// Mage item ability, card 41 in the tests: cast for 3, with an ability cost of 1. While it is in
/// play its owner may view the top card of their deck; the ability shuffles that deck.
/// </summary>
public class CommonMageItemAbilityCard : SpecificCard {

    public CommonMageItemAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 3;
    }
    
    public override bool CanCast() {
        return CanCastOnlyOneItem(41, CardSet.Expansion);
    }
    
    public override void OnCast() {
        GameModel.AddItem(parent);
        GameModel.SetCanViewTopCard(true);
    }
    
    /// <summary>
    /// The owner's side is made current while the view is turned off, so it clears on the right
    /// side even when the item is destroyed in the other player's turn.
    /// </summary>
    public override void OnKilled() {
        int lastSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        GameModel.SetCanViewTopCard(false);
        GameModel.SetCurSide(lastSide);
    }
    
    /// <summary>
    /// Cost of the ability it grants, apart from the cast cost.
    /// </summary>
    public override int AbilityCost() {
        return 1;
    }
    
    public override bool CanUseAbility() {
        return GameModel.DeckCount() > 1;
    }
    
    /// <summary>
    /// Seeded by the deck size, as the other deck shuffles are, so every client gets the same
    /// order.
    /// </summary>
    public override void OnUseAbility() {
        GameModel.ShuffleDeck(GameModel.DeckCount());
        UpdateHand();
    }
}
