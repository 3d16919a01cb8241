using UnityEngine;

/// <summary>
/// Card 80: a rare Rogue ally with cost 2, attack 1 and health 1.
/// </summary>
public class RareRogueAllyCard80 : SpecificCard
{
    public RareRogueAllyCard80 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 1;
    }
}
