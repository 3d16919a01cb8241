/*
 * An item that, while it is in the item row, makes CanViewEnemyHand return true for its owner's
 * side and false for the other side. CanCast refuses a second copy when an item with the same card
 * number and set is already in play.
 */
using UnityEngine;

//Sage's Stone
//While you control this item, you may look at your opponents hand

public class EnemyHandViewerItemCard : SpecificCard {
	public EnemyHandViewerItemCard () {
	}

	public override void Init()
	{
		parent.castCost = 3;
		parent.isItemCard = true;
	}

	public override bool CanCast() {
		for (int i=0; i<GameModel.ItemsCount(); i++) {
			if (GameModel.GetItems(i).cardNumber == parent.cardNumber && GameModel.GetItems(i).cardSet == parent.cardSet){
				return false;
			}
		}
		return true;
	}
	
	public override void OnCast(){
		GameModel.AddItem(parent);
	}
	public override float AI_ActionScore(){
		if (CanCast ()) {
			return 100.0f;
		}
		return -100.0f;
	}

	public override bool CanViewEnemyHand(int checkSide) {
		if (checkSide == parent.ownerSide) {
			return true;
		}
		return false;
	}
}
