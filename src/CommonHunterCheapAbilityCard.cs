using UnityEngine;

/// <summary>
/// Common Hunter ability with cast cost 2.
/// </summary>
public class CommonHunterCheapAbilityCard : SpecificCard {

    public CommonHunterCheapAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }
}
