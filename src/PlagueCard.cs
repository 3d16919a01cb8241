/*
 * Plays the effect, and when it finishes, OnEffectDone removes resources from the front of both
 * rows and destroys their objects before moving the card to the graveyard.
 */
using UnityEngine;

//Plague
//You lose one resource; the opponent loses up to two resources but keeps at least two.

public class PlagueCard : SpecificCard {
	public PlagueCard() {
	}
	// Use this for initialization
	public override void Init() {
		parent.castCost = 4;
	}

	
	public override void OnCast() {
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		DoEffect ("sfx/PlaguePriest", null, 4.0f, new Gameplay.CallbackFunction(OnEffectDone), false);
	}
	
	public void OnEffectDone() {
		//discard from resources
		if (GameModel.ResourcesCount() > 0) {
			int removeFirst = 1;	
			for(int i = 0; i < removeFirst; i++) {
				ShadowEraCard card = GameModel.GetResource(0);
				GameModel.RemoveResource(card);
				if (card.gameObject != null) {
					GameObject.Destroy(card.gameObject);
				}
			}
		}
		

		if (GameModel.EnemyResourcesCount() > 0) {
			// The enemy keeps max(2, count-2). With 5 resources it keeps 3 and loses 2; with 3 it
			// keeps 2 and loses 1; with 2 or fewer, removeFirst is 0 or negative, so nothing is
			// removed.
			int last = Mathf.Max(2, GameModel.EnemyResourcesCount() - 2);
			int removeFirst = GameModel.EnemyResourcesCount() - last;
			for(int i = 0; i < removeFirst; i++) {
				ShadowEraCard card = GameModel.GetEnemyResource(0);
				GameModel.RemoveResource(card);
				if (card.gameObject != null) {
					GameObject.Destroy(card.gameObject);
				}
			}
		}
		
		MoveCastCardToGraveyard ();
	}
	public override bool CanCast() {
		if (GameModel.ResourcesCount() > 0 || GameModel.EnemyResourcesCount() > 0) {
			return true;
		}
		return false;
	}
}
