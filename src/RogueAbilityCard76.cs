using UnityEngine;

/// <summary>
/// Card 76: an uncommon Rogue ability that costs 4.
/// </summary>
public class RogueAbilityCard76 : SpecificCard
{
    public RogueAbilityCard76 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

}
