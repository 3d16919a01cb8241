using UnityEngine;

//Lurker relics
//Crystal - When played, draw a card. Until the end of the turn each friendly ally gets +1 attack and you may look at your opponents hand.
public class CrystalDrawItemCard : SpecificCard {
	public CrystalDrawItemCard () {
	}
	public override void Init() {
		parent.castCost = 3;
	}
	public override bool CanCast() {
		return CanCastOnlyOneItem (102, CardSet.Crystals);
	}
	public override void OnCast() {
		GameModel.AddItem (parent);
		// The draw goes to the current side.
		GameModel.Draw (GameModel.CurSide());
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			GameModel.GetAlly(i).UpdateAttack();
		}
	}

	public override void OnSummoned(ShadowEraCard card){
		if (card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally) {
			card.UpdateAttack();
		}
	}
	/// <summary>
	/// CurSide is switched to the owner so its allies lose the +1, then restored.
	/// </summary>
	public override void OnKilled() {
		int currentSide = GameModel.CurSide();
		GameModel.SetCurSide (parent.ownerSide);
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			GameModel.GetAlly(i).UpdateAttack();
		}
		GameModel.SetCurSide (currentSide);
	}
	/// <summary>
	/// At turn end the card goes to the graveyard and the bonus is removed, so it lasts one turn.
	/// </summary>
	public override void OnTurnEnd() {
		GameModel.AddGraveyard (parent);
		OnKilled();
	}

	/// <summary>
	/// +1 only for the owner's allies.
	/// </summary>
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 1;
	}
	
	public override bool CanViewEnemyHand(int checkSide) {
		if (checkSide == parent.ownerSide) {
			return true;
		}
		return false;
	}
}
