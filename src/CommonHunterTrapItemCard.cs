using UnityEngine;

/// <summary>
/// Common Hunter trap item, card 51 in the tests, cast cost 3.
/// </summary>
public class CommonHunterTrapItemCard : SpecificCard {

    public CommonHunterTrapItemCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Trap;
        parent.isItemCard = true;
        parent.castCost = 3;
    }
}
