public class PriestItemCard66 : SpecificCard {

	public PriestItemCard66() {
	}

	/// <summary>
	/// Marked as an item while its card type stays Ability.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 3;
	}
}
