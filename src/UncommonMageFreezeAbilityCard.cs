using UnityEngine;

/// <summary>
/// Uncommon Mage freeze ability, card 49 in the tests, cast cost 5.
/// </summary>
public class UncommonMageFreezeAbilityCard : SpecificCard {

    public UncommonMageFreezeAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }
}
