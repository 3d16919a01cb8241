public class PriestAbilityCard62 : SpecificCard {

	public PriestAbilityCard62() {
	}

	/// <summary>
	/// Sets only the fixed card data on the parent card.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
}
