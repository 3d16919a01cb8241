public class HunterAllyCard58 : SpecificCard {
	
	public HunterAllyCard58() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
}
