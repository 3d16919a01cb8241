/// <summary>
/// Card 60: a rare Hunter ally, cost 1, 1 attack, 2 health. While it is in play, the trap cards in
/// its owner's hand cost 1 less (HandCostReducingAlly).
/// </summary>
public class RareHunterAllyCard60 : HandCostReducingAlly {
	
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
	
	protected override bool IsReduced(ShadowEraCard card) {
		return card.cardType == CardTypeEnum.Trap && card.castCost > 0;
	}
	
}
