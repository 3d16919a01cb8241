/*
 * Returns each ally in the graveyard that this card can target to the deck. CanCast requires at
 * least one such ally. OnCast plays the effect on graveyard slot 0, and OnEffectDone does the
 * move.
 */
using UnityEngine;

//Ressurection
//When this card is played, return all allies in the graveyard to the Deck.
public class ResurrectAlliesCard : SpecificCard {
	public ResurrectAlliesCard () {
	}
	// Use this for initialization
	public override void Init() {
		parent.castCost = 3;
	}


	public override bool CanCast() {
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally && GameModel.GetGraveyard(i).CanBeTargetedBy(parent)) {
				return true;
			}
		}
		return false;
	}

	public override void OnCast() {
		MoveCardOutOfTheWay ();
		MoveCameraToPlayer ();
		Gameplay.CallbackFunction cback = new Gameplay.CallbackFunction (OnEffectDone);
		DoEffect ("sfx/RessurectionPriest", GameModel.GetGraveyard(0), 4.0f, cback, false);
	}

	public void OnEffectDone() {
		// Walking backward keeps the indices of the cards not yet visited stable as each card is
		// removed from the graveyard.
		for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--) {
			if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally && GameModel.GetGraveyard(i).CanBeTargetedBy(parent)) {
				ShadowEraCard card = GameModel.GetGraveyard(i);
				GameModel.AddDeck(card);
				GameModel.RemoveGraveyard(card);
			}
		}
		MoveCastCardToGraveyard ();
	}
}
