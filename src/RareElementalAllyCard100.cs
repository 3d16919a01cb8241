using UnityEngine;

public class RareElementalAllyCard100 : SpecificCard 
{
    public RareElementalAllyCard100()
    {

    }

    public override void Init()
    {
        // Stat-only setup; the energy gained when it kills an ally is handled elsewhere.
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 5;
    }
}
