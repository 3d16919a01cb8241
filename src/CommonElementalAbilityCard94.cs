using UnityEngine;

/// <summary>
/// Card 94 data: a common Elemental ability costing 4 that looks at cards in the deck.
/// </summary>
public class CommonElementalAbilityCard94 : SpecificCard
{
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }
}
