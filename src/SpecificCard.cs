/*
 * Holds one card's specific rules and is linked to a ShadowEraCard through parent: subclasses
 * override Init to set stats, then override the hooks for casting, targeting, abilities, combat
 * changes and AI scoring. Targeting follows a set order: StartTargeting clears the picks,
 * GetTargets or GetAbilityTargets supply candidates, SetTarget fills the protected targets list,
 * and OnCast or OnUseAbility read it. Board state is read and changed through the static
 * GameModel. The DoEffect, UpdateHand, BlockInput and HideCard wrappers do nothing when
 * GameModel.game is null, so rules can run without a scene. The query hooks near the end default
 * to true, false or zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecificCard {
	public GameObject cardObj;					// visuals for this card!
	/// <summary>
	/// The card this logic belongs to. Init and the helpers read and write its stats, so it has to
	/// be set before Init runs.
	/// </summary>
	public ShadowEraCard parent;
	
	/// <summary>
	/// Picks shared by the cast and ability paths. SetTarget fills it, StartTargeting and
	/// ClearTargets empty it, and GetTargets_DifferentEnemies uses it to skip cards already chosen.
	/// Several helpers below declare a local list with the same name, which hides this field inside
	/// them.
	/// </summary>
	protected List<ShadowEraCard> targets = new List<ShadowEraCard>(); // cards that we're going to target when we cast!

	// constructor -- also do setup after this (don't add cards here or we'll get infinite loops)
	public SpecificCard() {
	}
	
	public virtual void Init() {	// add cards here (do not call Init from the constructor)
	}
	
	//----------------------------------------------------------------------------
	// updates
	//----------------------------------------------------------------------------

	public virtual void OnUpdate( float deltaTime ) {	// normal update
	}
	
	public virtual void OnTurnStart() {					// called before beginning of the turn -- good for shprocesses
	}
	
	public virtual void OnTurnEnd() {					// called after turn is over -- good for 1 turn only processes
	}
	
	//----------------------------------------------------------------------------
	// effects
	//----------------------------------------------------------------------------
	public void DoEffect( string sfxName, ShadowEraCard effectTarget, float effectTime ) {
		// Scene calls are skipped when no game scene exists, so card logic still runs in the
		// tests.
		if ( GameModel.game != null ) {
			GameModel.game.DoEffect( sfxName, effectTarget, effectTime );
		}
	}

	/// <summary>
	/// Without a scene the callback runs at once, so code chained after the effect still proceeds;
	/// effectTime and isRotated go unused then.
	/// </summary>
	public void DoEffect( string sfxName, ShadowEraCard effectTarget, float effectTime, Gameplay.CallbackFunction callback, bool isRotated ) {
		if ( GameModel.game != null ) {
			GameModel.game.DoEffect( sfxName, effectTarget, effectTime, callback, isRotated );
		} else if ( callback != null ) {
			callback();
		}
	}
	
	//----------------------------------------------------------------------------
	// misc
	//----------------------------------------------------------------------------
	
	public void UpdateHand() {
		if ( GameModel.game != null ) {
			GameModel.game.UpdateHand();
		}
	}
	
	public void BlockInput( float blockTime ) {
		if ( GameModel.game != null ) {
			GameModel.game.BlockInput( blockTime );
		}
	}
	
	public void HideCard() {
		if ( GameModel.game != null ) {
			GameModel.game.HideCard();
		}
	}

	// do something when we are cast (like add it to a list!)
	public virtual void OnCast() {
		// Places the cast card by type. Allies join the ally row. Armor and weapons first deal 99
		// damage, with a 0.50 delay, to each same-type item already held, then join the items. Any
		// other type goes straight to the graveyard. Example: casting a weapon while a weapon is
		// in play damages the old one before the new one is added.
		if ( parent.cardType == CardTypeEnum.Ally ) {
			GameModel.AddAlly( parent );
		} else if ( parent.cardType == CardTypeEnum.Armor ) {
			
			// if we currently have an armor, destroy it
			for ( int i = 0; i < GameModel.ItemsCount(); ++i ) {
				if ( GameModel.GetItems(i).cardType == CardTypeEnum.Armor ) {
					GameModel.GetItems(i).Damage( 99, 0.50f );
				}
			}
			GameModel.AddItem( parent );
		} else if ( parent.cardType == CardTypeEnum.Weapon ) {
			
			// if we currently have a weapon, destroy it
			for ( int i = 0; i < GameModel.ItemsCount(); ++i ) {
				if ( GameModel.GetItems(i).cardType == CardTypeEnum.Weapon ) {
					GameModel.GetItems(i).Damage( 99, 0.50f );
				}
			}
			GameModel.AddItem( parent );
		}
		else { // all other card types just go in the graveyard
			GameModel.AddGraveyard( parent );
		}
	}

	// do something when killed
	public virtual void OnKilled() {
	}

	public virtual bool CanCast() {
		// A card that needs cast targets is blocked only when none are available, and a
		// NumberOfTargets of 0 always allows casting. Example: NumberOfTargets 1 with an empty
		// GetTargets gives false.
		if ( NumberOfTargets() > 0 && GetTargets().Count == 0 ) {
			return false;
		}
		
		return true;
	}

	//----------------------------------------------------------------------------
	// targetting
	//----------------------------------------------------------------------------
	protected void MoveCardOutOfTheWay() {
		// Only tweens when the card has a scene object, which the tests do not create.
		if ( parent.gameObject != null ) {
			sTween.moveTo( parent.gameObject, 0.5f, 0.5f, -300.0f, null, null );
		}
	}

	public virtual void StartTargeting() {
		// Clearing first keeps picks from an earlier targeting out of this one.
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}

	// move camera to the enemy
	protected void MoveCameraToEnemy() {
		// Camera positions are named from side 0's view, so when side 1 is acting, the Enemy and
		// Player positions swap.
		if ( GameModel.CurSide() == 0 ) {
			CameraControl.MoveCamera( CameraControl.CameraPosition.Enemy );
		} else {
			CameraControl.MoveCamera( CameraControl.CameraPosition.Player );
		}
	}
	
	// move camera to the player
	protected void MoveCameraToPlayer() {
		if ( GameModel.CurSide() == 0 ) {
			CameraControl.MoveCamera( CameraControl.CameraPosition.Player );
		} else {
			CameraControl.MoveCamera( CameraControl.CameraPosition.Enemy );
		}
	}
	
	/// <summary>
	/// Hides the card if a scene exists, then adds it to the graveyard and removes it from both the
	/// item and ally rows. It is therefore called the same way whichever row the card was in.
	/// </summary>
	protected void MoveCastCardToGraveyard() {
		if ( GameModel.game ) {
			GameModel.game.HideCard();
		}
		GameModel.AddGraveyard( parent );
		GameModel.RemoveItem( parent );
		GameModel.RemoveAlly( parent );
	}

	// get a list of potential targets for our card
	public virtual List<ShadowEraCard> GetTargets() {
		// Allies and heroes default to targeting every targetable enemy. Other types get an empty
		// list, which keeps CanCast true while NumberOfTargets stays 0.
		if ( parent.cardType == CardTypeEnum.Ally || parent.cardType == CardTypeEnum.Hero ) {
			return GetTargets_AllEnemies();
		}
		
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		return targets;
	}
	
	// get a list of all enemies
	protected List<ShadowEraCard> GetTargets_AllEnemies() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		// The enemy hero is checked for null before use, and each candidate is filtered with
		// CanBeTargetedBy given a null targeter.
		if ( GameModel.GetEnemyHero() != null && GameModel.GetEnemyHero().CanBeTargetedBy(null) ) {
			targets.Add( GameModel.GetEnemyHero() );
		}
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			if ( GameModel.GetEnemyAlly(i).CanBeTargetedBy(null) ) {
				targets.Add( GameModel.GetEnemyAlly(i) );
			}
		}
		return targets;
	}
	
	// get a list pof all enemies items or support ability cards
	protected List<ShadowEraCard> GetTargets_AllEnemyItemsOrSupportAbilities() {
		// Unlike GetTargets_AllEnemyItemsOnly, no isItemCard check is made, so any targetable card
		// in the enemy item row qualifies.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.EnemyItemsCount(); ++i ) {
			ShadowEraCard check = GameModel.GetEnemyItem( i );
			if ( check.CanBeTargetedBy(null) ) {
				targets.Add( check );
			}
		}
		return targets;
	}
	
	// get a list of all enemy item cards only
	protected List<ShadowEraCard> GetTargets_AllEnemyItemsOnly() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.EnemyItemsCount(); ++i ) {
			ShadowEraCard check = GameModel.GetEnemyItem( i );
			if ( check.CanBeTargetedBy(null) && check.isItemCard ) {
				targets.Add( GameModel.GetEnemyItem( i ) );
			}
		}
		return targets;
	}
	
	// get a list of enemy allies
	protected List<ShadowEraCard> GetTargets_EnemyAllies() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			if ( GameModel.GetEnemyAlly(i).CanBeTargetedBy(null) ) {
				targets.Add( GameModel.GetEnemyAlly(i) );
			}
		}
		return targets;
	}

	// get a list of all friendlys
	protected List<ShadowEraCard> GetTargets_AllFriendly() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		// Lists the friendly hero first, then each targetable ally in board order.
		if ( GameModel.GetHero().CanBeTargetedBy(null) ) {
			targets.Add( GameModel.GetHero() );
		}
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			if ( GameModel.GetAlly(i).CanBeTargetedBy(null) ) {
				targets.Add( GameModel.GetAlly(i) );
			}
		}
		return targets;
	}
	// get a list of friendly allies
	protected List<ShadowEraCard> GetTargets_FriendlyAllies() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			if ( GameModel.GetAlly(i).CanBeTargetedBy(null) ) {
				targets.Add( GameModel.GetAlly(i) );
			}
		}
		return targets;
	}
	
	// get a list of friendly allies for attachment
	protected List<ShadowEraCard> GetTargets_FriendlyAllies_ForAttachment() {
		// An ally is left out when it already carries a card with this card's number and set, so a
		// second copy of the same attachment cannot go on it. Example: with two allies where only
		// the first holds a copy, only the second is returned.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			bool hasAttachment = false;
			ShadowEraCard check = GameModel.GetAlly(i);
			for ( int n = 0; n < check.attachedCards.Count; ++n ) {
				if ( check.attachedCards[n].cardNumber == parent.cardNumber && check.attachedCards[n].cardSet == parent.cardSet ) {
					hasAttachment = true;
				}
			}
			
			if ( !hasAttachment && check.CanBeTargetedBy(null) ) {
				targets.Add( check );
			}
		}
		return targets;
	}
	// get a list of enemy allies for attachment
	protected List<ShadowEraCard> GetTargets_EnemyAllies_ForAttachment() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			bool hasAttachment = false;
			ShadowEraCard check = GameModel.GetEnemyAlly(i);
			for ( int n = 0; n < check.attachedCards.Count; ++n ) {
				if ( check.attachedCards[n].cardNumber == parent.cardNumber && check.attachedCards[n].cardSet == parent.cardSet ) {
					hasAttachment = true;
				}
			}
			
			if ( !hasAttachment && check.CanBeTargetedBy(null) ) {
				targets.Add( check );
			}
		}
		return targets;
	}
	// get a list of allies that can be disabled
	protected List<ShadowEraCard> GetTargets_EnemyAllies_ForDisable() {
		// Applies the same targetability filter as GetTargets_EnemyAllies, so it returns the same
		// cards.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			ShadowEraCard check = GameModel.GetEnemyAlly( i );
			if ( check.CanBeTargetedBy( null ) ) {
				targets.Add( check );
			}
		}
		return targets;
	}
	

	// get a list of enemies for attachment
	protected List<ShadowEraCard> GetTargets_AllEnemies_ForAttachment() {
		// Applies the same duplicate-copy rule to the enemy hero first and then to each enemy
		// ally. hasAttachment is reset per ally so the hero's result does not carry over.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		bool hasAttachment = false;
		ShadowEraCard check = GameModel.GetEnemyHero();
		for ( int n = 0; n < check.attachedCards.Count; ++n ) {
			if ( check.attachedCards[n].cardNumber == parent.cardNumber && check.attachedCards[n].cardSet == parent.cardSet ) {
				hasAttachment = true;
			}
		}
			
		if ( !hasAttachment && check.CanBeTargetedBy(null) ) {
			targets.Add( check );
		}
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			hasAttachment = false;
			check = GameModel.GetEnemyAlly(i);
			for ( int n = 0; n < check.attachedCards.Count; ++n ) {
				if ( check.attachedCards[n].cardNumber == parent.cardNumber && check.attachedCards[n].cardSet == parent.cardSet ) {
					hasAttachment = true;
				}
			}
			
			if ( !hasAttachment && check.CanBeTargetedBy(null) ) {
				targets.Add( check );
			}
		}
		return targets;
	}
	
	// get a list of friendlies for attachment
	protected List<ShadowEraCard> GetTargets_AllFriendly_ForAttachment() {
		// The friendly hero and each ally are included by the duplicate-copy rule alone; no
		// CanBeTargetedBy check is applied here.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		bool hasAttachment = false;
		ShadowEraCard check = GameModel.GetHero();
		for ( int n = 0; n < check.attachedCards.Count; ++n ) {
			if ( check.attachedCards[n].cardNumber == parent.cardNumber && check.attachedCards[n].cardSet == parent.cardSet ) {
				hasAttachment = true;
			}
		}
		
		if ( !hasAttachment ) {
			targets.Add( check );
		}
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			hasAttachment = false;
			check = GameModel.GetAlly(i);
			for ( int n = 0; n < check.attachedCards.Count; ++n ) {
				if ( check.attachedCards[n].cardNumber == parent.cardNumber && check.attachedCards[n].cardSet == parent.cardSet ) {
					hasAttachment = true;
				}
			}
			
			if ( !hasAttachment ) {
				targets.Add( check );
			}
		}
		return targets;
	}
	
	// get a list of all allies on both sides
	protected List<ShadowEraCard> GetTargets_AllAllies() {
		// Every friendly ally is included, while enemy allies are added only if targetable.
		List<ShadowEraCard> candidates = new List<ShadowEraCard>();
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			candidates.Add( GameModel.GetAlly(i) );
		}
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			if ( GameModel.GetEnemyAlly(i).CanBeTargetedBy(null) ) {
				candidates.Add( GameModel.GetEnemyAlly(i) );
			}
		}
		return candidates;
	}

	// get enemies that haven't been targetted before this turn
	protected List<ShadowEraCard> GetTargets_DifferentEnemies() {
		// Skips any enemy already in targets, so a multi-target card picks distinct enemies.
		// Example: once the enemy hero is chosen, the next call no longer offers it.
		List<ShadowEraCard> candidates = new List<ShadowEraCard>();
		if ( GameModel.GetEnemyHero().CanBeTargetedBy(null) && !targets.Contains( GameModel.GetEnemyHero() ) ) {
			candidates.Add( GameModel.GetEnemyHero() );
		}
		for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
			if ( GameModel.GetEnemyAlly(i).CanBeTargetedBy(null) && !targets.Contains( GameModel.GetEnemyAlly(i) ) ) {
				candidates.Add( GameModel.GetEnemyAlly(i) );
			}
		}
		return candidates;
	}
	
	//----------------------------------------------------------------------------
	// lower level stuff that you can override
	//----------------------------------------------------------------------------

	// return the number of targets the cards wants
	public virtual int NumberOfTargets() {
		// Zero means casting needs no targets.
		return 0;
	}

	// set the card to be one of our targets
	public virtual void SetTarget( ShadowEraCard obj ) {
		// A card taking one cast target replaces its pick rather than appending, and during an
		// ability use a one-target ability does the same. Cards wanting more keep appending; with
		// NumberOfTargets 2, two calls yield two entries.
		if ( NumberOfTargets() == 1 ) {
			targets.Clear();
		}
		if ( GameModel.isAbility && NumberOfAbilityTargets() == 1 ) {
			targets.Clear();
		}
		targets.Add( obj );
	}
	
	public void ClearTargets() {
		targets.Clear();
	}

	// set the cost for an ability
	public virtual int AbilityCost() {
		// 999 marks a card with no usable ability; AI_ActionScore treats any cost of 999 or more
		// that way.
		return 999;
	}
	
	// set if the ability can be cast at a given time
	public virtual bool CanUseAbility() {
		return true;
	}
	
	// return the number of targets the cards wants
	public virtual int NumberOfAbilityTargets() {
		return 0;
	}

	// get a list of potential targets for our card
	public virtual List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		return targets;
	}
	
	// add use logic for abilities here
	public virtual void OnUseAbility() {
		
	}
	
	// cards should override this to check cards being summoned
	public virtual void OnSummoned( ShadowEraCard card ) {
	}
	
	// overide these for cards with death triggers!
	public virtual void OnDestroyed( ShadowEraCard card ) {
	}
	
	public virtual void OnAttackDamage( ShadowEraCard attacker, ShadowEraCard target ) {
	}
	
	/// <summary>
	/// Permission hooks like this default to true, so only overriding cards restrict play.
	/// </summary>
	public virtual bool CanAttack( ShadowEraCard check ) {
		return true;
	}
	
	public virtual bool CanDefend() {
		return true;
	}
	
	public virtual bool CanBeTargeted( ShadowEraCard check ) {
		return true;
	}
	
	public virtual bool CanOpponentDefend( ShadowEraCard check ) {
		return true;
	}

	/// <summary>
	/// Unparents the scene object so it no longer follows the host's transform, then removes this
	/// card from its host's attachedCards and destroys it. parent.attachedTo must be set.
	/// </summary>
	public virtual void Detatch() {
		if ( parent.gameObject ) {
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove( parent );
		parent.DestroyCard();
	}

	/// <summary>
	/// Uses ability targets when the ability wants any, else cast targets, and returns the first
	/// candidate, or null when there are none.
	/// </summary>
	public virtual ShadowEraCard AI_PickBestTarget() {
		List<ShadowEraCard> potentialTargets = new List<ShadowEraCard>();
		if ( NumberOfAbilityTargets() > 0 ) {
			potentialTargets = GetAbilityTargets();
		} else {
			potentialTargets = GetTargets();
		}
		if ( potentialTargets.Count == 0 ) {
			return null;
		}
		return potentialTargets[0];
	}

	/// <summary>
	/// Scores each candidate by cast cost, with heroes counted as 5. The score doubles when damage
	/// is enough to bring its health to 0, and drops to 1 when the card cannot be damaged. Only a
	/// strictly higher score replaces the best, so ties keep the earliest. Example with damage 3:
	/// an ally costing 2 with 3 health scores 4, and a hero with 20 health scores 5, so the hero
	/// wins. The list must be non-empty, since index 0 is returned when nothing scores above 0.
	/// </summary>
	protected ShadowEraCard BestTargetForDamage( List<ShadowEraCard> targets, int damage ) {
		int bestScore = 0;
		int best = 0;
		for ( int i = 0; i < targets.Count; ++i ) {
			int curScore = 0;
			ShadowEraCard check = targets[i];
			int checkItemCost = check.castCost;
			if ( check.cardType == CardTypeEnum.Hero ) {
				checkItemCost = 5;
			}
			
			curScore += checkItemCost;
			if ( check.curHealth <= damage ) {
				curScore += checkItemCost;
			}
			
			if ( !check.CanBeDamaged() ) {
				curScore = 1;
			}
			
			if ( curScore > bestScore ) {
				best = i;
				bestScore = curScore;
			}
		}
		
		return targets[ best ];
	}
	
	/// <summary>
	/// Picks the candidate with the highest cast cost plus attack among those that can attack.
	/// Example: cost 2 with attack 3 (5) beats cost 4 with attack 0 (4). If none can attack, the
	/// first candidate is returned, so the list must be non-empty.
	/// </summary>
	protected ShadowEraCard BestTargetToDisable( List<ShadowEraCard> targets ) {
		int bestScore = 0;
		int best = 0;
		for ( int i = 0; i < targets.Count; ++i ) {
			ShadowEraCard check = targets[i];
			if ( check.castCost + check.attack > bestScore && check.CanAttack() ) {
				bestScore = check.castCost + check.attack;
				best = i;
			}
		}
		
		return targets[ best ];
	}
	
	public virtual float AI_ActionScore() {
		// Weapons and armor score through AI_ActionScoreHeroItem. Allies without a usable ability
		// score value per cost. From hand, that is attack plus max health over cast cost, with
		// attack counted as 0 if any enemy ally's attack reaches this card's current health. On
		// board, it is attack over cast cost. Example: attack 3, max health 4, cost 3 scores 7/3
		// from hand, or 4/3 if an enemy ally has 4 attack against 4 current health. Other cards
		// score 0.
		if ( parent.cardType == CardTypeEnum.Weapon || parent.cardType == CardTypeEnum.Armor ) {
			return AI_ActionScoreHeroItem();
		} else if ( parent.cardType == CardTypeEnum.Ally && ( !CanUseAbility() || AbilityCost() >= 999 ) ) {
			if ( GameModel.HandContains( parent ) ) {
				int testAttack = parent.attack;
				for ( int i = 0; i < GameModel.EnemyAlliesCount(); ++i ) {
					if ( GameModel.GetEnemyAlly(i).attack >= parent.curHealth ) {
						testAttack = 0;
						break;
					}
				}
				return ((float)testAttack + (float)parent.maxHealth) / (float)parent.castCost;
			} else {
				return (float)parent.attack / (float)parent.castCost;
			}
		}
		return 0;
	}
	
	public float AI_ActionScoreHeroItem() {
		// Casting an item of a type already held scores -100, otherwise 100, which ranks it far
		// below filling an empty slot.
		for ( int i = 0; i < GameModel.ItemsCount(); ++i ) {
			if ( GameModel.GetItems(i).cardType == parent.cardType ) {
				return -100;
			}
		}
		return 100;
	}
	
	public bool CanCastOnlyOneItem( int itemNumber, CardSet aSet ) {
		// Returns false as soon as an item with the same number and set is found, letting a card
		// limit itself to one copy in play; CanCastOnlyOneAlly does the same over allies.
		for ( int i = 0; i < GameModel.ItemsCount(); ++i ) {
			if ( GameModel.GetItems(i).cardNumber == itemNumber && GameModel.GetItems(i).cardSet == aSet ) {
				return false;
			}
		}
		
		return true;
	}
	public bool CanCastOnlyOneAlly( int cardNumber, CardSet aSet ) {
		for ( int i = 0; i < GameModel.AlliesCount(); ++i ) {
			if ( GameModel.GetAlly(i).cardNumber == cardNumber && GameModel.GetAlly(i).cardSet == aSet ) {
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Combat modifiers default to no change; overriding cards return the amount to add or remove,
	/// as BonusVersusHighCostCard returns 1.
	/// </summary>
	public virtual int GetAttackDamageIncrease( ShadowEraCard check, int dmg ) {
		return 0;
	}

	public virtual int GetAttackDamageReduction( ShadowEraCard check, int dmg ) {
		return 0;
	}
	
	public virtual int GetDefendDamageIncrease( ShadowEraCard check, int dmg ) {
		return 0;
	}
	
	public virtual int GetDefendDamageReduction( ShadowEraCard check, int dmg ) {
		return 0;
	}

	public virtual int GetDamageReduction( ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType ) {
		return 0;
	}
	
	public virtual void OnSpecialCase () {
		
	}

	public virtual void ChangeControl( ShadowEraCard card ) {
	}

	public virtual int GetAttackValueChange( ShadowEraCard card ) {
		return 0;
	}
	
	public virtual bool CanBeAttacked( ShadowEraCard check ) {
		return true;
	}
	
	public virtual bool CanBeAttackedBy( ShadowEraCard check, ShadowEraCard attacker ) {
		return true;
	}
	
	public virtual bool CanBeIncapacitated() {
		return true;
	}
	
	public virtual bool CanBeDamaged( ShadowEraCard check ) {
		return true;
	}
	
	public virtual int GetExtraDurabilityLoss( ShadowEraCard card ) {
		return 0;
	}

	public virtual bool CanViewEnemyHand( int checkSide ) {
		return false;
	}
	
	public virtual bool CheckCanUseHaste( ShadowEraCard check ) {
		return true;
	}

	public virtual bool CheckCanUsePassiveAbilities( ShadowEraCard check ) {
		return true;
	}

	public virtual bool CheckCanUseAbilities( ShadowEraCard check ) {
		return true;
	}
	
	public virtual void OnCardAttached( ShadowEraCard attachedCard ) {
	}

	public virtual void OnCardDetached( ShadowEraCard detachedCard ) {
	}
	
	public virtual void OnDamage( ShadowEraCard damagedCard, DamageInfo di ) {
	}
	
	public virtual bool IgnoresStealth() {
		return false;
	}
	
	public virtual bool IgnoresProtector() {
		return false;
	}
	
	public virtual void OnFrozen() {
	}
	
	public virtual void OnUsedShadowEnergy( ShadowEraCard card ) {
	}
	
	public virtual bool CheckCanUseAmbush( ShadowEraCard check ) {
		return true;
	}
	
	public virtual bool CheckHasSteadfast( ShadowEraCard check ) {
		return false;
	}
	
	public virtual int GetSummoningCostIncrease( ShadowEraCard card ) {
		return 0;
	}
	
	public virtual bool CheckCanUseStealth( ShadowEraCard check ) {
		return true;
	}

	public virtual bool CheckCanUseProtector( ShadowEraCard check ) {
		return true;
	}
	
	public virtual bool CheckImmuneToEnemyAttachments( ShadowEraCard check ) {
		return false;
	}

	public virtual void OnEnterCombat( ShadowEraCard attacker, ShadowEraCard target ) {
		
	}

	public virtual void OnTargeted( ShadowEraCard targeter, ShadowEraCard target ) {
		
	}	
	
	public virtual void OnGainedShadowEnergy( ShadowEraCard card ) {
		
	}
	
	public virtual void OnExitCombat( ShadowEraCard attacker, ShadowEraCard target ) {
		
	}

	public virtual bool ShouldExhaustAfterAttack( ShadowEraCard check ) {
		return true;
	}
	
	public virtual bool PreventTurnShadowEnergyGain() {
		return false;
	}

	/// <summary>
	/// Keyword checks such as IsProtector and IsDefender default to false, so a card has the
	/// keyword only when its logic overrides them.
	/// </summary>
	public virtual bool IsProtector( ShadowEraCard checkCard ) {
		return false;
	}

	public virtual bool IsDefender( ShadowEraCard checkCard, ShadowEraCard attacker ) {
		return false;
	}

	public virtual bool CheckCanUseDefender( ShadowEraCard check ) {
		return true;
	}
}
