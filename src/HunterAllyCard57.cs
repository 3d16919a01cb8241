public class HunterAllyCard57 : SpecificCard {
	
	public HunterAllyCard57() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
	
}
