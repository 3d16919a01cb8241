using UnityEngine;

/// <summary>
/// Common Hunter trap item at two cost, card 52 in the tests. Played face-down next to the hero.
/// When an opponent plays an ally costing 2 or less, that ally is destroyed and so is the trap.
/// </summary>
public class CommonHunterTwoCostTrapItemCard : SpecificCard {

    public CommonHunterTwoCostTrapItemCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Trap;
        parent.isPlayedFaceDown = true;
        parent.isItemCard = true;
        parent.castCost = 2;
    }
    
    public override void OnCast() {
        GameModel.AddItem(parent);
    }
    
    /// <summary>
    /// Only a fresh summon by the opponent, in the opponent's turn, springs the trap; 99 damage
    /// destroys the ally.
    /// </summary>
    public override void OnSummoned(ShadowEraCard card) {
        if (card.summonedAlready || GameModel.CurSide() == parent.ownerSide) {
            return;
        }
        if (card.ownerSide == parent.ownerSide || card.cardType != CardTypeEnum.Ally || card.castCost > 2) {
            return;
        }
        card.Damage(99, 0, GameModel.GetHero(parent));
        parent.Damage(99);
    }
}
