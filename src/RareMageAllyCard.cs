using UnityEngine;

/// <summary>
/// Rare Mage ally, card 50 in the tests: cost 5, 3 attack, 5 health.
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
}
