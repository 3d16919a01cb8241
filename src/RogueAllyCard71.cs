using UnityEngine;

/// <summary>
/// Card 71: a common Rogue ally with cost 3, attack 3 and health 2.
/// </summary>
public class RogueAllyCard71 : SpecificCard
{
    public RogueAllyCard71 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 2;
    }

}
