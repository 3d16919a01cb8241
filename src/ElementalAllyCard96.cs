using UnityEngine;

public class ElementalAllyCard96 : SpecificCard 
{
    public ElementalAllyCard96()
    {

    }

    public override void Init()
    {
        // Plain stat card: cost 3, attack 3, health 4; its ability behavior lives elsewhere.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
    }
}
