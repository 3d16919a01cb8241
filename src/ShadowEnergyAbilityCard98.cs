using UnityEngine;

public class ShadowEnergyAbilityCard98 : SpecificCard 
{
    public ShadowEnergyAbilityCard98()
    {

    }

    public override void Init()
    {
        // Stat-only setup; the shadow energy effect checked in ex098 is handled elsewhere.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
