using UnityEngine;

/// <summary>
/// Uncommon Mage ally, card 46 in the tests: cost 3, 3 attack, 3 health.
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
}
