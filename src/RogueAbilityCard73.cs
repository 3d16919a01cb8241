using UnityEngine;

/// <summary>
/// Card 73: a common Rogue ability that costs 4.
/// </summary>
public class RogueAbilityCard73 : SpecificCard
{
    public RogueAbilityCard73 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
}
