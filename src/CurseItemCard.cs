/*
 * An item that subtracts 1 from the attack of each ally its owner does not own, while it is in
 * play. OnCast puts it in the item row and recomputes enemy allies. OnSummoned recomputes newly
 * summoned opposing cards. OnKilled sets the killed flag first, so the recomputation it then
 * triggers sees a zero modifier.
 */
using UnityEngine;

//Cursed items
//Crystal - All enemy allies get -1 attack while this item is in play.

public class CurseItemCard : SpecificCard {
	/// <summary>
	/// Set by OnKilled and cleared by OnCast. While it is true, GetAttackValueChange returns 0 for
	/// every card.
	/// </summary>
	private bool killed = false;
	public CurseItemCard() {
	}

	public override void Init() {
		parent.castCost = 3;
		parent.isItemCard = true;
	}
	public override int NumberOfTargets () {
		return 0;
	}
	public override bool CanCast() {
		return CanCastOnlyOneItem (100, CardSet.Crystals);
	}

	public override void OnKilled() {
		killed = true;
		parent.StopEffect ("sfx/CursePriest");
		// Both sides are recomputed here, not only the allies that carried the penalty.
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard testCard = GameModel.GetAlly(i);
			
			testCard.UpdateAttack();
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			GameModel.GetEnemyAlly(i).UpdateAttack();
		}
	}
	
	public override void OnSummoned(ShadowEraCard card){
		if (card.ownerSide != parent.ownerSide) {
			card.UpdateAttack();
		}
	}

	public override void OnCast() {
		killed = false;
		GameModel.AddItem (parent);
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard testCard = GameModel.GetEnemyAlly(i);

			testCard.UpdateAttack();
		}
		parent.StartEffect ("sfx/CursePriest");
		
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (killed) {
			return 0;
		}
		if (card.ownerSide == parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return -1;
	}

	public override float AI_ActionScore(){
		if (!CanCast ()) {
			return -100.0f;
		}
		return 100.0f;
	}
}
