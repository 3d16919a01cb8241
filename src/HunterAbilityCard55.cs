/// <summary>
/// Card 55: an uncommon Hunter item, cost 3. Whenever another of its owner's items is destroyed,
/// its owner draws a card.
/// </summary>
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
		parent.isItemCard = true;
		parent.castCost = 3;
	}
	
	public override void OnCast() {
		GameModel.AddItem(parent);
	}
	
	/// <summary>
	/// The destroyed card is still among its owner's items when this is called.
	/// </summary>
	public override void OnDestroyed(ShadowEraCard card) {
		if (card == parent || card.ownerSide != parent.ownerSide || !GameModel.ItemsContains(card)) {
			return;
		}
		GameModel.Draw(parent.ownerSide);
	}
	
}
