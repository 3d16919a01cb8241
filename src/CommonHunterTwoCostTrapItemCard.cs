using UnityEngine;

/// <summary>
/// Common Hunter trap item at two cost, card 52 in the tests.
/// </summary>
public class CommonHunterTwoCostTrapItemCard : SpecificCard {

    public CommonHunterTwoCostTrapItemCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Trap;
        parent.isItemCard = true;
        parent.castCost = 2;
    }
}
