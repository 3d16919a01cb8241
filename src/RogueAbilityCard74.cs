using UnityEngine;

/// <summary>
/// Card 74: a common Rogue ability that costs 3.
/// </summary>
public class RogueAbilityCard74 : SpecificCard
{
    public RogueAbilityCard74 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
