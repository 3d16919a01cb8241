using UnityEngine;

/// <summary>
/// Card 93 data: a common Elemental ability costing 2 that returns allies to decks.
/// </summary>
public class CommonElementalAbilityCard93 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
      }
}
