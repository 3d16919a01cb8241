using UnityEngine;

/// <summary>
/// Uncommon Mage resource ability, card 47 in the tests, cast cost 3.
/// </summary>
public class UncommonMageResourceAbilityCard : SpecificCard {

    public UncommonMageResourceAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
