using UnityEngine;

/// <summary>
/// Uncommon Mage electric item, card 48 in the tests: an ability type with isItemCard set, cast
/// cost 4.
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
}
