using UnityEngine;

/// <summary>
/// Uncommon Warrior ally, card 39 in the tests: cost 5, 2 attack, 5 health. After a combat it
/// fought in, attacking or defending, it deals 2 more damage to the card it fought if both are
/// still alive.
/// </summary>
public class UncommonWarriorAllyCard : SpecificCard {

    public UncommonWarriorAllyCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 5; 
    }
    
    public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target) {
        ShadowEraCard other = null;
        if (attacker == parent) {
            other = target;
        } else if (target == parent) {
            other = attacker;
        }
        if (other == null) {
            return;
        }
        if (parent.curHealth <= 0 || GameModel.GraveyardContains(parent)
            || other.curHealth <= 0 || GameModel.GraveyardContains(other)) {
            return;
        }
        other.Damage(2, 0, parent);
    }
}
