using UnityEngine;
using System.Collections.Generic;

public class LowCostItemBanishCard : SpecificCard {
	public LowCostItemBanishCard() {
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 5;
	}
	
	//----------------------------------------------------------------------------
	// cast
	//----------------------------------------------------------------------------
	
	// override this to set the number of targets your card needs at cast
	public override int NumberOfTargets() {
		return 1;
	}
	
	// get if this card can cast (defaults to true)
	public override bool CanCast() {
		// Always castable, even with no eligible item, so the card can still be played as a plain
		// ally.
		return true;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> candidates = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.EnemyItemsCount(); ++i ) {
			ShadowEraCard check = GameModel.GetEnemyItem( i );
			// Only enemy item cards costing 4 or less qualify; CanBeTargetedBy isn't checked here.
			if ( check.isItemCard && check.castCost <= 4 ) {
				candidates.Add( check );
			}
		}
		return candidates;
	}

	// do something when we are cast (like add it to a list!)
	public override void OnCast() {
		// With no target, as after cancelling, the card enters play as an ally; with a target it
		// destroys that item and goes to the graveyard.
		if ( targets.Count == 0 || targets[0] == null ) {
			GameModel.AddAlly( parent );
		} else {
			targets[0].Damage( 99 );
			MoveCastCardToGraveyard();
		}
	}
    
    //-----------------------------------------
	// ability
	//-----------------------------------------
	
	// return the number of targets the cards wants
	public override int NumberOfAbilityTargets() {
		return 0;
	}
	
	public override bool CanUseAbility() {
		return false;
	}
}
