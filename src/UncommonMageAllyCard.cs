using UnityEngine;

/// <summary>
/// Uncommon Mage ally, card 46 in the tests: cost 3, 3 attack, 3 health. When it is summoned, both
/// heroes gain 1 shadow energy and the enemy hero takes 1 damage.
/// </summary>
public class UncommonMageAllyCard : SpecificCard {

    public UncommonMageAllyCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 3; 
    }
    
    /// <summary>
    /// Only a fresh summon counts, not a return to play. The owner's side is made current so the
    /// enemy hero is the owner's enemy.
    /// </summary>
    public override void OnSummoned(ShadowEraCard card) {
        if (card != parent || parent.summonedAlready) {
            return;
        }
        int lastSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        ShadowEraCard hero = GameModel.GetHero();
        if (hero != null) {
            hero.SetShadowEnergy(hero.shadowEnergy + 1);
        }
        hero = GameModel.GetEnemyHero();
        if (hero != null) {
            hero.SetShadowEnergy(hero.shadowEnergy + 1);
            hero.Damage(1, 0, parent);
        }
        GameModel.SetCurSide(lastSide);
    }
}
