using UnityEngine;

/// <summary>
/// Card 88 data: an uncommon Valnotec ability costing 4 that sets a hand card's cost to zero.
/// </summary>
public class UncommonValnotecAbilityCard88 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }
}
