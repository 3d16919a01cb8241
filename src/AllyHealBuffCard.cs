using UnityEngine;
using System.Collections.Generic;

public class AllyHealBuffCard : SpecificCard {
	public AllyHealBuffCard() {
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 1;
	}
	
	//----------------------------------------------------------------------------
	// ability
	//----------------------------------------------------------------------------
	
	public override int AbilityCost() {
		return 1;
	}

	// set if the ability can be cast at a given time
	public override bool CanUseAbility() {
		// Usable only when at least one targetable friendly ally exists, which may be this card
		// itself.
		return ( GetAbilityTargets().Count >= NumberOfAbilityTargets() );
	}

	// return the number of targets the cards wants
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	// get a list of potential targets for our card
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_FriendlyAllies();
	}

	/// <summary>
	/// Replaces the base version, so the target list isn't cleared here and the camera turns to the
	/// friendly side.
	/// </summary>
	public override void StartTargeting() {
		MoveCameraToPlayer();
	}
	
	// add use logic for abilities here
	public override void OnUseAbility() {
		// Raises base attack and max health by one and heals one so current health goes up too;
		// UpdateAttack refreshes the shown attack.
		targets[0].baseAttack++;
		targets[0].maxHealth++;
		targets[0].Heal( 1 );
		targets[0].UpdateAttack();
		
		
		// Using the ability destroys this card with lethal damage to itself.
		parent.Damage( 99, 0.0f, parent );
	}
}
