using UnityEngine;

/// <summary>
/// Card 89 data: an uncommon Valnotec ability costing 4 that cuts damage to an ally.
/// </summary>
public class UncommonValnotecAbilityCard89 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }
}
