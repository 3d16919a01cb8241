using UnityEngine;

/// <summary>
/// Common Hunter ability, card 53 in the tests, cast cost 3.
/// </summary>
public class CommonHunterAbilityCard : SpecificCard {

    public CommonHunterAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
