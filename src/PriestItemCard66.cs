/// <summary>
/// Card 66: an uncommon Priest item, cost 3. Whenever an ability card picks a target, from either
/// side, both heroes take 2 damage and this item's owner draws a card.
/// </summary>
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
	
	public override void OnCast() {
		GameModel.AddItem(parent);
	}
	
	public override void OnTargeted(ShadowEraCard targeter, ShadowEraCard target) {
		if (targeter.cardType != CardTypeEnum.Ability || targeter == parent) {
			return;
		}
		if (GameModel.GetHero() != null) {
			GameModel.GetHero().Damage(2, 0, parent);
		}
		if (GameModel.GetEnemyHero() != null) {
			GameModel.GetEnemyHero().Damage(2, 0, parent);
		}
		GameModel.Draw(parent.ownerSide);
	}
}
