using UnityEngine;

/// <summary>
/// Uncommon Mage control ability, card 45 in the tests, cast cost 5.
/// </summary>
public class UncommonMageControlAbilityCard : SpecificCard {

    public UncommonMageControlAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }
}
