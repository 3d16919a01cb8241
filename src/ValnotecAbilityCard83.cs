using UnityEngine;

/// <summary>
/// Card 83 data: a common Valnotec ability costing 3; its effect is set up elsewhere.
/// </summary>
public class ValnotecAbilityCard83 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
      }
}
