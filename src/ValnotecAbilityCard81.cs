using UnityEngine;

/// <summary>
/// Card 81: a common Valnotec ability that costs 2.
/// </summary>
public class ValnotecAbilityCard81 : SpecificCard
{
    public ValnotecAbilityCard81 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }
}
