using UnityEngine;

public class ElementalAbilityCard97 : SpecificCard 
{
    public ElementalAbilityCard97()
    {

    }

    public override void Init()
    {
        // Stat-only setup; the effect checked in ex097 is handled elsewhere.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
