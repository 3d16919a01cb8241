using UnityEngine;

/// <summary>
/// Common Mage ability, card 42 in the tests, cast cost 3. It attaches to its owner's equipped
/// weapon, one per weapon; whenever that weapon's hero deals combat damage with it, the damaged
/// card is frozen for 2 turns.
/// </summary>
public class CommonMageAbilityCard : SpecificCard {

    public CommonMageAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
    
    /// <summary>
    /// Only one weapon can be equipped, so it needs no target choice.
    /// </summary>
    private ShadowEraCard Weapon() {
        ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
        if (weapon == null) {
            return null;
        }
        for (int i = 0; i < weapon.attachedCards.Count; i++) {
            if (weapon.attachedCards[i].cardNumber == parent.cardNumber && weapon.attachedCards[i].cardSet == parent.cardSet) {
                return null;
            }
        }
        return weapon;
    }
    
    public override bool CanCast() {
        return Weapon() != null;
    }
    
    public override void OnCast() {
        ShadowEraCard weapon = Weapon();
        parent.attachedTo = weapon;
        weapon.AttachCard(parent);
    }
    
    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
        if (parent.attachedTo == null || attacker != GameModel.GetHero(parent.attachedTo)) {
            return;
        }
        if (GameModel.GetWeapon(attacker) != parent.attachedTo) {
            return;
        }
        target.Freeze(2);
    }
}
