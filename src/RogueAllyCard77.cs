using UnityEngine;

/// <summary>
/// Card 77: an uncommon Rogue ally with cost 4, attack 3 and health 4.
/// </summary>
public class RogueAllyCard77 : SpecificCard
{
    public RogueAllyCard77 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 3;
        parent.maxHealth = 4;
    }
}
