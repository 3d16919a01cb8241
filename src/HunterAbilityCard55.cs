public class HunterAbilityCard55 : SpecificCard {
	
	public HunterAbilityCard55() {
	}
	
	/// <summary>
	/// Sets only the fixed card data on the parent card.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
}
