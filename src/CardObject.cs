/*
 * Drives one card on the table: it hides unused child markers at start and turns each press and
 * release into either a click or a drag. OnMouseDown decides whether the UIDragObject may move the
 * card and records where the card started. Update notices the first frame the card leaves that
 * spot and, in the action state, calls StartingDrag, which switches the shared GameModel to target
 * state and fills targets. OnMouseUp then casts, sacrifices, raycasts for a target and calls
 * SetTarget, or returns the card to its start. The drag owner is shared with other cards through
 * GameManager.isCardDraging and cardDragingObj.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardObject : MonoBehaviour
{
	public ShadowEraCard cardScript;
	private Transform cardTran;
	/// <summary>
	/// Set in OnMouseDown only for a highlighted, draggable card when CurSide is 0, and cleared by
	/// Update on the first frame the card has moved, so StartingDrag runs at most once per press.
	/// </summary>
	private bool onPress;
	/// <summary>
	/// Holds the world position for cards with no parent and the local position otherwise;
	/// move-back returns the card here.
	/// </summary>
	private Vector3 firstClickPos;
	private Vector3 firstRotation;
	/// <summary>
	/// Copied in StartingDrag from the attack or ability targets; null means a drop has nothing to
	/// aim at and the card goes back.
	/// </summary>
	private List<ShadowEraCard> targets;
	/// <summary>
	/// Set by StartingDrag when an ability-capable card could also attack, so the release is
	/// handled as a click instead of a drop.
	/// </summary>
	private bool ignoreDrag;
	private UIDragObject dragScript;
	/// <summary>
	/// Seconds left before Update turns dragScript back on.
	/// </summary>
	private float blockDragCountDown;

	public void Start()
	{
		// hide transforms
		HideTransform("AbilityExhausted");
		HideTransform("AbilityExhaustedFull");
		HideTransform("ShadowEnergy");
		// A card turned about 180 degrees on z lies face down, so its front is hidden; the 0.1
		// tolerance absorbs float drift in the angle.
		if (Mathf.Abs(gameObject.transform.localEulerAngles.z - 180) < 0.1f)
			HideTransform("Card Front");
		else
			HideTransform("Card Back");
	}
	
	private void HideTransform(string transformName)
	{
		// A missing child is skipped.
		Transform transform = gameObject.transform.Find(transformName);
		if (transform)
			transform.gameObject.active = false;
	}
	
	private void Update()
	{
		// update card Script and handle card dragints
		if (cardScript != null)
			cardScript.Update(Time.deltaTime);
		
		// Any change from the press position starts a drag, however small; the 10-unit threshold
		// applies only on release in DidCardMove.
		if (onPress && cardTran.position != firstClickPos)
		{
			onPress = false;
			GameManager.isCardDraging = true;
			GameManager.cardDragingObj = gameObject;
			if (GameModel.CurGameState() == GameModel.GameStateType.action)
				StartingDrag(cardScript);
		}
		
		// For example BlockDragCard(0.5f) keeps dragging off for about half a second; it is
		// switched back on only for cards with no parent.
		if (blockDragCountDown > 0)
		{
			blockDragCountDown -= Time.deltaTime;
			if (blockDragCountDown <= 0 && dragScript != null && transform.parent == null)
				dragScript.enabled = true;
		}
		
		if (GameManager.isCardDraging && GameManager.cardDragingObj == gameObject)
		{
			// While this card is dragged it is never allowed below y 0; it is lifted to y 1.
			if (cardTran.position.y< 0)
			{
				   
				cardTran.position = new Vector3(cardTran.position.x,1,cardTran.position.z);
				
			}
		}
	}

	/// <summary>
	/// Only cards in the hand, among the allies or the first hero are blocked; other cards keep
	/// their drag setting.
	/// </summary>
	private void BlockDragCard(float blockTime)
	{
		if (GameModel.HandContains(cardScript) || GameModel.AlliesContains(cardScript) || GameModel.GetFirstHero() == cardScript)
		{
			blockDragCountDown = blockTime;
			if (dragScript != null)
				dragScript.enabled = false;
		}
	}
	
	private void UnBlockDragCard()
	{
		if (GameModel.HandContains(cardScript) || GameModel.AlliesContains(cardScript) || GameModel.GetFirstHero() == cardScript)
		{
			blockDragCountDown = 0;
			if (dragScript != null)
				dragScript.enabled = true;
		}
	}
	
	private void OnMouseDown()
	{
		// handle card draging
		dragScript = gameObject.GetComponent<UIDragObject>();
		// Both flags start false on each press; onPress is set below and ignoreDrag only by
		// StartingDrag.
		onPress = false;
		ignoreDrag = false;
		// Only touchIndex 0 or -1 can drag; any other touch index disables dragging for this
		// press.
		if (GameManager.touchIndex == 0 || GameManager.touchIndex == -1)
		{
			GameManager.isCardDraging = false;
			cardTran = transform;
			// Cards with a parent are never dragged, and their start is kept as a local position.
			if (cardTran.parent == null)
			{
				if (dragScript)
				{
					if (GameModel.HandContains(cardScript) || GameModel.AlliesContains(cardScript) || GameModel.GetFirstHero() == cardScript || GameModel.ItemsContains(cardScript))
					{
						// An unhighlighted card in these zones can only be clicked.
						if (cardScript.isHighlighted == false)
							dragScript.enabled = false;
						else
						{
							dragScript.enabled = true;
							firstRotation = cardTran.eulerAngles;
							// firstRotation is saved before the card is turned flat so a move-back
							// can restore it.
							sTween.rotateTo(gameObject, 0.2f, 0.1f, 0, 0, 0);
							if (GameModel.CurSide() == 0)
								onPress = true;
						}
					}
					else
						dragScript.enabled = false;
				}
				firstClickPos = cardTran.position;
			}
			else
			{
				if (dragScript)
					dragScript.enabled = false;
				firstClickPos = cardTran.localPosition;
			}
		}
		else if (dragScript)
			dragScript.enabled = false;
	}
	
	private void OnMouseUp()
	{
		// handle single card clicks
		sTween.stop(gameObject);
		onPress = false;
		// The shared drag state is cleared only when this card owns it.
		if (gameObject == GameManager.cardDragingObj)
		{
			GameManager.isCardDraging = false;
			GameManager.cardDragingObj = null;
		}
		
		cardTran = transform;
		// Without a drag component a release is always a click, and dragging is then blocked for
		// 0.5 s.
		if (dragScript == null)
		{
			Gameplay.Instance.CardClick(cardScript);
			BlockDragCard(0.5f);
		}
		else if (!dragScript.enabled || ignoreDrag || !DidCardMove())
		{
			// Reached when dragging was off, when ignoreDrag was set, or when the card moved 10
			// GUI-scaled units or less.
			sTween.stop(cardTran.gameObject);
			Gameplay.Instance.CardClick(cardScript);
			BlockDragCard(0.5f);
		}
		else
		{
			// handle card dragging
			dragScript.enabled = false;
			// Every failed drop sets this flag, so the block at the end is the single place that
			// returns the card.
			bool moveCardBack = false;
			if (GameModel.CurGameState() == GameModel.GameStateType.sacrifice)
			{
				if (GameModel.highlightedCards.Contains(cardScript))
				{
					Vector3 cardMovedSpot = cardTran.position;
					Vector3 sacrificeSpot = Playmat.ResourcesLocation(0,0);
					// The drop must land within 16 units on x and 24 on z of resource slot 0; with
					// that slot at x 100, z 0, any x from 84 to 116 and z from -24 to 24 is
					// accepted.
					if (cardMovedSpot.x <= sacrificeSpot.x + 16 && cardMovedSpot.x >= sacrificeSpot.x - 16
						&& cardMovedSpot.z <= sacrificeSpot.z + 24 && cardMovedSpot.z >= sacrificeSpot.z - 24)
					{
						GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, cardScript);
						Gameplay.Instance.controllers[0].SacrificeCard(cardScript);
					}
					else
						moveCardBack = true;
				}
				else
					moveCardBack = true;
			}
			else if (GameModel.CurGameState() == GameModel.GameStateType.action)
			{
				bool didCast = false;
				// Dragging the hero never casts it; the drag ends as a click.
				if (GameModel.GetHero() != null && GameModel.GetHero() == cardScript)
				{
					Gameplay.Instance.CardClick(cardScript);
					BlockDragCard(0.5f);
					didCast = true;
				}
				if (!didCast)
				{
					if (GameModel.highlightedCards.Contains(cardScript))
					{
						if (GameModel.HandContains(cardScript))
						{
							Vector3 cardMovedSpot = cardTran.position;
							// A hand card casts only when dropped inside x -121 to 52 and z -128
							// to -10; for example x 0, z -50 casts, while z 0 sends it back.
							if (cardMovedSpot.x <= 52 && cardMovedSpot.x >= -121
								&& cardMovedSpot.z <= -10 && cardMovedSpot.z >= -128)
							{
								GameManager.RecordMove(GameManager.MoveTypeEnum.cast, cardScript);
								Gameplay.Instance.controllers[0].Cast(cardScript);
							}
							else
								moveCardBack = true;
						}
						else
						{
							Gameplay.Instance.CardClick(cardScript);
							BlockDragCard(0.5f);
						}
					}
					else
						moveCardBack = true;
				}
			}
			else if (GameModel.CurGameState() == GameModel.GameStateType.target && cardScript == GameModel.attacker)
			{
				if (targets != null)
				{
					// Once a multi-target pick has started, a new drag of the attacker only
					// returns it.
					if (GameModel.isMultipleTargets && GameModel.targetsPicked > 0)
						moveCardBack = true;
					else
					{
						Ray ray;
						if (Input.touchCount > 0)
							ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
						else
							ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
						// RaycastAll returns every collider under the pointer, so a target covered
						// by another card can still be hit.
						RaycastHit[] hits = Physics.RaycastAll(ray);
						int numTargetHits = 0;
						int hitTargetNumber = 0;
						for (int i = 0; i < hits.Length; i++)
						{
							for (int c = 0; c < targets.Count; c++)
							{
								if (targets[c].gameObject != gameObject)
								{
									// Cards attached to this one are never accepted as targets.
									List<ShadowEraCard> helpingCards = new List<ShadowEraCard>(cardScript.attachedCards);
									bool helper = false;
									if (helpingCards.Count > 0)
									{
										foreach (ShadowEraCard helpCard in helpingCards)
										{
											if (helpCard.gameObject == targets[c].gameObject)
												helper = true;
										}
									}
									if (!helper && targets[c].gameObject == hits[i].collider.gameObject)
									{
										// The break counts each collider for at most one target;
										// hitTargetNumber keeps the target of the last collider
										// that matched.
										numTargetHits++;
										hitTargetNumber = c;
										break;
									}
								}
							}
						}
						
						if (numTargetHits == 0)
							Gameplay.Instance.controllers[0].CancelTargeting();
						else
						{
							if (!GameModel.isAttacking && gameObject != null)
								sTween.moveTo(gameObject, 0, 0, -400);

							// With several hits, such as overlapping cards, the last match
							// decides: a graveyard target opens the graveyard, and a parented
							// target is clicked through its parent's CardObject.
							if (numTargetHits == 1)
								SetTarget(targets[hitTargetNumber]);
							else if (GameModel.GraveyardContains(targets[hitTargetNumber]))
							{
								if (Gameplay.Instance.playerGraveyard != null)
									Gameplay.Instance.playerGraveyard.SendMessage("OnMouseDown");
							}
							else if (targets[hitTargetNumber].gameObject.transform.parent != null)
							{
								Gameplay.Instance.CardClick(targets[hitTargetNumber].gameObject.transform.parent.GetComponent<CardObject>().cardScript);
							}
						}
					}
				}
				else
					moveCardBack = true;
			}
			else if (cardTran.parent == null)
			{
				moveCardBack = true;
			}

			if (moveCardBack)
			{
				// Returns the card to its press position and rotation, then blocks dragging for
				// 0.1 s.
				sTween.moveTo(gameObject, 0.1f, 0, firstClickPos);
				sTween.rotateTo(gameObject, 0, 0, firstRotation);
				BlockDragCard(0.1f);
			}
		}
	}
	
	/// <summary>
	/// Decides from the card's zone whether the drag is an attack, a play from the hand or an
	/// ability, and prepares GameModel for targeting.
	/// </summary>
	private void StartingDrag(ShadowEraCard card)
	{
		// setup cards for draggind
		if (!GameModel.highlightedCards.Contains(card) || GameModel.isAttacking)
			return;
		if (GameModel.CurGameState() == GameModel.GameStateType.target && GameModel.isMultipleTargets && GameModel.targetsPicked > 0)
			return;
		
		// canUseAbility needs the card out of the hand while canBeAttacker needs it in the hand,
		// so here only isAttacking can set dropCard.
		bool canBeAttacker = false;
		bool canUseAbility = false;
		bool isAttacking = false;
		bool dropCard = false;
		ShadowEraCard hero = GameModel.GetHero();
		if (GameModel.HandContains(card))
			canBeAttacker = true;
		else if (GameModel.AlliesContains(card))
		{
			if (card.CanAttack())
				isAttacking = true;
		}
		else if (hero == card)
		{
			if (GameModel.GetWeapon(hero) != null)
			{
				ShadowEraCard weapon = GameModel.GetWeapon(hero);
				if (weapon.attack > 0 && hero.CanAttack())
					isAttacking = true;
			}
		}
		
		if (card != null && !GameModel.HandContains(card) && card.CanUseAbility())
			canUseAbility = true;
		
		if (canUseAbility)
		{
			if (canBeAttacker || isAttacking)
				dropCard = true;
		}
		
		if (dropCard)
		{
			ignoreDrag = true;
			targets = null;
		}
		else
		{
			GameModel.isAttacking = isAttacking;
			if (Gameplay.Instance != null)
				Gameplay.Instance.controllers[0].SetAttacking(isAttacking);
			GameModel.isAbility = canUseAbility;
			int targetsNeeded = 0;
			if (isAttacking)
			{
				// An attack always needs one target, taken from GetAttackTargets and not from
				// highlightedCards.
				GameManager.RecordMove(GameManager.MoveTypeEnum.attack, card);
				GameModel.attacker = card;
				GameModel.targetsNeeded = 1;
				GameModel.targetsPicked = 0;
				GameModel.UnhighlightCards();
				GameModel.SetGameState(GameModel.GameStateType.target);
				targets = new List<ShadowEraCard>(GameModel.GetAttackTargets(card, true));
			}
			else
			{
				// When an ability is possible, its target count replaces the card's own.
				targetsNeeded = card.NumberOfTargets();
				if (canUseAbility)
					targetsNeeded = card.NumberOfAbilityTargets();
				if (targetsNeeded > 0)
				{
					GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
					if (Gameplay.Instance != null)
						Gameplay.Instance.clickedCard = null;
					// get shadow energy needed for use
					int shadowEnergyRequired;
					int side = GameModel.CurSide();
					if (GameModel.HandContains(card))
					{
						// A hand card leaves the hand before payment and costs its summoning cost;
						// other cards cost their ability cost.
						GameModel.RemoveHand(card);
						shadowEnergyRequired = GameModel.GetSummoningCost(card);
					}
					else
						shadowEnergyRequired = card.AbilityCost();
					GameModel.usedShadowEnergy = false;
					int manaAdded = 0;
					// Hero abilities spend the hero card's energy; armor, weapon and shadow-energy
					// abilities spend the hero's; other nonzero costs use resources.
					if (canUseAbility && card.cardType == CardTypeEnum.Hero)
					{
						GameModel.usedShadowEnergy = true;
						card.SetShadowEnergy(card.shadowEnergy - shadowEnergyRequired);
					}
					else if (canUseAbility && (card.cardType == CardTypeEnum.Armor || card.cardType == CardTypeEnum.Weapon))
					{
						GameModel.usedShadowEnergy = true;
						hero.SetShadowEnergy(hero.shadowEnergy - shadowEnergyRequired);
					}
					else if (canUseAbility && card.usesShadowEnergy)
					{
						GameModel.usedShadowEnergy = true;
						hero.SetShadowEnergy(hero.shadowEnergy - shadowEnergyRequired);
					}
					else if (shadowEnergyRequired > 0)
					{
						// untap cards and elementals for casting or upgrading
						for (int c = 0; c < GameModel.ResourcesCount(); c++)
						{
							// One resource with cardNumber 0 is changed per cost point; a cost of
							// 3 with five such resources changes the first three, and fewer just
							// end the loop early.
							if (GameModel.GetResource(c).cardNumber == 0)
							{
								GameModel.GetResource(c).SetCard(-1, side);
								manaAdded ++;
								if (manaAdded == shadowEnergyRequired)
									break;
							}
						}
						GameModel.UpdateAvailableMana();
					}
					
					if (card.gameObject != null)
					{
						Vector3 cardLocation = card.gameObject.transform.position;
						cardLocation.y += 0.1f;
						// The Activated prefab is placed 0.1 above the card and parented to it so
						// it follows the card.
						GameObject signalObj = (GameObject) Instantiate(Resources.Load("Activated"), cardLocation, card.gameObject.transform.rotation);
						signalObj.transform.parent = card.gameObject.transform;
					}
					
					// The card is taken out of the highlights before targeting starts.
					GameModel.highlightedCards.Remove(card);
					card.HighlightCard(false);
					GameModel.targetsNeeded = targetsNeeded;
					if (targetsNeeded > 1)
						GameModel.isMultipleTargets = true;
					else
						GameModel.isMultipleTargets = false;
					if (canUseAbility)
					{
						GameModel.attacker = card;
						GameModel.targetsPicked = 0;
						card.ClearTargets();
						GameModel.UnhighlightCards();
						GameModel.SetGameState(GameModel.GameStateType.target);
						GameModel.highlightedCards = card.GetAbilityTargets();
					}
					else
					{
						GameModel.attacker = card;
						GameModel.targetsPicked = 0;
						card.ClearTargets();
						GameModel.UnhighlightCards();
						GameModel.SetGameState(GameModel.GameStateType.target);
						GameModel.highlightedCards = card.GetTargets();
					}
					// A copy is kept, so later reassignment of highlightedCards leaves targets
					// unchanged.
					targets = new List<ShadowEraCard>(GameModel.highlightedCards);
					if (Gameplay.Instance != null)
						Gameplay.Instance.HighlightCards();
				}
				else
					targets = null;
			}
		}
	}
	
	/// <summary>
	/// Each call counts one pick. With targetsNeeded 2, the first call leaves 1 and re-highlights
	/// the attacker's targets; the second resolves the attack, cast or ability.
	/// </summary>
	private void SetTarget(ShadowEraCard target)
	{
		// set ability/attack target, apply abilities
		GameManager.RecordMove(GameManager.MoveTypeEnum.target, target);
		GameModel.target = target;
		GameModel.attacker.SetTarget(GameModel.target);
		GameModel.targetsNeeded -= 1;
		GameModel.targetsPicked ++;
		if (GameModel.targetsNeeded <= 0)
		{
			// extend turn timer
			GameManager.mpTurnTime += 15;

			if (GameModel.isAttacking)
			{
				GameModel.Attack(GameModel.attacker, GameModel.target);
				GameModel.isAttacking = false;
				Gameplay.Instance.controllers[0].SetAttacking(false);
			}
			else
			{
				if (GameModel.isAbility)
					GameModel.attacker.OnUseAbility();
				else
					GameModel.attacker.OnCast();
				
				// Shadow energy hooks run after the ability resolves, before the action state
				// returns.
				if (GameModel.usedShadowEnergy)
					GameModel.OnUsedShadowEnergy(GameModel.attacker);
				GameModel.GameStateActivate(GameModel.GameStateType.action);
			}
		}
		else
		{
			Gameplay.Instance.clickedCard = target;
			Gameplay.Instance.CardClick(null);
			GameModel.GameStateActivate(GameModel.GameStateType.target);
			if (GameModel.isAbility)
				GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
			else
				GameModel.highlightedCards = GameModel.attacker.GetTargets();
			Gameplay.Instance.HighlightCards();
		}
	}
	
	private bool DidCardMove()
	{
		// The threshold grows with GUI scale: scale 2 needs more than 20 units.
		int invGuiScale = GameManager.GetGUIScale();
		float distance = Vector3.Distance(cardTran.position, firstClickPos);
		return distance > 10 * invGuiScale;
	}
}
