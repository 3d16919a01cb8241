using UnityEngine;

/// <summary>
/// Common Mage ability, card 44 in the tests, cast cost 4. Takes the top two allies of the enemy
/// graveyard into its owner's hand.
/// </summary>
public class CommonMageRemoveAlliesAbilityCard : SpecificCard {

    public CommonMageRemoveAlliesAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
    
    public override bool CanCast() {
        for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
            if (GameModel.GetEnemyGraveyard(i).cardType == CardTypeEnum.Ally) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// The top of a graveyard is its last card, so the search runs from the end.
    /// </summary>
    public override void OnCast() {
        int taken = 0;
        for (int i = GameModel.EnemyGraveyardCount() - 1; i >= 0 && taken < 2; i--) {
            ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally) {
                GameModel.RemoveGraveyard(card);
                card.ownerSide = parent.ownerSide;
                GameModel.AddHand(card);
                taken++;
            }
        }
        UpdateHand();
        MoveCastCardToGraveyard();
    }
}
