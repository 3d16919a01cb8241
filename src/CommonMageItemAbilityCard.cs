using UnityEngine;

/// <summary>
/// Mage item ability, card 41 in the tests: cast for 3, with an ability cost of 1.
/// </summary>
public class CommonMageItemAbilityCard : SpecificCard {

    public CommonMageItemAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 3;
    }
    
    /// <summary>
    /// Cost of the ability it grants, apart from the cast cost.
    /// </summary>
    public override int AbilityCost() {
        return 1;
    }
}
