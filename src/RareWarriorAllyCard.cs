using UnityEngine;

/// <summary>
/// Rare Warrior ally, card 40 in the tests: cost 4, 3 attack, 4 health. While it is its owner's
/// only ally it has +2 attack and +2 max health. The check runs whenever an ally is summoned, so
/// the bonus is lost when another ally joins it and does not come back when that ally dies.
/// </summary>
public class RareWarriorAllyCard : SpecificCard {

    private bool hasBonus = false;

    public RareWarriorAllyCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 3;
        parent.maxHealth = 4; 
    }
    
    public override void OnSummoned(ShadowEraCard card) {
        if (card.ownerSide != parent.ownerSide) {
            return;
        }
        bool alone = GameModel.AlliesCount(parent.ownerSide) == 1;
        if (alone && !hasBonus) {
            parent.baseAttack += 2;
            parent.maxHealth += 2;
            parent.Heal(2);
        } else if (!alone && hasBonus) {
            parent.baseAttack -= 2;
            parent.maxHealth -= 2;
            parent.Damage(2);
        }
        hasBonus = alone;
        parent.UpdateAttack();
    }
}
