using UnityEngine;

/// <summary>
/// Card 84 data: a common Valnotec ability costing 4; the graveyard effect is tested elsewhere.
/// </summary>
public class ValnotecAbilityCard84 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }
}
