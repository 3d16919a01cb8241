using UnityEngine;

/// <summary>
/// Uncommon Mage electric item, card 48 in the tests: an ability type with isItemCard set, cast
/// cost 4. While it is in play, electric damage to the opponent's cards is 1 higher. When it is
/// destroyed, the opponent's hero takes 2 damage.
/// </summary>
public class UncommonMageElectricItemCard : SpecificCard {

    public UncommonMageElectricItemCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 4;
    }
    
    public override void OnCast() {
        GameModel.AddItem(parent);
    }
    
    /// <summary>
    /// A negative reduction adds damage.
    /// </summary>
    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        if (damageType != AttackTypeEnum.Electric || check.ownerSide == parent.ownerSide) {
            return 0;
        }
        return -1;
    }
    
    public override void OnDestroyed(ShadowEraCard card) {
        if (card != parent) {
            return;
        }
        ShadowEraCard hero = GameModel.GetEnemyHero();
        if (GameModel.CurSide() != parent.ownerSide) {
            hero = GameModel.GetHero();
        }
        if (hero != null) {
            hero.Damage(2, 0, parent);
        }
    }
}
