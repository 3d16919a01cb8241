using UnityEngine;

/// <summary>
/// Rare Mage ally, card 50 in the tests: cost 5, 3 attack, 5 health. Ice damage does not affect
/// it and it cannot stay frozen. A card it damages in combat is frozen for 1 turn. Fire damage
/// also lowers its base attack by 1.
/// </summary>
public class RareMageAllyCard : SpecificCard {
    
    public RareMageAllyCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 5; 
    }
    
    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
        if (attacker != parent) {
            return;
        }
        target.Freeze(1);
    }
    
    /// <summary>
    /// Ice damage is cancelled in full by returning the whole amount.
    /// </summary>
    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        if (check != parent || damageType != AttackTypeEnum.Ice) {
            return 0;
        }
        return damage;
    }
    
    public override void OnFrozen() {
        parent.frozenCountdown = 0;
        parent.StopEffect("Ice");
    }
    
    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
        if (damagedCard != parent || di.damageType != AttackTypeEnum.Fire) {
            return;
        }
        if (parent.baseAttack > 0) {
            parent.baseAttack--;
        }
        parent.UpdateAttack();
    }
}
