public class RareHunterAllyCard60 : SpecificCard {
	
	public RareHunterAllyCard60() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 2;
	}
	
}
