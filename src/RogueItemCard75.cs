using UnityEngine;

/// <summary>
/// Card 75: an uncommon Rogue item, typed as an Ability with isItemCard set to true.
/// </summary>
public class RogueItemCard75 : SpecificCard
{
    public RogueItemCard75 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 3;
    }
}
