/*
 * Gives an ally an ability that returns any attachment on the board to a hand. GetAbilityTargets
 * collects attachments from both sides' allies, CanUseAbility allows use while at least one
 * exists, and OnUseAbility destroys the chosen attachment and moves it from the graveyard into a
 * hand.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttachmentRecallCard : SpecificCard {
	public AttachmentRecallCard() {
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 5;
	}
	
	//----------------------------------------------------------------------------
	// ability
	//----------------------------------------------------------------------------
	
	public override int AbilityCost() {
		return 2;
	}

	// return the number of targets the cards wants
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	// set if the ability can be cast at a given time
	public override bool CanUseAbility() {
		return ( GetAbilityTargets().Count >= 1 );
	}
	
	// get a list of potential targets for our card
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			for ( int n = 0; n < ally.attachedCards.Count; ++n ) {
				targets.Add( ally.attachedCards[n] );
			}
		}
		
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			for ( int n = 0; n < ally.attachedCards.Count; ++n ) {
				targets.Add( ally.attachedCards[n] );
			}
		}
		return targets;
	}

	public override void StartTargeting() {
		// Candidates can sit on either side, so the camera shows the whole board.
		CameraControl.MoveCamera( CameraControl.CameraPosition.All );
	}
	
	// add use logic for abilities here
	public override void OnUseAbility() {
		// Damage comes first so the attachment leaves its host; it is then taken back out of the
		// graveyard and added to a hand.
		targets[0].Damage( 99 );
		GameModel.RemoveGraveyard( targets[0] );
		GameModel.AddHand( targets[0] );
	}
	
	public override ShadowEraCard AI_PickBestTarget() {
		List<ShadowEraCard> targets = GetAbilityTargets();
		for ( int i = 0; i < targets.Count; ++i ) {
			// The AI prefers the first attachment whose owner is the other side, and falls back to
			// the first candidate when all belong to this card's side.
			if ( targets[i].ownerSide != parent.ownerSide ) {
				return targets[i];
			}
		}
		return targets[0];
	}
}
