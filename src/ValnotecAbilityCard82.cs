using UnityEngine;

/// <summary>
/// Card 82: a common Valnotec ability that costs 3.
/// </summary>
public class ValnotecAbilityCard82 : SpecificCard
{
    public ValnotecAbilityCard82 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }
}
