/// <summary>
/// Card 61: a common Priest ability, cost 3. It stays in play until the start of its owner's
/// second turn after it is cast. Meanwhile its owner's allies have +1 attack and cannot be
/// targeted during the opponent's turns. Its owner's allies that are on fire when it is cast are
/// destroyed.
/// </summary>
public class PriestAbilityCard61 : SpecificCard {

	private int turnsLeft = 0;

	public PriestAbilityCard61() {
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
	
	public override void OnCast() {
		GameModel.AddItem(parent);
		turnsLeft = 2;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally.isOnFire) {
				ally.Damage(99, 0, GameModel.GetHero(parent));
			}
		}
		UpdateAllies();
	}
	
	private void UpdateAllies() {
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
		}
	}
	
	public override void OnTurnStart() {
		turnsLeft--;
		if (turnsLeft > 0) {
			return;
		}
		MoveCastCardToGraveyard();
		UpdateAllies();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (turnsLeft <= 0 || card.ownerSide != parent.ownerSide || card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 1;
	}
	
	public override bool CanBeTargeted(ShadowEraCard check) {
		if (turnsLeft <= 0 || GameModel.CurSide() == parent.ownerSide) {
			return true;
		}
		return check.ownerSide != parent.ownerSide || check.cardType != CardTypeEnum.Ally;
	}
}
