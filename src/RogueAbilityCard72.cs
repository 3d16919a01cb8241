using UnityEngine;

/// <summary>
/// Card 72: a common Rogue ability that costs 3.
/// </summary>
public class RogueAbilityCard72 : SpecificCard
{
    public RogueAbilityCard72 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
