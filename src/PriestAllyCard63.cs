public class PriestAllyCard63 : SpecificCard {

	public PriestAllyCard63() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
}
