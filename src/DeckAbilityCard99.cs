using UnityEngine;

public class DeckAbilityCard99 : SpecificCard 
{
    public DeckAbilityCard99()
    {

    }

    public override void Init()
    {
        // Stat-only setup; the per-turn deck effect checked in ex099 is handled elsewhere.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
}
