/*
 * Destroys one enemy item with 99 damage and gives its owner a new resource card. The resource's
 * game object is created from the card prefab only when this card has a game object; otherwise the
 * resource is still added, with a null object.
 */
using UnityEngine;
using System.Collections.Generic;

//Mage leech
//Destroy target enemy item. You gain a new resource when this is played.
public class ItemStrikeResourceCard : SpecificCard {
	public ItemStrikeResourceCard() {
	}

	public override void Init() {
		parent.castCost = 4;
	}

	public override int NumberOfTargets() {
		return 1;
	}
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_AllEnemyItemsOnly ();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToEnemy ();
	}
	public override void OnCast() {
		BlockInput (1.0f);
		MoveCameraToEnemy ();
		targets [0].Damage (99);
		
		// ResourcesCount, read before AddResource, picks the position for the new card.
		Vector3 loc = Playmat.ResourcesLocation (parent.ownerSide, GameModel.ResourcesCount());
		GameObject resource = null;
		if (parent.gameObject != null) {
			resource = (GameObject)(GameObject.Instantiate(Resources.Load("card"), loc, Quaternion.identity));
		}
		ShadowEraCard card = new ShadowEraCard ();
		card.SetObject (resource);
		card.SetCard (0, parent.ownerSide);
		card.originalOwner = parent.ownerSide;
		if (resource != null) {
			resource.transform.Rotate(Vector3.forward * 180);
		}
		GameModel.AddResource (card);
		MoveCastCardToGraveyard ();
		BlockInput (1.0f);
	}
	public override bool CanCast() {
		if (GameModel.EnemyItemsCount() > 0) {
			return true;
		}
		return false;
	}
}
