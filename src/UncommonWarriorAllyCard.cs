using UnityEngine;

/// <summary>
/// Uncommon Warrior ally, card 39 in the tests: cost 5, 2 attack, 5 health.
/// </summary>
public class UncommonWarriorAllyCard : SpecificCard {

    public UncommonWarriorAllyCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 5; 
    }
}
