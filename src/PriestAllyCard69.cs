using UnityEngine;

/// <summary>
/// Card 69: an uncommon Priest ally with cost 4, attack 2 and health 5.
/// </summary>
public class PriestAllyCard69 : SpecificCard
{
    public PriestAllyCard69 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

}
