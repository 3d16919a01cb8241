using UnityEngine;

/// <summary>
/// Card 78: an uncommon Rogue ability that costs 4.
/// </summary>
public class RogueAbilityCard78 : SpecificCard
{
    public RogueAbilityCard78 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
}
