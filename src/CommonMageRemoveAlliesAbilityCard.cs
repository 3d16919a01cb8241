using UnityEngine;

/// <summary>
/// Common Mage ability, card 44 in the tests, cast cost 4.
/// </summary>
public class CommonMageRemoveAlliesAbilityCard : SpecificCard {

    public CommonMageRemoveAlliesAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
}
