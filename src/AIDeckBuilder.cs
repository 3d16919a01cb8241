/*
 * Runs a Unity deck-building screen whose result is stored in the static deckAI string and handed
 * to GameManager as the enemy deck before the Gameplay scene loads. Start seeds the deck from
 * deckAI, builds a counted card library and draws a paged library of up to ten cards next to a fan
 * of deck cards. The private lists are shared state: every add or remove moves copies between the
 * library and the deck, then calls DrawDeck and DrawCards to rebuild the scene objects. The
 * blockedInput flag locks most input while a card is zoomed or a message is open, and OnOK
 * releases it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AIDeckBuilder : MonoBehaviour {
	
	/// <summary>
	/// Comma-separated card numbers, for example "5,21,21". Start reads it to seed the deck and
	/// PLAY overwrites it; as a static field it keeps its value across scene loads.
	/// </summary>
	public static string deckAI = string.Empty;
	/// <summary>
	/// Page size for DrawCards (two rows of five slots). DrawNumberOfCard also uses it as the
	/// base-10 divisor.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 10;
	private static AIDeckBuilder _instance;
	/// <summary>
	/// Card currently zoomed toward the camera by OnMouseUp; DrawDeckButtons reads it to offer ADD
	/// or REMOVE.
	/// </summary>
	private GameObject clickedLastCard;
	private int currentPage;
	private int maxPage;
	/// <summary>
	/// Index into deckCards of the selected, raised card in the fan.
	/// </summary>
	private int currentDeck;
	/// <summary>
	/// True while a card is zoomed or a message box is up; most handlers do nothing until it is
	/// cleared.
	/// </summary>
	private bool blockedInput;
	private bool isDragged;
	private bool initialized;
	private List<GameObject> cards = new List<GameObject>();
	private List<GameObject> deckCards = new List<GameObject>();
	/// <summary>
	/// Parallel to numCards: library holds distinct card numbers in ascending order, and numCards
	/// at the same index holds how many copies are left.
	/// </summary>
	private List<int> library = new List<int>();
	private List<int> numCards = new List<int>();
	private List<int> deck = new List<int>();
	private Vector3 clickOffset;
	private Vector3 lastPosition = new Vector3(0,0,0);
	/// <summary>
	/// Position a clicked or dragged card returns to when it is put back.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0,0,0);
	private GameObject emptyDeck;
	private GameObject selectEffect;
	private bool hideUnusable = true;
	private bool isShowingLoad = false;
	public Texture2D[] heroIcons;
	public Texture2D classOn;

	/// <summary>
	/// Looks up the scene object named AIDeckBuilder on first access, caches its component and
	/// initializes it.
	/// </summary>
	public static AIDeckBuilder Instance {
		get {
			if (_instance == null) {
				GameObject go = GameObject.Find("AIDeckBuilder");
				if (go == null) {
					Debug.LogError("AIDeckBuilder object not found!");
				}
				_instance = go.GetComponent<AIDeckBuilder>();
				_instance.Init();
			}
			
			return _instance;
		}
	}
	
	/// <summary>
	/// Init guards itself with the initialized flag, so the call here and the one inside Instance
	/// run its body once.
	/// </summary>
	public void Awake() {
		Instance.Init();
	}
	
	private void Init() {
		if (initialized) {
			return;
		}
		initialized = true;
		Debug.Log("AIDeckBuilder Init()");
	}
	
	// Use this for initialization
	public IEnumerator Start () {
		
		HeaderMenu header = HeaderMenu.Instance;
		
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();

		selectEffect = new GameObject("CyanStatus (disabled)");
		deck = new List<int>();

		int user_id = 0;
		int.TryParse(GameManager.Instance.playerId, out user_id);

		// An empty deckAI splits into one empty entry that fails to parse and stays 0, so it is
		// skipped and the deck starts empty; "5,21,21" gives [5,21,21].
		string[] aiDeck = deckAI.Split(',');
		if (aiDeck.Length > 0) {
			for (int c = 0; c < aiDeck.Length; c++) {
				int cardNo = 0;
				int.TryParse(aiDeck[c], out cardNo);
				if (cardNo != 0) {
					deck.Add(cardNo);
				}
			}
		}

		// Cards 1 to 20 get one copy each and cards 21 to 200 get four each, 20 + 180 * 4 = 740
		// entries. Unlike ResetLibrary, this list does not filter by IsCardEnabled.
		List<int> startingLibrary = new List<int>();
		for (int i = 1; i <= 200; i++) {
			if (i>=21) {
				for (int j=1; j<=4; j++) {
					startingLibrary.Add(i);
				}
			} else {
				startingLibrary.Add(i);
			}
		}
		BuildLibrary(startingLibrary);

		yield return 0;
		currentPage = 0;
		DrawCards(currentPage);

		yield return 0;
		DrawDeck(false);

		header.HideHeader();
		GameManager.screenManagerObject = gameObject;

		// With no seeded deck, the library is rebuilt through ResetLibrary's enabled-card filter
		// and the empty-deck placeholder is redrawn.
		if (deck.Count == 0) {
			ResetLibrary();
			DrawDeck(true);
			DrawCards(currentPage);
		}
	}
	
	/// <summary>
	/// Empties the deck and refills the library with one copy of each card up to 20 and four of
	/// each enabled card above 20. BuildLibrary also resets the page to 0.
	/// </summary>
	public void ResetLibrary() {
		deck.Clear();
		List<int> startingLibrary = new List<int>();
		for (int i = 1; i <= 200; i++) {
			if (i>=21) {
				if (ShadowEraCard.IsCardEnabled(i)) {
					for (int j=1; j<=4; j++) {
						startingLibrary.Add(i);
					}
				}
			} else {
				startingLibrary.Add(i);
			}
		}
		BuildLibrary(startingLibrary);
	}
	
	/// <summary>
	/// Stores the zero-based index of the last library page, counting only entries that pass
	/// CheckCard while hideUnusable is on. Example: 25 visible gives 25 / 10 = 2 (pages 0 to 2); 20
	/// visible divides evenly and gives 20 / 10 - 1 = 1; 0 visible gives -1, which is clamped to 0.
	/// </summary>
	public void MaxPage() {
		int count = 0;
		for (int i=0; i<library.Count; i++) {
			if (!hideUnusable || CheckCard(library[i])) {
				count++;
			}
		}
		maxPage = (count % MAX_CARD_PER_PAGE == 0) ? (count/MAX_CARD_PER_PAGE) -1 : (count/MAX_CARD_PER_PAGE);

		if (maxPage < 0) {
			maxPage = 0;
		}
	}
	
	/// <summary>
	/// Sorts a copy of the flat card list and collapses each run of equal numbers into one library
	/// entry and its count. Example: [21, 5, 21] sorts to [5, 21, 21], which gives library [5, 21]
	/// and numCards [1, 2]. It also recomputes maxPage and returns to page 0.
	/// </summary>
	public void BuildLibrary(List<int> cards) {
		List<int> dummyLib = new List<int>(cards);
		dummyLib.Sort();

		library.Clear();
		numCards.Clear();
		while(dummyLib.Count > 0) {
			int cardNumber = dummyLib[0];
			library.Add(cardNumber);
			numCards.Add(dummyLib.FindAll(delegate (int obj) { return obj == cardNumber;}).Count);
			dummyLib.RemoveAll(delegate (int obj) { return obj == cardNumber;} );
		}
		MaxPage();
		currentPage = 0;
	}
	
	/// <summary>
	/// Destroys the previous page's objects and creates the objects for one page of the library.
	/// </summary>
	private void DrawCards(int indexPage) {
		for (int i = 0; i< cards.Count; i++) {
			Destroy(cards[i]);
		}
		cards.Clear();
		
		int minCard = indexPage * MAX_CARD_PER_PAGE;
		int indexLibrary = minCard;
		// While unusable cards are hidden, the page start is found by walking the library until
		// indexPage * 10 usable entries have been passed, not by raw index.
		if (hideUnusable) {
			indexLibrary = 0;
			int count = 0;
			while (count < minCard) {
				if (CheckCard(library[indexLibrary])) {
					count++;
				}
				indexLibrary++;
			}
		}
		// Fills ten slots, row by row. Each slot skips entries that are not shown until it places
		// one (then break moves to the next slot) or the library runs out, which leaves the
		// remaining slots empty.
		for (int side=1; side<=2; side++) {
			for (int col = 0; col<=4 ; col++) {
				while(indexLibrary < library.Count) {
					bool richTexture = false;
					if (CheckCard(library[indexLibrary])) {
						richTexture = true;
					}
					if (library[indexLibrary] <= 20 && deck.Count == 0) {
						richTexture = true;
					}
					if (richTexture || !hideUnusable) {
						// An entry with more than one copy is drawn as two overlapping objects
						// offset by j to look like a stack, and only the top one gets the count
						// digits. Example: side 1, col 0 gives (80, 1, 10) for j = 0 and (78, 0,
						// 8) for j = 1.
						int k = (numCards[indexLibrary] > 1) ? 2 : 1;
						for (int j=0; j<k; j++) {
							GameObject selectcard = (GameObject) Instantiate(Resources.Load("BasicCard"));
							BasicCard newCard = selectcard.GetComponent<BasicCard>();
							selectcard.gameObject.transform.position = new Vector3(80-col*40-(j*2),1-(j*1),-40+side*50-(j*2));
							Transform frontTransform = selectcard.gameObject.transform.Find("Card Front");
							// Entries that fail CheckCard are only reached when hideUnusable is
							// off, and they are tinted to show they cannot be added.
							if (frontTransform != null && !richTexture) {
								frontTransform.renderer.material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
							}
							newCard = selectcard.GetComponent<BasicCard>();
							newCard.SetCard(library[indexLibrary]);
							newCard.SetManager(gameObject);
							cards.Add(selectcard);
							if (j == 0 && k > 1) {
								DrawNumberOfCard(selectcard, numCards[indexLibrary]);
							}
						}
						indexLibrary++;
						break;
					} else {
						indexLibrary++;
					}
				}
			}
		}

	}

	/// <summary>
	/// Draws up to three digits as HealNumber children of the card, with hundreds at x - 6, tens at
	/// x - 10 and ones at x - 14. Zero draws nothing and values above 999 are capped. Example: 123
	/// gives hundreds 1, leaving 23, then tens 2 and ones 3; 4 draws only a ones digit.
	/// </summary>
	public static void DrawNumberOfCard(GameObject card, int number) {
		if (number == 0) {
			return;
		}
		
		if(number > 999) {
			number = 999;
		}
		
		Vector3 position = card.transform.position;
		GameObject decimalPlace;
		if (number >= 100) {
			int hundreds = number/100;
			number -= hundreds*100;
			position = card.transform.position;
			position.x -= 6;
			position.y += 1;
			position.z -= 21;
			decimalPlace = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
			decimalPlace.transform.parent = card.transform;
			decimalPlace.transform.localScale = new Vector3(0.5f,1,0.5f);
			ShadowEraCard.SetNumber(decimalPlace, hundreds);
		}
		
		if (number >= MAX_CARD_PER_PAGE) {
			int tens = number/MAX_CARD_PER_PAGE;
			number -= tens*MAX_CARD_PER_PAGE;
			position = card.transform.position;
			position.x -= 10;
			position.y += 1;
			position.z -= 21;
			decimalPlace = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
			decimalPlace.transform.parent = card.transform;
			decimalPlace.transform.localScale = new Vector3(0.5f,1,0.5f);
			ShadowEraCard.SetNumber(decimalPlace, tens);
		}
		
		position = card.transform.position;
		int ones = number%MAX_CARD_PER_PAGE;
		position.x -= 14;
		position.y += 1;
		position.z -= 21;
		decimalPlace = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
		decimalPlace.transform.parent = card.transform;
		decimalPlace.transform.localScale = new Vector3(0.5f,1,0.5f);
		ShadowEraCard.SetNumber(decimalPlace, ones);
	}
	
	/// <summary>
	/// Rebuilds the fan: it destroys the old card objects, or the empty-deck placeholder when there
	/// were none, then creates one object per deck entry. With isDefault, the selection moves to
	/// the middle card.
	/// </summary>
	private void DrawDeck(bool isDefault) {
		for (int i =0; i < deckCards.Count;i++) {
			Destroy(deckCards[i]);
		}
		if (deckCards.Count == 0) {
			Destroy(emptyDeck);
		}
		deckCards.Clear();
		
		Vector3 topLeft = new Vector3(0,1,-58);
		Vector3 lowerRight = new Vector3(0,1,-58);
		float sizeX = 1;
		float sizeY = 1;
		int middleCard = deck.Count/2;
		
		if (isDefault) {
			currentDeck = middleCard;
		}
		
		float distance = 6;
		if (((deck.Count/2) * distance) > 90) {
			distance = 90/(deck.Count/2.0f);
		}
		
		// Sorting here keeps deck and deckCards in the same order, so deckCards[i] shows deck[i],
		// and deck[0] is the lowest card number that CheckCard relies on.
		deck.Sort();
		for (int i = 0; i<deck.Count; i++) {
			GameObject card = (GameObject) Instantiate(Resources.Load("BasicCard"));
			BasicCard newCard = card.GetComponent<BasicCard>();
			newCard.SetCard(deck[i]);
			newCard.SetManager(gameObject);
			deckCards.Add(card);
		}
		// An empty deck shows a single card-0 placeholder at scale 1.2; it is kept in emptyDeck so
		// the next DrawDeck can destroy it.
		if (deck.Count == 0) {
			GameObject card = (GameObject) Instantiate(Resources.Load("BasicCard"));
			BasicCard newCard = card.GetComponent<BasicCard>();
			sizeX = sizeY = 1.2f;
			lowerRight = topLeft;
			card.gameObject.transform.localScale = new Vector3(sizeX,1,sizeY);
			card.gameObject.transform.position = lowerRight;
			newCard.SetCard(0);
			emptyDeck = card;
		} else {
			ScrollDeck();
		}
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Lays the fan out along x around the middle index. Spacing is 6 units unless half the deck
	/// would span more than 90; for example, 40 cards give 20 * 6 = 120, so the spacing becomes 90
	/// / 20 = 4.5.
	/// </summary>
	private void ScrollDeck() {
		Vector3 topLeft = new Vector3(0,1,-58);
		Vector3 lowerRight = new Vector3(0,1,-58);
		float sizeX = 1;
		float sizeY = 1;
		int middleCard = deckCards.Count/2;
		
		float distance = 6;
		if (((deckCards.Count/2) * distance) > 90) {
			distance = 90/(deckCards.Count/2.0f);
		}
		
		// Scale grows from 1 at index 0 to 1.2 at the selected card, then shrinks back toward 1 at
		// the end, and height follows the same rise and fall. The selected card is lifted a
		// further 0.5 and its neighbours 0.25. When currentDeck is 0, the first branch never runs,
		// so it never divides by 0.
		for (int i = 0; i<deckCards.Count; i++) {
			if (i < currentDeck) {
				sizeX = sizeY = 1 + ((0.2f * i) / currentDeck);
				lowerRight = new Vector3(topLeft.x+((middleCard-i)*distance),3-((currentDeck-i)*2/(float)currentDeck),topLeft.z);
			} else if (i >= currentDeck) {
				sizeX = sizeY = 1.2f - ((0.2f * (i-currentDeck))/(deckCards.Count - currentDeck));
				lowerRight = new Vector3(topLeft.x+((middleCard-i)*distance),3-(2*(i-currentDeck)/(float)(deckCards.Count-currentDeck)),topLeft.z);
			}
			if (i == currentDeck - 1) {
				lowerRight.y += 0.25f;
			}
			if (i == currentDeck) {
				lowerRight.y += 0.5f;
			}
			if (i == currentDeck + 1) {
				lowerRight.y += 0.25f;
			}
			deckCards[i].transform.localScale = new Vector3(sizeX,1,sizeY);
			deckCards[i].gameObject.transform.position = lowerRight;
		}
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Puts the highlight just above the selected card, or parks it far off at (300, 300, 300) when
	/// the index has no card.
	/// </summary>
	private void DrawSelectEffect() {
		selectEffect.transform.localScale = new Vector3(1.2f,1,1.2f);
		Vector3 cardPos;
		if (deckCards.Count > currentDeck) {
			cardPos = deckCards[currentDeck].transform.position;
		} else {
			cardPos = new Vector3(300,300,300);
		}
		cardPos.y += 0.01f;
		selectEffect.transform.position = cardPos;
	}
	
	/// <summary>
	/// The upper part of each screen edge scrolls the fan and the lower part pages the library. The
	/// first page shows only "&gt;", middle pages show both arrows, the last page shows only "&lt;"
	/// and a single page shows none.
	/// </summary>
	private void DrawButtons() {
		if (blockedInput) {
			return;
		}
		
		if (HeaderMenu.IsShowingMessage ()) {
			return;
		}

		int scale = GameManager.GetGUIScale();
		Rect leftButton = new Rect(0, Screen.height/2 - 50*scale, 25*scale, 360*scale);
		Rect rightButton = new Rect(Screen.width - 25*scale, Screen.height/2 - 50*scale, 25*scale, 360*scale);
		if (Screen.width == 480 || Screen.width == 960) {
			leftButton.height = 320*scale - (Screen.height/2 - 50*scale);
			rightButton.height = leftButton.height;
		}
		// Clips the page buttons so they stop at the bottom of the screen.
		if (leftButton.y + leftButton.height > Screen.height) {
			leftButton.height = Screen.height - leftButton.y;
			rightButton.height = Screen.height - rightButton.y;
		}
		
		Rect scrollUp = new Rect(0, 0, 25*scale, Screen.height/2 - 50*scale);
		Rect scrollDown = new Rect(Screen.width - 25*scale, 0, 25*scale, Screen.height/2 - 50*scale);
		
		bool scrollButtonUp = true;
		bool scrollButtonDown = true;
		if (currentDeck == 0) {
			scrollButtonUp = false;
		} 
		if(currentDeck >= deckCards.Count - 1) {
			scrollButtonDown = false;
		}
		
		if (scrollButtonUp) {
			if (GUI.Button (scrollUp, "<", "button_box_arial")) {
				currentDeck--;
				ScrollDeck();
			}
		}
		
		if(scrollButtonDown) {
			if (GUI.Button (scrollDown, ">", "button_box_arial")) {
				currentDeck++;
				ScrollDeck();
			}
		}
		
		if (currentPage == 0 && maxPage >= 1) {
			if (GUI.Button (rightButton, ">", "button_box_arial") && !blockedInput) {
				currentPage++;
				DrawCards(currentPage);
			}
		} else if ((currentPage < maxPage) && (currentPage > 0)) {
			if (GUI.Button (leftButton, "<", "button_box_arial") && !blockedInput) {
				currentPage--;
				DrawCards(currentPage);
			}
			if (GUI.Button (rightButton, ">", "button_box_arial") && !blockedInput) {
				currentPage++;
				DrawCards(currentPage);
			}
		} else if (currentPage == maxPage && maxPage != 0){
			if (GUI.Button (leftButton, "<", "button_box_arial") && !blockedInput) {
				currentPage--;
				DrawCards(currentPage);
			}
		} 
	}
	
	/// <summary>
	/// First part: once the zoomed card has finished moving and has left its start position, it
	/// offers REMOVE for a fan card or ADD for a library card that passes CheckCard. Second part:
	/// it draws the bottom controls only when nothing is zoomed, dragged or moving.
	/// </summary>
	private void DrawDeckButtons() {
		if (HeaderMenu.IsShowingMessage ()) {
			return;
		}
		int scale = GameManager.GetGUIScale();

		if (blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition) {
			Rect buttonRect = new Rect((Screen.width - 160*scale)/2, Screen.height - 50*scale, 160*scale, 46*scale);
			if (Screen.width == 480 || Screen.width == 960 || (scale == 2 && Screen.height < 768)) {
				buttonRect = new Rect(Screen.width - 156*scale, (Screen.height-46*scale)/2, 160*scale, 46*scale);
			}

			GameManager.GetGUISkin();
			int cardNumber = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			if (deckCards.Contains(clickedLastCard)) {
				GameManager.buttons.Add (buttonRect);
				if (GUI.Button (buttonRect, "REMOVE")) {
					clickedLastCard.transform.parent = null;
					sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
					if(deckCards.Contains(clickedLastCard)) {
						sTween.scaleTo(clickedLastCard,0.5f,0f,1.2f,1.2f,1.2f);
						selectEffect.transform.parent = null;
						sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
						sTween.scaleTo(selectEffect,0.5f,0f,1.2f,1.2f,1.2f);
					}
					blockedInput = false;
					// Removing a card numbered 20 or below resets the whole deck. Any other card
					// is put back by flattening the library into a list, adding one copy and
					// rebuilding it, then one matching entry is taken out of the deck.
					if (cardNumber <= 20) {
						deck.Clear();
						ResetLibrary();
					} else {
						List<int> dummyLibrary = new List<int>();
						for (int i=0; i<library.Count; i++) {
							for (int j=0; j<numCards[i]; j++) {
								dummyLibrary.Add(library[i]);
							}
						}
						dummyLibrary.Add(cardNumber);
						BuildLibrary(dummyLibrary);
						deck.Remove(cardNumber);
					}
					DrawDeck(true);
					DrawCards(currentPage);
				}
			} else {
				if (CheckCard(cardNumber)) {
					GameManager.buttons.Add (buttonRect);
					if (GUI.Button (buttonRect, "ADD")) {
						// Adding to an empty deck, or adding a card numbered 20 or below, first
						// resets the library and deck, so a low card starts a new deck containing
						// only itself.
						if (deckCards.Count == 0 || cardNumber <= 20) {
							ResetLibrary();
						}
						clickedLastCard.transform.parent = null;
						sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
						if(deckCards.Contains(clickedLastCard)) {
							sTween.scaleTo(clickedLastCard,0.5f,0f,1.2f,1.2f,1.2f);
							selectEffect.transform.parent = null;
							sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
							sTween.scaleTo(selectEffect,0.5f,0f,1.2f,1.2f,1.2f);
						}
						blockedInput = false;
						int k = deck.FindAll(delegate (int obj) { return obj == cardNumber;}).Count;
						if (k >= 4) {
							HeaderMenu.ShowMessageOK("Sorry, the deck can only contain 4 of the same card.", OnOK);
							sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
							blockedInput = true;
						} else {
							Transform frontTransform = clickedLastCard.gameObject.transform.Find("Card Front");
							// Tints the zoomed card when the deck already holds a copy of it.
							if (frontTransform != null && deck.IndexOf(cardNumber) >= 0) {
								frontTransform.renderer.material.color = new Color(200.0f/255.0f,200.0f/255.0f,0,100.0f/255.0f);
							}
							deck.Add(cardNumber);
							// Moves one copy from the library to the deck. When the last copy
							// goes, the entry is removed from both parallel lists and the page is
							// clamped in case the page count shrank.
							if (numCards[library.IndexOf(cardNumber)] > 1) {
								numCards[library.IndexOf(cardNumber)]--;
								if (cardNumber <= 20) {
									MaxPage();
								}
							} else {
								int index = library.IndexOf(cardNumber);
								numCards.RemoveAt(index);
								library.RemoveAt(index);
								MaxPage();
								if (currentPage > maxPage) {
									currentPage = maxPage;
								}
							}
							DrawDeck(true);
							DrawCards(currentPage);
						}
					}
				}
			}
		}
		
		if (blockedInput || isDragged || sTween.IsMoving(clickedLastCard)) {
			return;
		}
		
		GameManager.GetGUISkin();
		int centerX = (Screen.width - 170*scale)/2;
		int topMargin = 230;
		// Scales the row's top margin with the screen height; for example, a 1240-pixel height
		// gives 230 * 2 = 460.
		float offset = (Screen.height/620.0f);
		topMargin = (int)(topMargin * offset);
		if (deck.Count != 0) {
			bool lastHideUnusable = hideUnusable;
			hideUnusable = GUI.Toggle(new Rect(30*scale, topMargin, 120*scale, 25*scale), hideUnusable, "Hide Unusable");
			// Changing the filter changes which cards count as usable, so it recomputes the page
			// count and redraws from page 0.
			if (lastHideUnusable != hideUnusable) {
				DrawDeck(true);
				currentPage = 0;
				MaxPage ();
				DrawCards (currentPage);
			}
			if (GUI.Button (new Rect (centerX + 60*scale, topMargin, 50*scale,25*scale), "CLEAR", "button_box") && !blockedInput) {
				ResetLibrary();
				DrawDeck(true);
				DrawCards(currentPage);
			}
			if (GUI.Button (new Rect (centerX + 120*scale, topMargin, 50*scale,25*scale), "PLAY", "button_box") && !blockedInput) {
				// PLAY needs at least 30 cards. On success the deck is joined into deckAI, for
				// example [5, 21, 21] becomes "5,21,21", then GameManager's match fields are set
				// and the Gameplay scene is loaded.
				if (deck.Count < 30) {
					blockedInput = true;
					HeaderMenu.ShowMessageOK("The deck must contain a minimum of 30 cards.", OnOK);
				} else {
					deckAI=string.Empty;
					for(int i = 0;i<deck.Count;i++)
					{
						if(i == 0)
						{
							deckAI+=deck[0];
						}
						else
						{
							deckAI+=","+deck[i];
						}
					}
					Debug.Log("DeckAI"+deckAI);
					GameManager.InsertAIDeck(deckAI);
					blockedInput = true;
					GameManager.qid = 999;
					GameManager.mid = 0;
					GameManager.mpHistory = string.Empty;
					GameManager.mpTurnIndex = 0;
					GameManager.mpIsObserving = false;
					GameManager.SetEnemyDeck(deckAI);
					GameManager.LoadScene("Gameplay");
				}
			}
			
			int count = deck.Count;
			string displayText = count.ToString()+" card";
			// Pluralizes the label, so 1 gives "1 card" and 0 gives "0 cards".
			if (deck.Count != 1) {
				displayText += "s";
			}
			GUI.Label(new Rect (centerX + 180*scale, topMargin+(3*scale), 80*scale, 23*scale), displayText);
		}
	}
	
	/// <summary>
	/// Callback for message boxes; it releases the input lock they set.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
	}
	
	/// <summary>
	/// When isShowingLoad is set, draws a full-screen picker of 20 icons in four rows of five;
	/// otherwise it draws the normal buttons.
	/// </summary>
	public void OnGUI () {
		int scale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		if (isShowingLoad) {
			GUIStyle customStyle = new GUIStyle();
			customStyle.hover.background = classOn;
			customStyle.onHover.background = classOn;
			Rect pos = new Rect(0,0,Screen.width, Screen.height);
			GUI.Box(pos, string.Empty);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			pos.x = (Screen.width - 150*scale)/2;
			pos.y = (Screen.height - 227*scale)/2 + 8*scale - 20*scale;
			pos.width = 150*scale;
			pos.height = 20*scale;
			GUI.Label(pos, "Load a Saved Deck");

			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			pos.x = (Screen.width - 295*scale)/2;
			pos.y = (Screen.height - 227*scale)/2 + 8*scale;
			pos.width = 55*scale;
			pos.height = 53*scale;
			// Icon i is lit when a saved deck string starts with "i,"; if several match, the last
			// one is used. heroIcons needs at least 21 entries because it is indexed from 1 to 20.
			for (int i=1; i<=20; i++) {
				bool found = false;
				int foundIndex = 0;
				for (int j=0; j<GameManager.savedDecks.Count; j++) {
					if (GameManager.savedDecks[j].StartsWith(string.Empty+i+",")) {
						found = true;
						foundIndex = j;
					}
				}
				if (found) {
					GUI.DrawTexture(pos, heroIcons[i]);
					if (GUI.Button(pos,string.Empty, customStyle)){
						ResetLibrary();
						deck.Clear();
						string[] sDeck = GameManager.savedDecks[foundIndex].Split(',');
						bool cardMissing = false;
						// Loads the chosen deck into a fresh library one copy at a time. A number
						// with no copy left in the library is skipped and flagged, which shows a
						// warning instead of calling SetPlayerDeck.
						for (int j=0; j<sDeck.Length; j++) {
							int tempCard = int.Parse(sDeck[j]);
							if (!library.Contains(tempCard)) {
								cardMissing = true;
								continue;
							}
							deck.Add(tempCard);
							if (numCards[library.IndexOf(tempCard)] > 1) {
								numCards[library.IndexOf(tempCard)]--;
							} else {
								int index = library.IndexOf(tempCard);
								numCards.RemoveAt(index);
								library.RemoveAt(index);
								MaxPage();
								if (currentPage > maxPage) {
									currentPage = maxPage;
								}
							}
						}
						DrawDeck(true);
						DrawCards(currentPage);
						isShowingLoad = false;
						if (cardMissing) {
							string message = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
							HeaderMenu.ShowMessageOK(message, OnOK);
						} else {
							GameManager.SetPlayerDeck(deck, OnOK);
						}
					}
				} else {
					GUI.color = new Color(0.5f,0.5f,0.5f,0.75f);
					GUI.DrawTexture(pos, heroIcons[i]);
					GUI.color = Color.white;
				}
				pos.x += 60*scale;
				if (i%5 == 0) {
					pos.x = (Screen.width - 295*scale)/2;
					pos.y += 58*scale;
				}
			}

			pos.width = 160*scale;
			pos.height = 46*scale;
			pos.x = (Screen.width - 160*scale)/2;
			pos.y -= 4*scale;
			GameManager.buttons.Add (pos);
			if (GUI.Button (pos, "CANCEL")) {
				isShowingLoad = false;
				blockedInput = false;
			}
		} else {
			DrawButtons();
			DrawDeckButtons();
		}
	}
	
	/// <summary>
	/// On desktop platforms, hovering over a fan card selects it; mobile platforms return early.
	/// </summary>
	public void OnMouseEnter(GameObject card) {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			return;
		}
		if (!blockedInput && !isDragged) {
			if (deckCards.IndexOf(card) >= 0) {
				currentDeck = deckCards.IndexOf(card);
				ScrollDeck();
			}
		}
	}
	
	public void OnMouseOver(GameObject card) {
	}
	
	/// <summary>
	/// Records the offset between the card and the pointer's hit point on the horizontal plane
	/// through this object, so dragging keeps that offset. It also records where the card started.
	/// </summary>
	public void OnMouseDown(GameObject card) {
		
		if(!blockedInput) {
			Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			Plane xzPlane = new Plane(Vector3.up, transform.position);
			float dist;
			xzPlane.Raycast(ray, out dist);
			Vector3 point = ray.GetPoint(dist);
			clickOffset = card.transform.position - point;
			firstPosition = card.transform.position;
		}
		isDragged = false;
	}
	
	/// <summary>
	/// Keeps the card at height 4 under the pointer, and the highlight follows when the card is in
	/// the fan. The move counts as a drag only once both x and z differ from the start position.
	/// </summary>
	public void OnMouseDrag(GameObject card) {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction * 150, Color.yellow);
		Plane xzPlane = new Plane(Vector3.up, transform.position);
		float dist;
		xzPlane.Raycast(ray, out dist);
		Vector3 point = ray.GetPoint(dist);
		
		if (!blockedInput) {
			lastPosition = new Vector3(point.x + clickOffset.x, 4, point.z + clickOffset.z);
			card.transform.position = lastPosition;
			if (deckCards.Contains(card)) {
				selectEffect.transform.position = lastPosition;
			}
			if (lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z ) {
				isDragged = false;
				return;
			}
		}
		isDragged = true;
	}
	
	/// <summary>
	/// Handles three cases. A plain click either selects a fan card or zooms the card to the camera
	/// and locks input. A click on the zoomed card sends it back. Releasing a drag adds, removes or
	/// returns the card.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		int cardNumber = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
		if(!blockedInput && !isDragged) {
			if (!sTween.IsMoving(card)) {
				int id = deckCards.IndexOf(card);
				// Clicking a fan card that is not yet selected only selects it; a second click
				// zooms it.
				if (id >= 0 && currentDeck != id) {
					currentDeck = id;
					ScrollDeck();
					return;
				}
				firstPosition = card.transform.position;
				card.transform.parent = Camera.mainCamera.transform;
				sTween.moveTo(card,0.5f,0f,CameraControl.GetShowCardPos(null));
				if (deckCards.Contains(card)) {
					sTween.scaleTo(card,0.5f,0f,1,1,1);
					selectEffect.transform.parent = Camera.mainCamera.transform;
					sTween.moveTo(selectEffect,0.5f,0,CameraControl.GetShowCardPos(null));
					sTween.scaleTo(selectEffect,0.5f,0,1,1,1);
				}
				blockedInput = true;
				clickedLastCard = card;
			}
		} else if (blockedInput && clickedLastCard == card) {
			if (!sTween.IsMoving(card)) {
				card.transform.parent = null;
				sTween.moveTo(card, 0.5f, 0, firstPosition);
				if (deckCards.Contains(card)) {
					sTween.scaleTo(card,0.5f,0f,1.2f,1.2f,1.2f);
					selectEffect.transform.parent = null;
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
					sTween.scaleTo(selectEffect,0.5f,0f,1.2f,1.2f,1.2f);
				}
				blockedInput = false;
			}
		} else if (!blockedInput && isDragged) {
			// A drop with z between -90 and -20 is inside the fan's band (the fan sits at z -58).
			// There a fan card just returns to its place and a usable library card is added with
			// the same rules as ADD.
			if (lastPosition.z > -90 && lastPosition.z < -20 && (deckCards.Contains(card) || CheckCard(cardNumber))) {
				if (!deckCards.Contains(card) && (deckCards.Count == 0 || cardNumber <= 20)) {
					ResetLibrary();
				}
				if (deckCards.Contains(card) ) {
					sTween.moveTo(card, 0.5f, 0, firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
				} else {
					int k = deck.FindAll(delegate (int obj) { return obj == cardNumber;}).Count;
					if (k >= 4) {
						HeaderMenu.ShowMessageOK("Sorry, your deck can only contain 4 of the same card.", OnOK);
						sTween.moveTo(card, 0.5f, 0, firstPosition);
						blockedInput = true;
					} else {
						Transform frontTransform = card.gameObject.transform.Find("Card Front");
						if (frontTransform != null && deck.IndexOf(cardNumber) >= 0) {
							frontTransform.renderer.material.color = new Color(200.0f/255.0f,200.0f/255.0f,0,100.0f/255.0f);
						}
						deck.Add(cardNumber);
						// Skips the library bookkeeping if the card has no entry left, for example
						// after ResetLibrary rebuilt the lists.
						if (library.IndexOf(cardNumber) >=0) {
							if (numCards[library.IndexOf(cardNumber)] > 1) {
								numCards[library.IndexOf(cardNumber)]--;
								if (cardNumber <= 20) {
									MaxPage();
								}
							} else {
								int index = library.IndexOf(cardNumber);
								numCards.RemoveAt(index);
								library.RemoveAt(index);
								MaxPage();
								if (currentPage > maxPage) {
									currentPage = maxPage;
								}
							}
						}
						DrawDeck(true);
						DrawCards(currentPage);
					}
				}
			} else if (deckCards.Contains(card)) {
				if (cardNumber <= 20) {
					deck.Clear();
					ResetLibrary();
				} else {
					List<int> dummyLibrary = new List<int>();
					for (int i=0; i<library.Count; i++) {
						for (int j=0; j<numCards[i]; j++) {
							dummyLibrary.Add(library[i]);
						}
					}
					dummyLibrary.Add(cardNumber);
					BuildLibrary(dummyLibrary);
					deck.Remove(cardNumber);
				}
				DrawDeck(true);
				DrawCards(currentPage);
			} else {
				sTween.moveTo(card, 0.5f, 0, firstPosition);
				if (deckCards.Contains(card) ) {
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
				}
			}
		}
		isDragged = false;
	}
	
	/// <summary>
	/// A left swipe goes to the next library page and a right swipe to the previous one. Swipes
	/// count only when y is above half the screen height, and they are ignored while the picker is
	/// open or a card is zoomed.
	/// </summary>
	public void OnSwipeLeft(float y) {
		Debug.Log("OnSwipeLeft, y=" + y);
		if (isShowingLoad) {
			return;
		}
		if (blockedInput && clickedLastCard != null) {
			return;
		}
		if (y > Screen.height/2 && currentPage < maxPage) {
			currentPage++;
			DrawCards(currentPage);
		}
	}
	
	public void OnSwipeRight(float y) {
		Debug.Log("OnSwipeRight, y=" + y);
		if (isShowingLoad) {
			return;
		}
		if (blockedInput && clickedLastCard != null) {
			return;
		}
		if (y > Screen.height/2 && currentPage > 0) {
			currentPage--;
			DrawCards(currentPage);
		}
	}


	/// <summary>
	/// Decides whether a card may be added. With an empty deck, only cards numbered 20 or below
	/// qualify. Otherwise those low cards pass only while hideUnusable is off. A higher card must
	/// be enabled, have fewer than four copies in the deck, and pass ShadowEraCard.CheckCard
	/// against deck[0], the lowest number in the sorted deck.
	/// </summary>
	private bool CheckCard(int cardNumber) {
		if (deck.Count == 0) {
			if (cardNumber <= 20) {
				return true;
			} else {
				return false;
			}
		}
		if (cardNumber <= 20) {
			if (hideUnusable) {
				return false;
			} else {
				return true;
			}
		}
		if (!ShadowEraCard.IsCardEnabled(cardNumber)) {
			return false;
		}
		int k = deck.FindAll(delegate (int obj) { return obj == cardNumber;}).Count;
		if (k >= 4) {
			return false;
		}
		return ShadowEraCard.CheckCard(deck[0], cardNumber);
	}
}
