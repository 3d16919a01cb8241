using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Uncommon Mage resource ability, card 47 in the tests, cast cost 3. It attaches to its owner's
/// hero. The first ability card the owner casts each turn costs 1 less, and the hero takes 1 more
/// damage from each attack.
/// </summary>
public class UncommonMageResourceAbilityCard : SpecificCard {

    private bool usedThisTurn = false;

    public UncommonMageResourceAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
    
    public override int NumberOfTargets() {
        return 1;
    }
    
    public override List<ShadowEraCard> GetTargets() {
        List<ShadowEraCard> targets = new List<ShadowEraCard>();
        ShadowEraCard hero = GameModel.GetHero();
        if (hero == null) {
            return targets;
        }
        for (int i = 0; i < hero.attachedCards.Count; i++) {
            if (hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet) {
                return targets;
            }
        }
        targets.Add(hero);
        return targets;
    }
    
    public override void StartTargeting() {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }
    
    public override void OnCast() {
        parent.attachedTo = targets[0];
        targets[0].AttachCard(parent);
    }
    
    /// <summary>
    /// The discount is spent when a cast pays for an ability card: GameModel.Cast takes the card
    /// out of the hand before it asks for the cost, while a card still in hand is only being
    /// priced.
    /// </summary>
    public override int GetSummoningCostIncrease(ShadowEraCard card) {
        if (usedThisTurn || card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ability) {
            return 0;
        }
        if (!GameModel.HandContains(card)) {
            usedThisTurn = true;
        }
        return -1;
    }
    
    public override void OnTurnStart() {
        usedThisTurn = false;
    }
    
    /// <summary>
    /// A negative reduction adds damage to attacks on the hero it is attached to.
    /// </summary>
    public override int GetAttackDamageReduction(ShadowEraCard check, int dmg) {
        if (check != parent.attachedTo) {
            return 0;
        }
        return -1;
    }
}
