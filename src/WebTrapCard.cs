/*
 * A face-down trap in the item row that fires when an opposing ally is summoned during the
 * opponent's turn. It exhausts the ally, leaves the item row, attaches to the ally and starts a
 * web effect. While turnCountdown is positive, CanAttack, CanDefend and CanUseAbility return
 * false. Each OnTurnEnd counts down from 3 and removes the attachment at 0.
 */
using UnityEngine;

//Spider trap
//Trap - When an opponent plays an Ally, exhaust and web it; it cannot attack, defend or use abilities for 3 turn ends
public class WebTrapCard : SpecificCard {
	private int turnCountdown;
	public WebTrapCard () {
	}
	public override void Init() {
		parent.castCost = 2;
		parent.cardType = CardTypeEnum.Trap;
		parent.isPlayedFaceDown = true;
		parent.isItemCard = true;
	}
	public override void OnCast() {
		GameModel.AddItem (parent);
	}
	
	public override void OnSummoned(ShadowEraCard card){
		if (card.summonedAlready) {
			return;
		}
		if (GameModel.CurSide() == parent.ownerSide) {
			return;
		}
		// A null attachedTo means the trap has not fired yet, so only the first qualifying ally is
		// caught.
		if (parent.attachedTo == null && card.ownerSide != parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth > 0  && card.attachedCards.Count == 0){
			turnCountdown = 3;
			card.SetExhausted (true);
			GameModel.RemoveItem(parent);
			parent.attachedTo = card;
			card.AttachCard(parent);
			card.StartEffect("Webs");
		}
	}
	public override void OnTurnEnd() {
		turnCountdown--;
		if (turnCountdown == 0) {
			parent.attachedTo.RemoveAttachedCard(parent);
		}
	}
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		parent.attachedTo.attachedCards.Remove (parent);
		parent.attachedTo.StopEffect("Webs");
		parent.attachedTo = null;
		parent.DestroyCard ();
	}

	public override bool CanAttack(ShadowEraCard check) {
		if (turnCountdown > 0) {
			return false;
		}
		return true;
	}
	
	public override bool CanDefend() {
		if (turnCountdown > 0) {
			return false;
		}
		return true;
	}
	
	public override bool CanUseAbility() {
		if (turnCountdown > 0) {
			return false;
		}
		return true;
	}
}
