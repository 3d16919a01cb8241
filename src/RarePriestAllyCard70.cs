using UnityEngine;

/// <summary>
/// Card 70: a rare Priest ally with cost 5, attack 2 and health 6.
/// </summary>
public class RarePriestAllyCard70 : SpecificCard
{
    public RarePriestAllyCard70 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 6;
    }

}
