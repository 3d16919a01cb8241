using UnityEngine;

/// <summary>
/// Card 79: an uncommon Rogue ability that costs 5.
/// </summary>
public class RogueAbilityCard79 : SpecificCard
{
    public RogueAbilityCard79 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }
}
