using UnityEngine;

/// <summary>
/// Card 85 data: an uncommon Valnotec ability costing 3 that gives allies more attack.
/// </summary>
public class UncommonValnotecAbilityCard85 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
      }
}
