/// <summary>
/// Card 56: an uncommon Hunter item, cost 3. At the start of its owner's turn, if the opponent has
/// more resources than at the end of the owner's last turn (a card was sacrificed meanwhile), the
/// owner draws a card.
/// </summary>
public class HunterAbilityCard56 : SpecificCard {
	
	private int enemyResources;
	
	public HunterAbilityCard56() {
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
		enemyResources = GameModel.EnemyResourcesCount();
	}
	
	/// <summary>
	/// Turn hooks run with the owner's side current, so the enemy resources are the opponent's.
	/// </summary>
	public override void OnTurnEnd() {
		enemyResources = GameModel.EnemyResourcesCount();
	}
	
	public override void OnTurnStart() {
		if (GameModel.EnemyResourcesCount() > enemyResources) {
			GameModel.Draw(parent.ownerSide);
		}
	}
	
}
