using UnityEngine;

/// <summary>
/// Common Mage ability, card 42 in the tests, cast cost 3.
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
}
