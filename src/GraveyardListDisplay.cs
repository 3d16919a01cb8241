/*
 * Lets the player browse a graveyard pile four cards at a time and pick a graveyard card as a
 * spell or ability target. Opening takes a snapshot of the model's pile into graveyardCard, then
 * GraveyardToDisplay moves the visible window out of the model graveyard into displayCard and puts
 * the rest back. UpdateMat tweens the mat object up to the camera or back to the table. All
 * instances share the static fields, so CloseGraveyard and the card overload of GraveyardToDisplay
 * can be called from other classes.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveyardListDisplay : MonoBehaviour {
	protected Gameplay game;
	private static GameObject Graveyard;
	public int side = 0;

	private int guiScale;

	/// <summary>
	/// Index of the top card of the visible window, which covers this index down to three below it.
	/// </summary>
	private static int firstDisplayCard = 0;
	private static int cardSide = 0;

	/// <summary>
	/// Snapshot of the pile taken when browsing starts; shown cards are removed from the model
	/// graveyard, so this list is what lets them be put back.
	/// </summary>
	private static List<ShadowEraCard> graveyardCard = new List<ShadowEraCard> ();
	public static List<ShadowEraCard> displayCard = new List<ShadowEraCard> ();
	/// <summary>
	/// Copy of GameModel.highlightedCards taken at each GraveyardToDisplay call; callers copy it
	/// back and rehighlight while in target state.
	/// </summary>
	public static List<ShadowEraCard> savedHighlightedCards = new List<ShadowEraCard>();
	private bool isShowingCard = false;
	/// <summary>
	/// Set by the card overload of GraveyardToDisplay and cleared by the first instance whose OnGUI
	/// runs, which then takes over targeting using its own side.
	/// </summary>
	private static bool isSelect = false;
	public static bool isShowingGraveYard = false;
	private bool isTargeting = false;
	public static ShadowEraCard targetedCard = null;

	/// <summary>
	/// Resets the static state, since it otherwise persists across scene loads.
	/// </summary>
	void Start() {
		Graveyard = null;
		graveyardCard = new List<ShadowEraCard>();
		displayCard = new List<ShadowEraCard>();
		firstDisplayCard = 0;
		cardSide = 0;
		isShowingGraveYard = false;
	}

	void Update(){
		if (game == null) {
			game = Gameplay.Instance;
		}

		ShadowEraCard card = game.clickedCard;
		guiScale = GameManager.GetGUIScale();

		// Once a card is clicked, the browse buttons stay hidden until the graveyard is showing
		// and the click is cleared.
		if (card != null) {
			isShowingCard = true;
		}
		if (isShowingGraveYard && card == null) {
			isShowingCard = false;
		}
	}

	public void OnGUI() {
		GUISkin guiSkin = GameManager.GetGUISkin();
		
		if (game.blockedInput || game.blockedInputCountdown > 0) {
			return;
		}
		
		ShadowEraCard card = game.clickedCard;

		if (isTargeting && card != null) {
			// With the button centred, the offset puts it below centre: 256*2*0.8 = 409.6 pixels
			// when the screen is at least 960 wide, otherwise 204.8.
			float xPos = (Screen.width / 2) - (GUI.skin.button.fixedWidth / 2.0f);
			float targetPosOffset = 256*((Screen.width >= 960) ? 2 : 1)*0.8f;
			float yPos = (Screen.height / 2) - (GUI.skin.button.fixedHeight / 2.0f) + (targetPosOffset);
			GUILayout.BeginArea(new Rect(xPos, yPos, GUI.skin.button.fixedWidth, GUI.skin.button.fixedHeight));
			
			if (GUILayout.Button("Target", "button")) {
				Debug.Log("** Graveyard Target button pressed...");

				// The pile is returned and the view closed before the target is applied to the
				// model.
				isTargeting = false;
				targetedCard = card;
				game.HideCard();
				UpdateMat(0);
				GraveyardToDisplay(-1);
				isShowingGraveYard = false;
				
				GameManager.RecordMove(GameManager.MoveTypeEnum.target, card);
				
				GameModel.target = card;
				
				GameModel.attacker.SetTarget(GameModel.target);
				
				GameModel.targetsNeeded--;
				GameModel.targetsPicked++;
				
				// All targets chosen: the turn timer gains 15 seconds and the ability or cast
				// resolves.
				if (GameModel.targetsNeeded <= 0) {
					
					GameManager.mpTurnTime += 15;
					
					if (GameModel.isAbility) {
						GameModel.attacker.OnUseAbility();
					} else {
						GameModel.attacker.OnCast();
					}
					
					if (GameModel.usedShadowEnergy) {
						GameModel.OnUsedShadowEnergy (GameModel.attacker);
					}
					
					GameModel.GameStateActivate(GameModel.GameStateType.action);
				} else {
					
					game.CardClick(null); // Trigger deselection of highlighted units
					
					// More targets needed: target state again, with highlights rebuilt from the
					// attacker.
					GameModel.GameStateActivate(GameModel.GameStateType.target);
					
					if (GameModel.isAbility) {
						GameModel.highlightedCards = GameModel.attacker.GetAbilityTargets();
					} else {
						GameModel.highlightedCards = GameModel.attacker.GetTargets();
					}
					game.HighlightCards();
				}
			}
			GUILayout.EndArea();
		}

		if (isSelect) {
			isSelect = false;
			// Select mode always loads the model's own graveyard, not the enemy one, and opens
			// even if the pile is empty.
			isTargeting = true;
			
			graveyardCard.Clear();
			cardSide = side;
			
			Graveyard = GameObject.Find ("GraveyardDisplay");
			
			for (int i=0; i < GameModel.GraveyardCount(); i++) {
				graveyardCard.Add (GameModel.GetGraveyard(i));
			}
			
			// The top index starts at the last listed card; an empty pile gives -1 and the call
			// below returns every listed card to the graveyard.
			firstDisplayCard = graveyardCard.Count - 1;
			
			GraveyardToDisplay(firstDisplayCard);
			
			game.UpdateHand();
			UpdateMat(1);
			
			
			// Rehighlight
			if (GameModel.CurGameState() == GameModel.GameStateType.target) {
				GameModel.highlightedCards.Clear();
				for (int i=0; i<savedHighlightedCards.Count; i++) {
					GameModel.highlightedCards.Add (savedHighlightedCards[i]);
				}
				
				game.HighlightCards();
			}
		}
		// GUI.Button sits inside each condition, so a button is only drawn when the conditions
		// before it hold, and the GraveyardContains check only runs on a click.
		if (isShowingGraveYard && !isShowingCard) {
			Rect buttonRect = new Rect(Screen.width - 115*guiScale, Screen.height - 35*guiScale, 115 * guiScale, 35 * guiScale);
			Rect nextButton = new Rect(Screen.width / 2.0f, Screen.height * 3.0f/4.0f, 115 * guiScale, 35 * guiScale);
			Rect prevButton = new Rect(Screen.width / 2.0f - nextButton.width,	Screen.height * 3.0f / 4.0f, 115 * guiScale, 35 * guiScale);
			
			// With 6 cards, the window goes from 5..2 to 4..3..1 to 3..0; NEXT disappears at index
			// 3, so a later window never reads below index 0.
			if (graveyardCard.Count > 0 && firstDisplayCard-4 >= 0 && GUI.Button(nextButton, "NEXT", "bottom") && GameModel.GraveyardContains(graveyardCard[0])) {
				firstDisplayCard--;
				GraveyardToDisplay(firstDisplayCard);
				
				if (GameModel.CurGameState() == GameModel.GameStateType.target) {
					GameModel.highlightedCards.Clear();
					for (int i=0; i<savedHighlightedCards.Count; i++) {
						GameModel.highlightedCards.Add (savedHighlightedCards[i]);
					}
					
					game.HighlightCards();
				}
			}
			// PREVIOUS steps back toward the last index, graveyardCard.Count-1.
			if (firstDisplayCard < graveyardCard.Count-1 && GUI.Button(prevButton, "PREVIOUS", "bottom") && GameModel.GraveyardContains(graveyardCard[graveyardCard.Count-1])) {
				firstDisplayCard++;
				GraveyardToDisplay(firstDisplayCard);
				
				if (GameModel.CurGameState() == GameModel.GameStateType.target) {
					GameModel.highlightedCards.Clear();
					for (int i=0; i<savedHighlightedCards.Count; i++) {
						GameModel.highlightedCards.Add (savedHighlightedCards[i]);
					}
					
					game.HighlightCards();
				}
			}
			if (!isSelect && GUI.Button(buttonRect, "CLOSE", "bottom")) {
				CloseGraveyard();
				
				if (GameModel.CurGameState() == GameModel.GameStateType.target) {
					GameModel.highlightedCards.Clear();
					for (int i=0; i<savedHighlightedCards.Count; i++) {
						GameModel.highlightedCards.Add (savedHighlightedCards[i]);
					}
					
					game.HighlightCards();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Does nothing if no graveyard is being shown.
	/// </summary>
	public static void CloseGraveyard() {
		if (!isShowingGraveYard)
			return;
		
		UpdateMat(0);
		GraveyardToDisplay(-1);
		isShowingGraveYard = false;
	}
	
	
	/// <summary>
	/// Opens only on the local player's turn, when no graveyard view is already open and the player
	/// is not observing.
	/// </summary>
	void OnMouseDown() {
		if (game.blockedInput || game.blockedInputCountdown > 0) {
			return;
		}
		
		if (isShowingGraveYard) {
			return;
		}
		
		// If it isn't your turn or you are observing, return
		if (GameModel.CurSide() != 0 || GameManager.mpIsObserving) {
			return;
		}
		
		game.HideCard();
		
		// The list is cleared and cardSide is set even when the chosen pile turns out to be empty
		// and nothing opens.
		graveyardCard.Clear();
		cardSide = side;
		
		if (side == 0 && GameModel.GraveyardCount() > 0) {
			Graveyard = GameObject.Find ("GraveyardDisplay");
			for (int i=0; i < GameModel.GraveyardCount(); i++) {
				graveyardCard.Add (GameModel.GetGraveyard(i));
			}
		} else if (side == 1 && GameModel.EnemyGraveyardCount() > 0) {
			Graveyard = GameObject.Find ("EnemyGraveyardDisplay");
			for (int i=0; i < GameModel.EnemyGraveyardCount(); i++) {
				graveyardCard.Add (GameModel.GetEnemyGraveyard(i));
			}
		}
		
		if (graveyardCard.Count > 0) {
			firstDisplayCard = graveyardCard.Count - 1;
			
			GraveyardToDisplay(firstDisplayCard);
			
			isShowingGraveYard = true;
			game.UpdateHand();
			UpdateMat(1);
		}
	}
	
	/// <summary>
	/// State 1 parents the mat to the camera and tweens it into view; any other value unparents it
	/// and tweens it back. Returns if no mat was found.
	/// </summary>
	public static void UpdateMat(int state) {
		if (Graveyard == null)
			return;
		
		if (state == 1) {
			sTween.stop(Graveyard);
			Graveyard.transform.parent = Camera.mainCamera.transform;
			sTween.moveTo(Graveyard, 0.5f, 0.05f, 0.0f, 0.0f, 112.0f);
			sTween.rotateTo(Graveyard, 0.0f, 0.0f, 90.0f, 180.0f, 0.0f);
			sTween.scaleTo(Graveyard, 0.5f, 0.0f, 17.0f, 2.0f, 7.0f);
		}
		else {
			sTween.stop(Graveyard);
			Graveyard.transform.parent = null;
			// The last move argument is -66 for side 0 and -236 for side 1.
			sTween.moveTo(Graveyard, 0.5f, 0.0f, -168.0f, -1.0f, -66f - 170.0f * cardSide);
			sTween.rotateTo(Graveyard, 0.0f, 0.0f, 90.0f, 180.0f, 0.0f);
			sTween.scaleTo(Graveyard, 0.5f, 0.0f, 0.0f, 0.0f, 0.0f);
		}
	}
	
	/// <summary>
	/// A topCard of 0 or more shows the four cards from topCard downward, or all of them if fewer
	/// than four, and removes them from the model graveyard. A negative value returns every listed
	/// card to the pile.
	/// </summary>
	public static void GraveyardToDisplay(int topCard) {
		savedHighlightedCards.Clear();
		for (int i=0; i<GameModel.highlightedCards.Count; i++) {
			savedHighlightedCards.Add (GameModel.highlightedCards[i]);
		}
		displayCard.Clear();
		if (topCard >= 0) {
			// For four or more cards, topCard must be at least 3 to keep topCard-i in range.
			if (graveyardCard.Count >= 4) {
				for (int i=0; i<4; i++) {
					if (graveyardCard[topCard-i].gameObject != null) {
						displayCard.Add(graveyardCard[topCard-i]);
						GameModel.RemoveGraveyard(graveyardCard[topCard-i]);
					}
				}
			}
			else {
				for (int i=0; i<graveyardCard.Count; i++) {
					if (graveyardCard[topCard-i].gameObject != null) {
						displayCard.Add(graveyardCard[topCard-i]);
						GameModel.RemoveGraveyard(graveyardCard[topCard-i]);
					}
				}
			}
			
			// Any listed card outside the window that is missing from the model graveyard and
			// reported orphaned is added back, so cards that left the window return.
			for (int i=0; i<graveyardCard.Count; i++) {
				if (!GameModel.GraveyardContains(graveyardCard[i]) && !displayCard.Contains(graveyardCard[i]) && GameModel.IsCardOrphaned(graveyardCard[i])) {
					GameModel.AddGraveyard(graveyardCard[i]);
				}
			}
		}
		else {
			// The remove-then-add pass puts orphaned listed cards back in list order without
			// duplicates.
			for (int i=0; i<graveyardCard.Count; i++) {
				if(GameModel.GraveyardContains(graveyardCard[i])) {
					GameModel.RemoveGraveyard(graveyardCard[i]);
				}
			}
			for (int i=0; i<graveyardCard.Count; i++) {
				if (GameModel.IsCardOrphaned(graveyardCard[i])) {
					GameModel.AddGraveyard(graveyardCard[i]);
				}
			}
		}
		if (GameModel.game != null) {
			GameModel.game.UpdateHand();
		}
	}
	
	/// <summary>
	/// Does not open the view directly; it flags it so the next OnGUI loads the pile and starts
	/// targeting.
	/// </summary>
	public static void GraveyardToDisplay(ShadowEraCard card) {
		isShowingGraveYard = true;
		isSelect = true;
	}
	
	/// <summary>
	/// While browsing, only the cards in the visible window can be clicked.
	/// </summary>
	public static bool CanClick(ShadowEraCard card) {
		if (isShowingGraveYard)
			return displayCard.Contains(card);
		
		return true;
	}
}
