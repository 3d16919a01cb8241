/*
 * Defines a shadow ally that, when cast, returns one ally with cast cost 3 or less from either
 * side to its original owner's hand. GetTargets offers only allies whose original owner has room
 * in hand, and StartTargeting shows the whole board. OnCast removes the chosen card, resets it and
 * adds it to the hand, then adds this card to the allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReturnToHandCard : SpecificCard {
	public ReturnToHandCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Ice;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override bool CanCast() {
		return true;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		int[] max = new int[2];
		max[0] = GameModel.MaxHandSize(0);
		max[1] = GameModel.MaxHandSize(1);
		// The caster's side may hold one card over its normal maximum. With a limit of 7 on both
		// sides, the caster's side can take a returned card while holding 7, and the other side
		// only while holding 6 or fewer.
		max[parent.ownerSide]++;
		
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		
		for (int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.castCost > 3) continue;
			// Room is checked for originalOwner, not for the side that controls the ally now.
			if (GameModel.HandCount(ally.originalOwner) >= max[ally.originalOwner]) continue;
			
			cards.Add(ally);
		}
		
		for (int i=0;i<GameModel.EnemyAlliesCount();i++) {
			ShadowEraCard enemyAlly = GameModel.GetEnemyAlly(i);
			
			if (enemyAlly.castCost > 3) continue;
			if (GameModel.HandCount(enemyAlly.originalOwner) >= max[enemyAlly.originalOwner]) continue;

			cards.Add(enemyAlly);
		}
		
		return cards;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		
		MoveCardOutOfTheWay();
		
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	
	public override void OnCast() {
		if (targets.Count == 1 && targets[0] != null) {
			GameModel.RemoveAlly(targets[0]);
			// ResetCard runs before AddHand, so the card arrives in the hand already reset.
			targets[0].ResetCard();
			GameModel.AddHand(targets[0]);
		}
		
		GameModel.AddAlly(parent);
	}
}
