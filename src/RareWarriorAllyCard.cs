using UnityEngine;

/// <summary>
/// Rare Warrior ally, card 40 in the tests: cost 4, 3 attack, 4 health.
/// </summary>
public class RareWarriorAllyCard : SpecificCard {

    public RareWarriorAllyCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 3;
        parent.maxHealth = 4; 
    }
}
