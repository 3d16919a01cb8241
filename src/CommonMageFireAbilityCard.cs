using UnityEngine;

/// <summary>
/// Common Mage fire ability, card 43 in the tests, cast cost 4.
/// </summary>
public class CommonMageFireAbilityCard : SpecificCard {

    public CommonMageFireAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
}
