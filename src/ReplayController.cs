/*
 * Plays back a recorded multiplayer game by reading two-character commands from
 * GameManager.mpHistory and carrying them out through the inherited GameController actions. Each
 * Update waits out any pause and acts only in the action, sacrifice and target states. It pings
 * the lobby every five seconds and casts a shown card once input is no longer awaited, then reads
 * one command. The command's second character picks a card from GameModel.highlightedCards, and
 * its first chooses sacrifice, cast, target, attack or the discard state. When the history of a
 * finished match runs out, the result is shown once.
 */
using UnityEngine;
using System;

public class ReplayController : GameController {

	/// <summary>
	/// Seconds between lobby pings while commands are processed.
	/// </summary>
	private const float PING_DELAY = 5;

	/// <summary>
	/// showingCard is a card on display but not yet cast. castCard is the card that receives
	/// targets and completes on C- or its last target.
	/// </summary>
	private ShadowEraCard showingCard;
	private ShadowEraCard castCard;

	private string nextCmd;	
	
	/// <summary>
	/// Resolved on the first OnGUI call and kept afterwards.
	/// </summary>
	private string playerName = string.Empty;
	
	private DateTime lastPing;
	/// <summary>
	/// Set when the final result is shown, so it is shown only once.
	/// </summary>
	private bool doneReplay;
	
	public ReplayController() {
		game = Gameplay.Instance;
		
		lastPing = System.DateTime.Now;
	}
	
	/// <summary>
	/// Draws a camera button and, outside the initializing, dealing and waiting states, a centered
	/// line with playerName at the bottom edge. Nothing is drawn while HeaderMenu shows a message.
	/// </summary>
	public override void OnGUI() {
		if (HeaderMenu.IsShowingMessage())
			return;
		
		int s = GameManager.GetGUIScale();
		
		if (playerName == string.Empty) {
			// With side 0 current, the name matching the local player is taken (mpName1 whenever
			// mpName2 doesn't match). With side 1 current, the other of the two names is taken.
			if (GameModel.CurSide() == 0) {
				if (GameManager.mpName2 == GameManager.Instance.playerName) {
					playerName = GameManager.mpName2;
				}
				else {
					playerName = GameManager.mpName1;
				}
			}
			else {
				if (GameManager.mpName2 == GameManager.Instance.playerName) {
					playerName = GameManager.mpName1;
				}
				else {
					playerName = GameManager.mpName2;
				}
			}
		}
				
		// camera button at the bottom left of the screen
		if (GUI.Button (new Rect(0,Screen.height-35*s,115*s,35*s),"CAMERA","bottom")) {
			CameraControl.CycleCamera();
		}
		
		if (GameModel.CurGameState() != GameModel.GameStateType.initializing && 
			GameModel.CurGameState() != GameModel.GameStateType.dealing && 
			GameModel.CurGameState() != GameModel.GameStateType.waiting) {
			
			// show text
			Rect rect = new Rect(0, Screen.height-20*s, Screen.width, 20*s);
			GUILayout.BeginArea(rect);
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();			
			
			GUILayout.Label("- " + playerName + "'s Turn -");			
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Returns the two characters at mpTurnIndex and advances the index past them. Once the index
	/// reaches the end of the history, it returns an empty string.
	/// </summary>
	private string GetNextCmd() {
		if (GameManager.mpTurnIndex == GameManager.mpHistory.Length)
			return string.Empty;
	
		string cmd = GameManager.mpHistory.Substring(GameManager.mpTurnIndex, 2);
		GameManager.mpTurnIndex += 2;
		return cmd;
	}

	/// <summary>
	/// Digits '0'-'9' give 0-9, and 'A' onward gives 10 upward, so "TB" selects card 11.
	/// </summary>
	private int CardIndex(string cmd) {
		int card = 0;
		char c = cmd[1];
		if (c >= '0' && c <= '9')
			card = c-'0';
		else
			card = 10 + (c-'A');
		return card;
	}
	
	public override void Update(float deltaTime) {
		if (game == null)
			game = Gameplay.Instance;
		
		// A pause set by an earlier call or by Pause() is counted down first, and nothing else
		// happens until it reaches zero.
		if (pauseDelay > 0) {
			pauseDelay -= deltaTime;
			if (pauseDelay > 0)
				return;
		}
		
		if (GameModel.CurGameState() != GameModel.GameStateType.action &&
			GameModel.CurGameState() != GameModel.GameStateType.sacrifice &&
			GameModel.CurGameState() != GameModel.GameStateType.target) {
			return;
		}
		
		// The lobby is pinged at most once every PING_DELAY seconds, and only in the states that
		// pass the check above.
		double diffTime = (System.DateTime.Now - lastPing).TotalSeconds;
		if (diffTime > PING_DELAY) {
			GameManager.LobbyPing();
			lastPing = System.DateTime.Now;
		}
		
		// A card shown by a C command is cast only after Gameplay stops waiting for input. A
		// one-second pause follows, unless this frame's deltaTime already covers it; in that case
		// the pause is cleared and the next command is read now.
		if (showingCard != null && !game.waitForInput) {
			//do the action we need on the "showingCard"
			castCard = showingCard;
			Cast(showingCard);
			showingCard = null;
								
			pauseDelay = 1.0f;
			if (deltaTime < pauseDelay)
				return;
			deltaTime -= pauseDelay;
			pauseDelay = 0;
		}
		
		nextCmd = GetNextCmd();
		if (nextCmd == string.Empty) {
			// An empty command ends this call. The result is shown only for a nonzero mid whose
			// history is fully read and whose state is finished, and it is chosen by comparing
			// mpVictor with the local player's name.
			if (GameManager.mid != 0 && GameManager.mpTurnIndex == GameManager.mpHistory.Length) {
				if (GameManager.mpState == "finished" && !doneReplay) {
					doneReplay = true;
										
					if (GameManager.mpVictor == "DRAW")
						GameModel.GameStateActivate(GameModel.GameStateType.tie);
					else if (GameManager.mpVictor == GameManager.Instance.playerName)
						GameModel.GameStateActivate(GameModel.GameStateType.victory);
					else
						GameModel.GameStateActivate(GameModel.GameStateType.defeat);
				}
			}
			return;
		}
		
		Debug.Log("Processing cmd " + nextCmd);
		
		ShadowEraCard card = null;
		// Commands whose second character is '-', and the command ET, carry no card. An index past
		// the highlighted list means the history no longer matches the board, so the game ends as
		// a tie.
		if (nextCmd[1] != '-' && nextCmd != "ET") {
			int cardIndex = CardIndex(nextCmd);
			if (cardIndex >= GameModel.highlightedCards.Count) {
				HeaderMenu.ShowMessageOK("Sorry, a multiplayer sync issue has been detected. The game has ended in a draw.", null);
				GameModel.GameStateActivate(GameModel.GameStateType.tie);		
				return;
			}
			card = GameModel.highlightedCards[CardIndex(nextCmd)];
		}
		
		switch(nextCmd[0]) {
			case 'S':
				// S- returns to the action state without sacrificing.
				if (nextCmd == "S-")
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				else {
					sTween.rotateBy(card.gameObject, 0, 0, 0, 0, -0.5f);
					SacrificeCard(card);
				}
				break;
			case 'C':
				// C- completes castCard's pending cast or ability without further targets.
				if (nextCmd == "C-") {		
					if (isAbility)
						castCard.OnUseAbility();
					else
						castCard.OnCast();
						
					if (GameModel.usedShadowEnergy) {
						GameModel.OnUsedShadowEnergy(castCard);
					}	
															
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				}
				else {
					castCard = card;
					
					isAttacking = false;
					isAbility = false;
						
					// A card in hand is cast with its regular targets. Any other card uses its
					// ability targets, with isAbility set. Either way, showingCard makes a later
					// Update cast it once input is no longer awaited.
					if (GameModel.HandContains(card)) {
						if (card.gameObject != null) {						
							sTween.rotateBy(card.gameObject, 0.5f, 0, 0, 0, -0.5f);
						}
						
						game.ShowCard(card);
						showingCard = card;
						game.waitForInput = true;
													
						GameModel.targetsNeeded = card.NumberOfTargets();
						GameModel.targetsPicked = 0;								
					}
					else {
						//item/etc summon
						//show the card no matter what
						game.ShowCard(card);
						showingCard = card;
						castCard = card; //cast card doesn't get set here normally, vs the other .Cast functions
						game.waitForInput = true;
						isAbility = true;
													
						GameModel.targetsNeeded = card.NumberOfAbilityTargets();
						GameModel.targetsPicked = 0;
					}
				}
				break;
			case 'T':
				// "T-" cancels targeting and gives back what was paid: shadow energy for the abilities
				// that spend it, resources otherwise, and a cast card goes back to hand.
				if (nextCmd == "T-") {
					GameModel.attacker.ClearTargets();
					
					// An ally not yet in play is cast anyway and the state returns to action with
					// no refund.
					if (GameModel.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.attacker)) {
						GameModel.attacker.OnCast();
						GameModel.GameStateActivate(GameModel.GameStateType.action);
						return;
					}
					
					int count = 0;
					bool spendEnergy = false;
					// Attacks refund nothing. Abilities of cards in play cost AbilityCost, paid in
					// shadow energy for heroes, weapons, armor and cards flagged usesShadowEnergy.
					// Any other attacker is taken as a cast card, put back in hand, with its
					// summoning cost as the amount.
					if (!isAttacking) {
						if (GameModel.AlliesContains(GameModel.attacker) || GameModel.GetHero() == GameModel.attacker || GameModel.ItemsContains(GameModel.attacker)) {
							count = GameModel.attacker.AbilityCost();
							
							if (GameModel.attacker.cardType == CardTypeEnum.Hero || 
								GameModel.attacker.cardType == CardTypeEnum.Weapon || 
								GameModel.attacker.cardType == CardTypeEnum.Armor)
								spendEnergy = true;
							
							if (GameModel.attacker.usesShadowEnergy)
								spendEnergy = true;
						}
						else {
							count = GameModel.GetSummoningCost(GameModel.attacker);
							GameModel.AddHand(GameModel.attacker);
						}
					}
					
					if (spendEnergy)
						GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + count);
					else {
						// The resource refund calls SetCard(0, current side) on the first count
						// resources.
						for (int i = 0; i < count; i++)
							GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
					}
						
					GameModel.GameStateActivate(GameModel.GameStateType.action);
					return;
				}
				// An attack takes its single target and pauses half a second. A cast or ability
				// counts targets and re-highlights the attacker's targets until targetsNeeded is
				// reached, then completes the same way as C-.
				if (isAttacking) {
					SetTarget(card);
					Pause(0.5f);
				}
				else {
					castCard.SetTarget(card);
					GameModel.targetsPicked++;
					if (GameModel.targetsPicked != GameModel.targetsNeeded) {
						GameModel.GameStateActivate(GameModel.GameStateType.target);
						if (isAbility)
							GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
						else
							GameModel.highlightedCards = GameModel.attacker.GetTargets();
						game.HighlightCards();
					}
					else {
						if (isAbility)
							castCard.OnUseAbility();
						else
							castCard.OnCast();
							
						if (GameModel.usedShadowEnergy) {
							GameModel.OnUsedShadowEnergy(castCard);
						}
						
						GameModel.GameStateActivate(GameModel.GameStateType.action);
					}
				}
				break;
			// Starts an attack with the command's card, and a later T command supplies its target
			// through SetTarget.
			case 'A':
				isAttacking = true;
				isAbility = false;
				GameModel.targetsNeeded = 1; //only need one target for an attack
				GameModel.targetsPicked = 0;
				StartAttack(card);
				break;
		
			// ET also lands here, since only the first character is switched on.
			case 'E':
				GameModel.GameStateActivate(GameModel.GameStateType.discard);
				break;
		}
	}
}
