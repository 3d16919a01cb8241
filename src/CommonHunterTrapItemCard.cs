using UnityEngine;

/// <summary>
/// Common Hunter trap item, card 51 in the tests, cast cost 3. Played face-down next to the hero.
/// When an opponent plays an ally costing 3 or more, that ally goes back to its owner's hand and
/// the trap is destroyed.
/// </summary>
public class CommonHunterTrapItemCard : SpecificCard {

    public CommonHunterTrapItemCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Trap;
        parent.isPlayedFaceDown = true;
        parent.isItemCard = true;
        parent.castCost = 3;
    }
    
    public override void OnCast() {
        GameModel.AddItem(parent);
    }
    
    /// <summary>
    /// Only a fresh summon by the opponent, in the opponent's turn, springs the trap.
    /// </summary>
    public override void OnSummoned(ShadowEraCard card) {
        if (card.summonedAlready || GameModel.CurSide() == parent.ownerSide) {
            return;
        }
        if (card.ownerSide == parent.ownerSide || card.cardType != CardTypeEnum.Ally || card.castCost < 3) {
            return;
        }
        card.ResetCard();
        GameModel.RemoveAlly(card);
        card.ownerSide = card.originalOwner;
        GameModel.AddHand(card);
        parent.Damage(99);
    }
}
