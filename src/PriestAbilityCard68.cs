/*
 * Sets the stats of an uncommon Priest ability card that costs 4, overriding only Init.
 */
using UnityEngine;

public class PriestAbilityCard68 : SpecificCard
{
    public PriestAbilityCard68 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

}
