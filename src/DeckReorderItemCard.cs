/*
 * An item that lets its owner see the top card of the deck while it is in play, and that offers a
 * 1-cost ability moving the deck's last card to the front. OnCast turns top-card viewing on for
 * the current side. OnKilled switches the current side to the owner, turns viewing off and then
 * restores the previous side.
 */
using UnityEngine;
using System.Collections.Generic;

//Wheel of fortune
//Item - While in play, you may view the top card of your deck.
//Ability - Move the last card of your deck to the front.

public class DeckReorderItemCard : SpecificCard {
	public DeckReorderItemCard () {
	}
	
	
	public override void Init()
	{
		parent.castCost = 2;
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
		GameModel.SetCanViewTopCard(true);
	}
	public override void OnKilled(){
		int lastSide = GameModel.CurSide();
		GameModel.SetCurSide (parent.ownerSide);
		GameModel.SetCanViewTopCard(false);
		GameModel.SetCurSide (lastSide);
	}
	
	public override int AbilityCost(){
		return 1;
	}
	public override bool CanUseAbility() {
		if (GameModel.DeckCount() > 1) {
			return true;
		}
		return false;
	}

	public override void OnUseAbility(){
		// The deck is rebuilt by removing the last card and draining the rest from the front. The
		// last card is then added, followed by the drained cards in their old order, so for A, B,
		// C the calls add C, then A, then B.
		ShadowEraCard card = GameModel.GetDeck(GameModel.DeckCount() - 1);
		GameModel.RemoveDeck(card);
		
		List<ShadowEraCard> cachedCards = new List<ShadowEraCard> ();
		while (GameModel.DeckCount() > 0) {
			ShadowEraCard cachedCard = GameModel.GetDeck(0);
			cachedCards.Add(cachedCard);
			GameModel.RemoveDeck(cachedCard);
		}
		
		GameModel.AddDeck (card);
		for (int j = 0; j < cachedCards.Count; j++) {
			GameModel.AddDeck(cachedCards[j]);
		}

		UpdateHand ();
	}
	public override float AI_ActionScore(){
		if (CanCast ()) {
			return 100.0f;
		}
		return -100.0f;
	}
}
