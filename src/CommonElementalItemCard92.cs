using UnityEngine;

/// <summary>
/// An ability card flagged as an item, so it stays in play and its ability can be used again.
/// </summary>
public class CommonElementalItemCard92 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 2;
      }
}
