/*
 * Drives a deck-building screen for meltdown and tournament draft play. On start it asks the lobby
 * server for the game mode, then either hands the screen to a TournamentDraftMode object or loads
 * four random packs into a card library. Library cards are shown in pages of ten and the chosen
 * deck as a fanned strip; AddCardToDeck and RemoveCardFromDeck keep the shared library, numCards
 * and deck lists in step and redraw both views. Card mouse callbacks, OnGUI buttons and Update
 * share the blockedInput, isDragged and currentDeck state. In meltdown modes Update also enforces
 * a 300-second limit and pings the lobby.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DraftMode : MonoBehaviour {
	/// <summary>
	/// Page size of the library grid. DrawCards lays out 2 rows of 5, so this value must match that
	/// grid; it is also the multiplier in the sort keys of BuildLibrary and DrawDeck.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 10;
	private static DraftMode _instance = null;
	/// <summary>
	/// On first access, finds the scene object named DraftMode, caches its component and calls
	/// Init; later reads return the cached instance.
	/// </summary>
	public static DraftMode Instance {
		get {
			if (_instance == null) {
				GameObject t = GameObject.Find("DraftMode");
				if (t == null) {
					Debug.LogError("DraftMode object not found!");
				}
				_instance = t.GetComponent<DraftMode>();
				_instance.Init();
			}
			return _instance;
		}
	}
	/// <summary>
	/// The initialized guard lets both Instance and Awake call this while the body runs only once.
	/// </summary>
	private void Init() {
		if (initialized) return;
		initialized = true;
		
		Debug.Log("DraftMode Init()");
	}

	private bool initialized = false;

	/// <summary>
	/// Library card objects for the current page; each DrawCards call destroys and rebuilds them.
	/// </summary>
	private List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// One object per entry of deck, in the same sorted order, so an index into deckCards is also
	/// an index into deck and a valid value for currentDeck.
	/// </summary>
	private List<GameObject> deckCards = new List<GameObject>();
	/// <summary>
	/// The card last moved to the show position; while blockedInput is set, DrawDeckButtons offers
	/// ADD or REMOVE for it.
	/// </summary>
	private GameObject clickedLastCard = null;
	private int currentPage = 0;
	/// <summary>
	/// Zero-based index of the last library page, set by MaxPage.
	/// </summary>
	private int maxPage = 0;
	/// <summary>
	/// Distinct card codes in sort order. numCards holds the copy count at the same index, so the
	/// two lists must always be changed together.
	/// </summary>
	private List<int> library = new List<int>();
	private List<int> numCards = new List<int>();
	/// <summary>
	/// Index of the focused card in the deck strip. ScrollDeck raises and enlarges the card at this
	/// index and enables dragging only for it.
	/// </summary>
	private int currentDeck = 0;
	private List<int> deck = new List<int>();
	/// <summary>
	/// Set while a card sits at the show position; it blocks paging, hover focus and new presses
	/// until the card goes back.
	/// </summary>
	private bool blockedInput = false;
	private Vector3 lastPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Where the pressed card stood before it moved; used to tell a drag from a click and to send
	/// the card back.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Game mode from the server. When Start recognises it, it is reduced to "tournament/draft",
	/// "meltdown" or "tournament/meltdown"; Update, OnGUI and the mouse handlers branch on it.
	/// </summary>
	public string mode = string.Empty;
	/// <summary>
	/// Passed unchanged to LobbyCreateDraftModeGame in StartJoinGame when the game id is 0.
	/// </summary>
	public static string pw = string.Empty;
	/// <summary>
	/// True when the last mouse-up ended away from the press point on both x and z; cleared on the
	/// next press and at the end of OnMouseUp.
	/// </summary>
	private bool isDragged = false;
	
	// for draging
	private Vector3 clickOffset;
	public Transform dragCardTran;
	public bool onPress = false;
	/// <summary>
	/// Time since the press. Once it exceeds 0.01 s and the card has moved, Update marks the card
	/// as dragged in GameManager.
	/// </summary>
	public float onPressTime = 0f;
	/// <summary>
	/// An empty GameObject kept at the focused deck card; Start and SetDeck each create a new one.
	/// </summary>
	private GameObject selectEffect = null;

	/// <summary>
	/// Reading Instance here sets the static reference as soon as the object wakes.
	/// </summary>
	public void Awake() {
		Instance.Init();
	}

	private int guiScale = 1;

	/// <summary>
	/// Runs as a coroutine: it sets the timers and music, hides the header, registers this object
	/// as the screen manager, then waits for GetGameMode before branching. Each server reply is
	/// read from GameManager.Instance.postMessage right after its post finishes, so the order of
	/// the yields matters.
	/// </summary>
	public IEnumerator Start() {
		startTime = DateTime.Now;
		lastPingTime = DateTime.Now;
		checkTime = 5f;
		
		HeaderMenu header = HeaderMenu.Instance;
		
		AudioManager am = AudioManager.Instance;
		
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();

		selectEffect = new GameObject("CyanStatus (disabled)");

		header.HideHeader();
		
		GameManager.screenManagerObject = this.gameObject;

		yield return StartCoroutine(GetGameMode());
		mode = GameManager.Instance.postMessage;
		
		// Tournament draft: the tour info reply is split on newlines. The first line is passed as
		// the pack list and the second as the other constructor argument, and TournamentDraftMode
		// then drives the screen.
		if (mode.StartsWith("tournament/draft")) {
			mode = "tournament/draft";

			yield return StartCoroutine(GetTourInfo());
			
			string[] tourInfo = GameManager.Instance.postMessage.Split('\n');
			string randomPacks = tourInfo[0];

			Instance.tournamentDraft = new TournamentDraftMode(Instance.gameObject, randomPacks, tourInfo[1]);
		} else if (GameManager.mid == 0 || mode.StartsWith("meltdown") || mode.StartsWith("tournament/meltdown")) {
			if (mode.StartsWith("tournament/meltdown")) {
				mode = "tournament/meltdown";
			} else {
				mode = "meltdown";
			}

			yield return StartCoroutine(GetRandom4Packs());
			// The reply is a '#'-separated list of packs, each a comma-separated list of card
			// codes. Every code goes into its pack and the flat library, and the last code of each
			// pack is recorded in heroesNumber. Example: "3,120,45#7,88" gives two packs and
			// heroesNumber [45, 88]. int.Parse throws on any entry that is not a number.
			string[] decksString = GameManager.Instance.postMessage.Split('#');

			packs = new List<List<int>>();
			packString = new List<string>();
			heroesNumber = new List<int>();
			library.Clear();
			for (int i = 0; i < decksString.Length; i++) {
				packString.Add(decksString[i]);
				string[] deckCards = decksString[i].Split(',');
				List<int> deck = new List<int>();
				for (int j = 0; j < deckCards.Length; j++) {
					int cardNumber = int.Parse(deckCards[j]);
					deck.Add(cardNumber);
					library.Add(cardNumber);
				}
				packs.Add(deck);
				heroesNumber.Add(deck[deck.Count - 1]);
			}

			// An empty string clears the deck, so CheckCard at first accepts only heroes.
			yield return StartCoroutine(SetDeck(string.Empty));
			
			BuildLibrary(library);
			
			// Waits one frame between building the library and drawing the deck.
			yield return 0;
			
			DrawDeck(false);
		}
		
		// started enables the countdown. startTime is reset here so the limit counts from the end
		// of loading.
		started = true;
		startTime = DateTime.Now;
	}
	
	/// <summary>
	/// Posts the game mode request; the caller reads the reply from postMessage.
	/// </summary>
	public IEnumerator GetGameMode() {
		string formData = "a=game_mode\ngame_id=" + GameManager.mid + "\n";
		yield return StartCoroutine(GameManager.Instance.DoPost("lobby.php", formData));
	}

	/// <summary>
	/// The reply stays in postMessage, where Start and StartJoinGame split it by line.
	/// </summary>
	public IEnumerator GetTourInfo() {
		string formData = string.Empty;
		
		formData += "a=get_tour_info";
		formData += "\ngame_id=" + GameManager.mid;
		
		yield return StartCoroutine(GameManager.Instance.DoPost("lobby.php", formData));
		string serverResult = GameManager.Instance.postMessage;

		Debug.Log("Tour packs: " + serverResult);
	}
	
	/// <summary>
	/// The reply is left in postMessage, and Start parses it as '#'-separated packs.
	/// </summary>
	public IEnumerator GetRandom4Packs() {
		string formData = string.Empty;
		
		formData += "random4packs=abc\n";
		yield return StartCoroutine(GameManager.Instance.DoPost("iap.php", formData));
		string serverResult = GameManager.Instance.postMessage;
		Debug.Log(serverResult);
	}
	
	/// <summary>
	/// Parses a comma-separated deck string into deck and redraws the strip; an empty string
	/// empties the deck. Each call replaces selectEffect with a new empty object, and the non-empty
	/// branch waits one frame before drawing.
	/// </summary>
	public IEnumerator SetDeck(string deckString) {
		selectEffect = new GameObject("CyanStatus (disabled)");

		if (string.IsNullOrEmpty(deckString)) {
			// clear hero
			deck.Clear();
			DrawDeck(false);
		} else {
			string[] deckCards = deckString.Split(',');
			
			deck = new List<int>();
			for (int i = 0; i < deckCards.Length; i++) {
				int cardNumber = int.Parse(deckCards[i]);
				deck.Add(cardNumber);
			}
			
			yield return 0;
			
			DrawDeck(false);
		}
	}
	
	/// <summary>
	/// Empties the deck and rebuilds the library from the player's own card list rather than from
	/// the packs.
	/// </summary>
	public void ResetLibrary() {
		deck.Clear();
		BuildLibrary(GameManager.GetPlayerLibrary());
	}
	
	/// <summary>
	/// Counts the cards that would be shown (all of them, or only those CheckCard accepts when
	/// hideUnusable is set) and sets maxPage to the last zero-based page. Examples: 25 cards give 2
	/// (pages 0 to 2), 20 cards give 20/10 - 1 = 1, and 0 cards give -1, which is clamped to 0.
	/// </summary>
	public void MaxPage() {
		int n = 0;
		for (int i = 0; i < library.Count; i ++) {
			if (!hideUnusable || (hideUnusable && CheckCard(library[i]) == true)) {
				n ++;
			}
		}
		maxPage = (n % MAX_CARD_PER_PAGE == 0) ? n / MAX_CARD_PER_PAGE - 1 : n / MAX_CARD_PER_PAGE;
		if (maxPage < 0) {
			maxPage = 0;
		}
	}
	
	// build library
	public void BuildLibrary(List<int> cards) {
		// Insertion-sorts the input by a key of cardNumber * 10, minus 1 for foil, plus 10000 for
		// expansion, so a foil sits just before its normal version. Example: cardNumber 5 gives
		// key 50, its foil 49, its expansion version 10050. A card is inserted only before a
		// strictly greater key, so equal keys keep their input order.
		List<int> arrangeCards = new List<int>();
		//arrage into sets
		for (int i = 0; i < cards.Count; i ++) {
			bool isInsert = false;
			CardNumberInfo newCard = ShadowEraCard.GetCardInfo(cards[i]);
			int cardSetNumber = newCard.cardNumber * MAX_CARD_PER_PAGE;
			if (newCard.cardFlag == CardFlag.Foil) {
				cardSetNumber --;
			}
			if (newCard.cardSet == CardSet.Expansion) {
				cardSetNumber += 10000;
			}
			for (int j = 0; j < arrangeCards.Count; j ++) {
				CardNumberInfo temp = ShadowEraCard.GetCardInfo(arrangeCards[j]);
				int temSetNumber = temp.cardNumber * MAX_CARD_PER_PAGE;
				if (temp.cardFlag == CardFlag.Foil) {
					temSetNumber --;
				}
				if (temp.cardSet == CardSet.Expansion) {
					temSetNumber += 10000;
				}
				if (temSetNumber > cardSetNumber) {
					arrangeCards.Insert(j, cards[i]);
					isInsert = true;
					break;
				}
			}
			if (!isInsert) {
				arrangeCards.Add(cards[i]);
			}
		}
		
		library.Clear();
		numCards.Clear();
		// Collapses runs of equal codes into one library entry with its count. Codes at or above
		// 510000 are dropped here and added again below from the player's library. Example: [7, 7,
		// 7, 12] gives library [7, 12] and numCards [3, 1]. Each pass removes every copy of the
		// first code, so the loop ends.
		while (arrangeCards.Count > 0) {
			int i = arrangeCards[0];
			if (i < 510000) {
				library.Add(i);
				numCards.Add(arrangeCards.FindAll(obj => obj == i).Count);
			}
			arrangeCards.RemoveAll(obj => obj == i);
		}
		
		// Every sleeve code in the player's own library is appended with count 1, after all other
		// cards.
		List<int> sleeves = GameManager.GetPlayerLibrary();
		
		for (int i = 0; i < sleeves.Count; i ++) {
			if (sleeves[i] >= 510000) {
				library.Add(sleeves[i]);
				numCards.Add(1);
			}
		}
		
		// Each rebuild returns the view to the first page.
		MaxPage();
		currentPage = 0;
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Destroys the current page's objects and instantiates up to ten library entries. An entry
	/// with more than one copy gets a second, offset copy underneath it and a count label.
	/// </summary>
	private void DrawCards(int indexPage) {
		for (int j = 0; j < cards.Count; j ++) {
			Destroy(cards[j]);
		}
		cards.Clear();

		// With the filter on, page starts are counted in accepted cards only. beginCard walks
		// forward until firstCardIndex accepted entries have been passed, so page 1 skips the
		// first ten accepted entries however many rejected ones lie among them.
		int firstCardIndex = indexPage * MAX_CARD_PER_PAGE;
		int beginCard = firstCardIndex;
		if (hideUnusable == true) {
			beginCard = 0;
			for (int j = 0; j < firstCardIndex; beginCard ++) {
				if (CheckCard(library[beginCard]) == true) {
					j ++;
				}
			}
		}
		for (int row = 1; row <= 2; row ++) {
			for (int col = 0; col <= 4; col ++) {
				// Each grid slot takes the next entry that is shown. Rejected entries are skipped
				// only when hideUnusable is set; otherwise they are drawn tinted. beginCard moves
				// past the used entry before the break, so the next slot continues after it. Slots
				// stay empty once the library runs out.
				for (; beginCard < library.Count; beginCard ++) {
					bool canUse = false;
					if (CheckCard(library[beginCard]) == true) {
						canUse = true;
					}
					if (canUse || (hideUnusable == false)) {
						// At most two objects per entry whatever the count; the label carries the
						// real number.
						int times = (numCards[beginCard] > 1) ? 2 : 1;
						for (int k = 0; k < times; k ++) {
							// create card
							GameObject card = (GameObject)Instantiate(Resources.Load("BasicCard"));
							card.AddComponent<UIDragObject>();
							card.GetComponent<UIDragObject>().target = card.transform;
							
							BasicCard cardScript1 = card.GetComponent<BasicCard>();
							// Columns step 40 along x from 80 down to -80, and rows sit at z 10
							// (row 1) and 60 (row 2). The second copy is shifted by 2 on x and z
							// and lowered by 1 on y.
							card.gameObject.transform.position = new Vector3(80 - col * 40 - k*2, 1 - k*1, -40 + row * 50 - k*2);
							Transform cardFront = card.gameObject.transform.Find("Card Front");
							// Cards CheckCard rejects get a blue-grey tint.
							if (cardFront && canUse == false) {
								cardFront.renderer.material.color = new Color(80.0f/255.0f, 80.0f/255.0f, 180.0f/255.0f);
							}
							cardScript1 = card.GetComponent<BasicCard>();
							cardScript1.SetCard(library[beginCard]);
							cardScript1.SetManager(this.gameObject);
							cards.Add(card);
							// draw number of cards
								
							if (k == 0 && times > 1) {
								DrawNumberOfCard(card, numCards[beginCard]);
							}
						}
						beginCard ++;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Places up to three digit objects from the HealNumber prefab on a card, parented to it, for
	/// counts 1 to 999. A count of 0 draws nothing and larger counts show 999. Hundreds, tens and
	/// ones sit at x offsets -6, -10 and -14 from the card.
	/// </summary>
	public static void DrawNumberOfCard(GameObject card, int number) {
		if (number == 0) {
			return;
		}
		
		if (number > 999) {
			number = 999;
		}
		
		Vector3 pos = card.transform.position;
		GameObject NumberTemp;
		
		bool needHundred = false;
		// hundreds
		if (number >= 100) {
			needHundred = true;
			int k = number / 100;
			number -= k * 100;
			pos = card.transform.position;
			pos.x = pos.x - 6;
			pos.y ++;
			pos.z = pos.z - 21;
			NumberTemp = (GameObject)Instantiate(Resources.Load ("HealNumber"), pos, card.transform.rotation);
			NumberTemp.transform.parent = card.transform;
			NumberTemp.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
			
			ShadowEraCard.SetNumber(NumberTemp, k);
		}
		// needHundred forces a tens digit even when it is 0, so 105 shows 1, 0, 5 rather than 1,
		// 5.
		if (number >= 10 || needHundred) {
			int k = number / 10;
			number -= k * 10;
			pos = card.transform.position;
			pos.x = pos.x - 10;
			pos.y ++;
			pos.z = pos.z - 21;
			NumberTemp = (GameObject)Instantiate(Resources.Load ("HealNumber"), pos, card.transform.rotation);
			NumberTemp.transform.parent = card.transform;
			NumberTemp.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
			
			ShadowEraCard.SetNumber(NumberTemp, k);
		}		
		// ones
		pos = card.transform.position;
		int l = number % 10;
		pos.x = pos.x - 14;
		pos.y ++;
		pos.z = pos.z - 21;
		NumberTemp = (GameObject)Instantiate(Resources.Load ("HealNumber"), pos, card.transform.rotation);
		NumberTemp.transform.parent = card.transform;
		NumberTemp.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
		
		ShadowEraCard.SetNumber(NumberTemp, l);
	}
	
	/// <summary>
	/// Destroys the strip and returns early if the deck is empty. Otherwise it sorts deck by the
	/// BuildLibrary key, creates one object per entry and lays them out through ScrollDeck. With
	/// isDefault, focus moves to the middle entry; 7 cards give index 3.
	/// </summary>
	private void DrawDeck(bool isDefault) {
		for (int j = 0; j < deckCards.Count; j ++) {
			Destroy(deckCards[j]);
		}
		deckCards.Clear();

		if (deck.Count <= 0) {
			return;
		}
		
		Vector3 nextCardPos = new Vector3(0, 1, -58);
		Vector3 realCardPos = new Vector3(0, 1, -58);
		float scaleX = 1, scaleZ = 1;
		
		int hafl = deck.Count / 2;
		if (isDefault) {
			currentDeck = hafl;
		}

		float deffY = 6.0f;
		if (deck.Count / 2 * deffY > 90) {
			deffY = 90 / ( (float)deck.Count / 2);
		}

		// sort the deck
		List<int> newDeck = new List<int>();
		for (int j = 0; j < deck.Count; j ++) {
			bool isInsert = false;
			CardNumberInfo newCard = ShadowEraCard.GetCardInfo(deck[j]);
			int cardSetNumber = newCard.cardNumber * MAX_CARD_PER_PAGE;
			if (newCard.cardFlag == CardFlag.Foil) {
				cardSetNumber --;
			}
			if (newCard.cardSet == CardSet.Expansion) {
				cardSetNumber += 10000;
			}
			// The extra 510000 pushes sleeve cards past every other key, so they end the strip.
			if (newCard.cardSet == CardSet.Sleeves) {
				cardSetNumber += 510000;
			}
			for (int k = 0; k < newDeck.Count; k ++) {
				CardNumberInfo temp = ShadowEraCard.GetCardInfo(newDeck[k]);
				int temSetNumber = temp.cardNumber * MAX_CARD_PER_PAGE;
				if (temp.cardFlag == CardFlag.Foil) {
					temSetNumber --;
				}
				if (temp.cardSet == CardSet.Expansion) {
					temSetNumber += 10000;
				}
				if (temp.cardSet == CardSet.Sleeves) {
					temSetNumber += 510000;
				}
				if (temSetNumber > cardSetNumber) {
					newDeck.Insert(k, deck[j]);
					isInsert = true;
					break;
				}
			}
			if (!isInsert) {
				newDeck.Add(deck[j]);
			}
		}
		// deck is replaced by the sorted copy, so deck and deckCards share indexes.
		deck = new List<int>(newDeck);
		// end sort

		for (int j = 0; j < deck.Count; j ++) {
			GameObject card = (GameObject)Instantiate(Resources.Load("BasicCard"));
			
			BasicCard cardScript1 = card.GetComponent<BasicCard>();
			card.AddComponent<UIDragObject>();
			card.GetComponent<UIDragObject>().target = card.transform;
			// Dragging starts off for every deck card; ScrollDeck enables it for the focused one.
			card.GetComponent<UIDragObject>().enabled = false;
			cardScript1.SetCard(deck[j]);
			cardScript1.SetManager(this.gameObject);
			deckCards.Add(card);
		}
		if (deck.Count == 0) {
			GameObject bg = (GameObject)Instantiate(Resources.Load("BasicCard"));
			BasicCard cardScript1 = bg.GetComponent<BasicCard>();
			scaleX = scaleZ = 1.2f;
			realCardPos = nextCardPos;
			bg.gameObject.transform.localScale = new Vector3(scaleX, 1, scaleZ);
			bg.gameObject.transform.position = realCardPos;
			cardScript1.SetCard(0);
		} else {
			ScrollDeck();
		}

		DrawSelectEffect();
	}
	
	/// <summary>
	/// Lays the strip out around currentDeck. Card j sits at x = (half - j) * spacing, so the strip
	/// is centred near x 0 with earlier cards to the right. Cards before the focus grow from scale
	/// 1 toward 1.2 and rise toward y 3; cards from the focus on shrink back toward 1 and drop
	/// toward y 1. The focused card gets an extra lift of 0.5 and its neighbours 0.25. deckCards
	/// must be non-empty and currentDeck a valid index.
	/// </summary>
	private void ScrollDeck() {
		Vector3 nextCardPos = new Vector3(0, 1, -58);
		Vector3 realCardPos = new Vector3(0, 1, -58);
		float scaleX = 1, scaleZ = 1;

		int hafl = deckCards.Count / 2;

		float deffY = 6.0f;
		// Spacing is 6 units unless half the strip would span more than 90, in which case the
		// strip is squeezed to 90. Example: 40 cards give 20 * 6 = 120, so the spacing becomes 90
		// / 20 = 4.5.
		if (deckCards.Count / 2 * deffY > 90) {
			deffY = 90 / ( (float)deckCards.Count / 2);
		}

		for (int j = 0; j < deckCards.Count; j ++) {
			if (j < currentDeck) {
				// Example with 11 cards and focus 5: card 0 gets scale 1 and y 1, and card 4 gets
				// scale 1.16 and y 2.6 plus 0.25. With focus 0 this branch never runs, so there is
				// no division by zero.
				scaleX = scaleZ = 1 + 0.2f * j / currentDeck;
				nextCardPos = new Vector3(realCardPos.x + (hafl - j) * deffY, 3 - (currentDeck - j) * 2f / currentDeck, realCardPos.z);
			} else if (j >= currentDeck) {
				// With 11 cards and focus 5, the focused card gets scale 1.2 and y 3 plus 0.5, and
				// card 10 gets about 1.03 and 1.33.
				scaleX = scaleZ = 1.2f - 0.2f * (j - currentDeck) / ((float)deckCards.Count - currentDeck);
				nextCardPos = new Vector3(realCardPos.x + (hafl - j) * deffY, 3 - 2 * (j - currentDeck) / ((float)deckCards.Count - currentDeck), realCardPos.z);
			}
			if (j == currentDeck - 1) {
				nextCardPos.y += 0.25f;
			}
			if (j == currentDeck) {
				nextCardPos.y += 0.5f;
			}
			if (j == currentDeck + 1) {
				nextCardPos.y += 0.25f;
			}
			deckCards[j].transform.localScale = new Vector3(scaleX, 1, scaleZ);
			deckCards[j].gameObject.transform.position = nextCardPos;
			deckCards[j].GetComponent<UIDragObject>().enabled = false;
		}
		
		// Only the focused card can be dragged.
		deckCards[currentDeck].GetComponent<UIDragObject>().enabled = true;

		DrawSelectEffect ();
	}
	
	/// <summary>
	/// Puts the marker just above the focused deck card, or at (300, 300, 300) when there is no
	/// such card. Its scale is fixed at 1.2 to match the focused card.
	/// </summary>
	private void DrawSelectEffect() {
		selectEffect.transform.localScale = new Vector3(1.2f, 1, 1.2f);
		Vector3 pos;
		if (deckCards.Count > currentDeck) {
			pos = deckCards[currentDeck].transform.position;
		} else {
			pos = new Vector3(300, 300, 300);
		}
		pos.y += 0.01f;
		selectEffect.transform.position = pos;
	}

	/// <summary>
	/// Draws the screen-edge buttons: the short upper strips move the deck focus and the tall lower
	/// strips page the library. Nothing is drawn while a card is shown or a message is up. The
	/// rectangles scale with the GUI scale and are clipped to the bottom of the screen.
	/// </summary>
	private void DrawButtons() {
		if (blockedInput == true) {
			return;
		}

		if (HeaderMenu.IsShowingMessage() == true) {
			return;
		}
		
		int guiScale = GameManager.GetGUIScale();

		Rect rectLeft = new Rect(0, Screen.height / 2 - 50 * guiScale, 25 * guiScale, 360 * guiScale);		
		Rect rectRight = new Rect(Screen.width - 25 * guiScale, Screen.height / 2 - 50 * guiScale, 25 * guiScale, 360 * guiScale);

		// On screens 480 or 960 wide, the paging strips end 320 * scale from the top.
		if (Screen.width == 480 || Screen.width == 960) {
			rectLeft.height = 320 * guiScale - (Screen.height / 2 - 50 * guiScale);
			rectRight.height = rectLeft.height;
		}

		if (rectLeft.y + rectLeft.height > Screen.height) {
			rectLeft.height = Screen.height - rectLeft.y;
			rectRight.height = Screen.height - rectRight.y;
		}

		Rect rectDeftLeft = new Rect(0, 0, 25 * guiScale, Screen.height / 2 - 50 * guiScale);		
		Rect rectDeftRight = new Rect(Screen.width - 25 * guiScale, 0, 25 * guiScale, Screen.height / 2 - 50 * guiScale);

		// The left deck button needs focus above 0. The right one needs a later card, which also
		// hides it for an empty deck, since 0 < -1 is false.
		if (currentDeck > 0 && deckCards.Count > 0) {
			if (GUI.Button(rectDeftLeft, "<", "button_box_arial")) {
				currentDeck --;
				ScrollDeck();
			}
		}
		if (currentDeck < deckCards.Count - 1) {
			if (GUI.Button(rectDeftRight, ">", "button_box_arial")) {
				currentDeck ++;
				ScrollDeck();
			}	
		}

		if (currentPage > 0) {
			if (GUI.Button(rectLeft, "<", "button_box_arial") && blockedInput == false) {
				currentPage --;
				DrawCards(currentPage);
			}
		}
		if (currentPage < maxPage) {
			
			if (GUI.Button(rectRight, ">", "button_box_arial") && blockedInput == false) {
				currentPage ++;
				DrawCards(currentPage);
			}	
		}
	}
	
	/// <summary>
	/// While a card is shown and has settled away from its start point, this offers REMOVE for deck
	/// cards or ADD for library cards CheckCard accepts; either choice sends the card back, clears
	/// blockedInput and updates the deck. Otherwise, when no card is shown, dragged or moving, it
	/// draws the hero prompt for an empty deck or the OK, CLEAR and LEAVE row with the card count.
	/// </summary>
	private void DrawDeckButtons() {
		if (HeaderMenu.IsShowingMessage() == true) {
			return;
		}
		
		int guiScale = GameManager.GetGUIScale();
		
		if (blockedInput == true && clickedLastCard != null && sTween.IsMoving(clickedLastCard) == false && clickedLastCard.transform.position != firstPosition) {
			Rect messageRect = new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale);

			if (Screen.width == 480 || Screen.width == 960 || (guiScale == 2 && Screen.height < 768)) {
				messageRect = new Rect(Screen.width - 156 * guiScale, (Screen.height - 46 * guiScale) / 2, 160 * guiScale, 46 * guiScale);
			}

			int cardNumberAndSet = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			if (deckCards.Contains(clickedLastCard)) {
				if (GUI.Button(new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale), "REMOVE")) {
					clickedLastCard.transform.parent = null;
					sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
					if (deckCards.Contains(clickedLastCard)) {
						sTween.scaleTo(clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);

						selectEffect.transform.parent = null;
						sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
						sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
					}
					
					blockedInput = false;
					
					RemoveCardFromDeck(cardNumberAndSet);
				}
			} else {
				if (CheckCard(cardNumberAndSet)) {
					if (GUI.Button(new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale), "ADD")) {
						clickedLastCard.transform.parent = null;
						sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
						if (deckCards.Contains(clickedLastCard)) {
							sTween.scaleTo(clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);

							selectEffect.transform.parent = null;
							sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
							sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
						}
						
						blockedInput = false;
						
						AddCardToDeck(cardNumberAndSet);
					}
				}
			}
		}
		
		if (blockedInput == true || isDragged == true || sTween.IsMoving(clickedLastCard) == true) {
			return;
		}

		int x = (Screen.width - 180*guiScale) / 2;
		// The row sits at 230 on a 620-high layout, scaled by the real screen height; a 1240-high
		// screen puts it at 460.
		int y = 230;

		float ratio = Screen.height / 620.0f;
		y = (int)(y * ratio);

		if (deck.Count == 0) {
			GUILayout.BeginArea (new Rect(0, y, Screen.width, 50 * guiScale));
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.Label ("FIRST, CHOOSE 1 OF THESE FOLLOWING HEROES");
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.EndArea ();
		} else {
			if (GUI.Button (new Rect(x, y, 55 * guiScale, 25 * guiScale), "OK", "button_box") && blockedInput == false) {
				// Only non-sleeve cards count toward the 30-card minimum. started is cleared so
				// the countdown stops while joining.
				if (GetDeckCount() >= 30) {
					started = false;
					StartCoroutine(StartJoinGame());	
				} else {
					HeaderMenu.ShowMessageOK("You must have at least 30 cards in your deck.", OnOK);
				}					
			}
			// CLEAR and LEAVE are shown only online. LEAVE with no game id loads the Lobby scene
			// directly; otherwise it leaves through the lobby.
			if (GameManager.isOffline == false) {
				if (GUI.Button (new Rect(x + 60 * guiScale, y, 55 * guiScale, 25 * guiScale), "CLEAR", "button_box") && blockedInput == false) {
					ClearDeck ();
				}
				if (GUI.Button (new Rect(x + 120 * guiScale, y, 55 * guiScale, 25 * guiScale), "LEAVE", "button_box") && blockedInput == false) {
					if (GameManager.mid == 0) {
						GameManager.LoadScene("Lobby");
					} else {
						GameManager.LobbyLeaveGame();
					}					
				}				
			}
			string cardString = GetDeckCount().ToString() + " card";
			if (deck.Count > 1) {
				cardString += "s";
			}
			GUI.Label(new Rect(Screen.width - 80 * guiScale - 20, y + 3 * guiScale, 80 * guiScale, 23 * guiScale), cardString);
		}
	}
	
	public Texture2D[] heroIcons;
	public Texture2D[] extraDeckIcons;
	public Texture2D classOn;
	/// <summary>
	/// When set, the library shows only cards CheckCard accepts. ReDrawCards sets it from the type
	/// filter, and ClearDeck clears it.
	/// </summary>
	private bool hideUnusable = false;
	/// <summary>
	/// Switches OnGUI to the hero saved-deck picker; _Loadding sets it once saved decks exist.
	/// </summary>
	private bool isShowingLoad = false;
	
	/// <summary>
	/// Packs as loaded in Start's meltdown branch; ClearDeck rebuilds the library from them.
	/// </summary>
	private List<List<int>> packs;
	private List<string> packString;

	private TypeSearch type = TypeSearch.all;
	private TypeAbilities typeAbility = TypeAbilities.allAbilities;
	private TypeAllies typeAlly = TypeAllies.allAllies;

	private string strTypeSearch = "all";
	private string strTypeAllies = "all Allies";
	private string strTypeAblity = "all Abilities";

	private bool showComboxTypeSearch = false;
	private bool showBtTypeAllies     = false;
	private bool showBtTypeAbility    = false;
	private bool showComboxTypeAllies = false;
	private bool showComboxTypeAbility = false;

	/// <summary>
	/// Last code of each pack, filled in Start.
	/// </summary>
	private List<int> heroesNumber = new List<int>();
	public TournamentDraftMode tournamentDraft;

	private DateTime startTime;
	private DateTime lastPingTime;
	private bool started = false;
	/// <summary>
	/// Seconds allowed in meltdown modes, counted from startTime.
	/// </summary>
	private static int MELTDOWN_TIME_LIMIT = 300;
	/// <summary>
	/// Tournament draft countdown; when it crosses zero, Update calls TournamentUpdate once.
	/// </summary>
	private float checkTime = 5f;

	/// <summary>
	/// Shown only once the deck has a card. A toggle button shows the current filter and opens a
	/// column of choices. Choosing one sets the filter and its label, redraws through ReDrawCards
	/// and closes the column; the allies and abilities choices also reset their sub-filter labels.
	/// </summary>
	public void DrawSearchCardType(int guiScale) {
		if (deck.Count <= 0) {
			return;
		}
		
		int x = 230;
		
		float ratio = Screen.height / 620.0f;
		// A vertical base of 230 scaled by screen height / 620, as for the OK row.
		x = (int)(x * ratio);

		if (GUI.Button (new Rect (30 * guiScale, x + 20*guiScale, 55 * guiScale, 25 * guiScale), strTypeSearch, "button_box")) {
			showComboxTypeSearch = !showComboxTypeSearch;
		}
		if (showComboxTypeSearch) {
			if (GUI.Button (new Rect (30 * guiScale + 20*guiScale, x + 40*guiScale, 55 * guiScale, 25 * guiScale), "all", "button_box")) {
				type = TypeSearch.all;
				strTypeSearch = "all";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = false;
				showBtTypeAbility = false;
			}
			if (GUI.Button (new Rect (30 * guiScale + 20*guiScale, x + 60*guiScale, 55 * guiScale, 25 * guiScale), "allies", "button_box")) {
				type = TypeSearch.allies;
				strTypeSearch = "allies";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = true;
				showBtTypeAbility = false;
				strTypeAllies = "all allies";
			}
			if (GUI.Button (new Rect (30 * guiScale + 20*guiScale, x + 80*guiScale, 55 * guiScale, 25 * guiScale), "abilities", "button_box")) {
				type = TypeSearch.abilities;
				strTypeSearch = "abilities";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = false;
				showBtTypeAbility = true;
				strTypeAblity = "all abilities";
			}
			if (GUI.Button (new Rect (30 * guiScale + 20*guiScale, x + 100*guiScale, 55 * guiScale, 25 * guiScale), "armor", "button_box")) {
				type = TypeSearch.armors;
				strTypeSearch = "armor";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if (GUI.Button (new Rect (30 * guiScale + 20*guiScale, x + 120*guiScale, 55 * guiScale, 25 * guiScale), "weapons", "button_box")) {
				type = TypeSearch.weapons;
				strTypeSearch = "weapons";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if (GUI.Button (new Rect (30 * guiScale + 20*guiScale, x + 140*guiScale, 55 * guiScale, 25 * guiScale), "sleeves", "button_box")) {
				type = TypeSearch.sleeves;
				strTypeSearch = "sleeves";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
		}
	}
	
	/// <summary>
	/// Any filter other than all hides the cards CheckCard rejects. The deck is redrawn with focus
	/// at the middle, and the library restarts at page 0 with maxPage recounted under the new
	/// filter.
	/// </summary>
	private void ReDrawCards() {
		if (type == TypeSearch.all) {
			hideUnusable = false;
		} else {
			hideUnusable = true;
		}

		DrawDeck(true);
		currentPage = 0;
		MaxPage();
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// If the library entry has more than one copy, one copy moves to the deck and the count drops.
	/// On the last copy, a sleeve replaces any sleeve already in the deck and stays in the library;
	/// other cards are removed from library and numCards, and the page is clamped. Both views are
	/// then redrawn and focus jumps to the added card. cardNumber must be in library, because an
	/// index of -1 throws.
	/// </summary>
	public void AddCardToDeck(int cardNumber) {
		if (numCards[library.IndexOf(cardNumber)] > 1) {
			deck.Add(cardNumber);
			numCards[library.IndexOf(cardNumber)] --;
			// Hero codes (up to 20, or 1001 to 1020) change what CheckCard accepts, so maxPage is
			// recounted.
			if (cardNumber <= 20 || (cardNumber > 1000 && cardNumber <= 1020)) {
				MaxPage();
			}
		} else { // kha nang card o lib co 1 card cuoi cung
			if (cardNumber >= 510000) {
				// Steps back after RemoveAt so the entry that shifts into slot i is still checked.
				for (int i = 0; i < deck.Count; i ++) {
					if (deck[i] >= 510000) {
						deck.RemoveAt(i);
						i --;
					}
				}
				deck.Add(cardNumber);
			} else {
				deck.Add(cardNumber);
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
		// Focus is set after DrawDeck because sorting can move the card.
		currentDeck = deck.IndexOf(cardNumber);
		ScrollDeck();
	}

	/// <summary>
	/// Removing a hero code clears the whole deck. A sleeve simply leaves the deck, since it never
	/// left the library. Any other card is returned by expanding the library to one code per copy,
	/// adding the card and rebuilding, which also resets the page to 0.
	/// </summary>
	public void RemoveCardFromDeck(int cardNumber) {
		if (cardNumber <= 20 || (cardNumber >= 1000 && cardNumber <= 1020)) {
			ClearDeck();
		} else {
			if (cardNumber >= 510000) {
				deck.Remove(cardNumber);
			} else {
				// return to library
				List<int> tmp = new List<int>();
				for (int i = 0; i < library.Count; i ++) {
					for (int j = 0; j < numCards[i]; j ++) {
						tmp.Add(library[i]);
					}
				}
				tmp.Add(cardNumber);
				BuildLibrary(tmp);
				deck.Remove(cardNumber);
			}
		}
		DrawDeck(true);
		DrawCards(currentPage);
	}

	/// <summary>
	/// Resets the filter, empties the deck and rebuilds the library from all pack cards in packs,
	/// which Start fills in its meltdown branch.
	/// </summary>
	public void ClearDeck() {
		hideUnusable = false;
		type = TypeSearch.all;
		deck.Clear();
		DrawDeck(true);
		library.Clear();
		for (int i = 0; i < packs.Count; i ++) {
			library.AddRange(packs[i]);
		}
		BuildLibrary(library);
	}
	
	/// <summary>
	/// Joins the deck codes with commas, so [3, 45, 45] gives "3,45,45", then submits the string
	/// according to mode; deck must be non-empty because deck[0] is read first. For tournament
	/// meltdown, the second line of tour info is split on '#' into entries whose first ':' field is
	/// compared with the player id; the index of the match is sent, or 0 if none matches.
	/// </summary>
	private IEnumerator StartJoinGame() {
		string deckString = string.Empty + deck[0];
		for (int i = 1; i < deck.Count; i ++) {
			deckString += "," + deck[i];
		}
		
		if (mode == "tournament/meltdown") {
			yield return StartCoroutine(GetTourInfo());
			string[] tourInfo = GameManager.Instance.postMessage.Split('\n');
			string[] playerInfo = tourInfo[1].Split('#');
			int ownIndex = 0;
			for (int i = 0; i < playerInfo.Length; i++) {
				string[] player = playerInfo[i].Split(':');
				if (player[0] == GameManager.Instance.playerId) {
					ownIndex = i;
					break;
				}
			}
			GameManager.ChooseTourDeck(GameManager.mid, ownIndex, deckString);
		} else if (mode == "meltdown") {
			// With no game id, a new draft game is created. Otherwise the deck is sent only if
			// CheckExistGame did not set the next scene to Lobby.
			if (GameManager.mid == 0) {
				// ==== cold start meltdown game =====
				
				GameManager.LobbyCreateDraftModeGame(pw, deckString);
			} else {
				yield return StartCoroutine(GameManager.Instance.CheckExistGame(GameManager.mid));
				if (GameManager.nextSceneName != "Lobby") {
					// ==== loading meltdown game =====
					
					GameManager.LobbySendDraftDeck(GameManager.mid, deckString);
				}
			}
		}
	}

	/// <summary>
	/// Polls in 10 ms steps until saved decks exist, then opens the hero picker.
	/// </summary>
	private IEnumerator _Loadding () {
		while (GameManager.savedDecks.Count <= 0) {
			yield return new WaitForSeconds (0.01f);
		}
		isShowingLoad = true;
	}
	
	/// <summary>
	/// Reloads the decks and lets input through again.
	/// </summary>
	public void OnDeleteOK() {
		GameManager.LoadDeck();
		blockedInput = false;
	}

	public void OnOK() {
		blockedInput = false;
	}

	/// <summary>
	/// A press becomes a drag once more than 0.01 s has passed and the card has left its press
	/// position; GameManager then records the dragged card. The per-frame logic is in the overload
	/// below.
	/// </summary>
	public void Update() {
		if (onPress == true) {
			onPressTime += Time.deltaTime;
			if (onPressTime > 0.01f && dragCardTran.position != firstPosition) {
				onPress = false;
				GameManager.isCardDraging = true;
				GameManager.cardDragingObj = dragCardTran.gameObject;
			}
		}

		Update (Time.deltaTime);
	}
	
	/// <summary>
	/// In tournament draft, counts checkTime down and forwards each frame to tournamentDraft. In
	/// meltdown modes while started: after MELTDOWN_TIME_LIMIT seconds it loads Defeat, or Lobby
	/// when the game id is 0, unless a change to either scene is already pending. With a game id,
	/// it also pings the lobby every 30 seconds.
	/// </summary>
	public void Update(float deltaTime) {
		if (mode == "tournament/draft" && tournamentDraft != null) {
			if (checkTime > 0) {
				checkTime -= deltaTime;
				// checkTime stays at or below 0 afterwards, so TournamentUpdate runs once.
				if (checkTime <= 0) {
					GameManager.TournamentUpdate (true);
				}
			}
			tournamentDraft.Update (deltaTime);
		}
		if (mode == "meltdown" || mode == "tournament/meltdown") {
			if (started) {
				double ts = (DateTime.Now - startTime).TotalSeconds;
				if (ts > MELTDOWN_TIME_LIMIT && GameManager.nextSceneName != "Defeat" && GameManager.nextSceneName != "Lobby") {
					started = false;
					if (GameManager.mid != 0) {
						GameManager.LoadScene ("Defeat");
					} else {
						GameManager.LoadScene ("Lobby");
					}
				}

				double ssp = (DateTime.Now - lastPingTime).TotalSeconds;
				if (GameManager.mid != 0 && ssp > 30) {
					GameManager.LobbyPing();
					lastPingTime = DateTime.Now;
				}
			}
		}
	}

	/// <summary>
	/// Tournament draft hands drawing to tournamentDraft. Otherwise this draws either the hero
	/// picker or the normal controls, plus a countdown bar at the bottom in meltdown modes.
	/// </summary>
	public void OnGUI() {
		if (mode == "tournament/draft") {
			if (tournamentDraft != null) {
				tournamentDraft.OnGUI();
			}
		} else {
			guiScale = GameManager.GetGUIScale ();
			GameManager.GetGUISkin();

			// show first decks window
			if (isShowingLoad) {
				// Icon size is taken from heroIcons[1] and halved unless the GUI scale is 2.
				float size = heroIcons[1].height;

				if (guiScale != 2) {
					size /= 2;
				}

				GUIStyle mySelectedStyle = new GUIStyle();
				mySelectedStyle.hover.background = classOn;
				mySelectedStyle.onHover.background = classOn;

				Rect windowRect;
				windowRect = new Rect(0, 0, Screen.width, Screen.height);
				GUI.Box(windowRect, string.Empty);
				GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();

				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace ();
				GUILayout.Space(10 * guiScale);

				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				// hero decks
				for (int j = 1; j <= 20; j ++) {
					bool isValid = false;
					int hDeck = 0;
					for (int k = 0; k < GameManager.savedDecks.Count; k ++) {
						if (GameManager.savedDecks[k].StartsWith(string.Empty + j + ",") || GameManager.savedDecks[k].StartsWith(string.Empty + (j + 1000) + ",")) {
							isValid = true;
							hDeck = k;
							break;
						}
					}
					if (isValid) {
						GUILayout.Label(heroIcons[j], GUILayout.Width(size), GUILayout.Height(size));
						GUILayout.Space ( - size);
						if (GUILayout.Button(string.Empty, mySelectedStyle, GUILayout.Width(size), GUILayout.Height(size))) {
							// The library is rebuilt from the player's cards, then each code of
							// the saved deck is taken from it one copy at a time. Codes not in the
							// library are skipped and flagged. If any were missing the player is
							// told; otherwise the deck is saved through SetPlayerDeck.
							ResetLibrary();
							deck.Clear();
							string[] decksName = GameManager.savedDecks[hDeck].Split(',');
							
							bool isMissing = false;
							for (int k = 0; k < decksName.Length; k ++) {
								int hN = int.Parse(decksName[k]);
								if (!library.Contains(hN)) {
									isMissing = true;
									continue;
								}
								deck.Add(hN);
								if (numCards[library.IndexOf(hN)] > 1) {
									numCards[library.IndexOf(hN)] --;
								} else {
									int ind = library.IndexOf(hN); 
									numCards.RemoveAt (ind);
									library.RemoveAt (ind);
									MaxPage();
									
									if (currentPage > maxPage) {
										currentPage = maxPage;
									}
								}
							}
							DrawDeck(true);
							DrawCards(currentPage);
							isShowingLoad = false;
							
							if (isMissing) {
								string msgString = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
								HeaderMenu.ShowMessageOK(msgString, OnOK);
							} else {
								GameManager.SetPlayerDeck(deck, GameManager.deckID, OnOK);
							}
						}
					} else {
						GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
						GUILayout.Label(heroIcons[j], GUILayout.Width(size), GUILayout.Height(size));
						GUI.color = Color.white;
					}
					
					GUILayout.Space(5 * guiScale);
					if (j % 5 == 0) {
						GUILayout.FlexibleSpace ();
						GUILayout.EndHorizontal();
						GUILayout.Space (5 * guiScale);
						GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace ();
						
						windowRect.x = (Screen.width - 378 * guiScale) / 2;
						windowRect.y += 58 * guiScale;
					}
				}
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace ();
				GUILayout.EndVertical();

				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace ();
				// cancel
				if (GUILayout.Button ("CANCEL")) {
					isShowingLoad = false;
					blockedInput = false;
				}
				GUILayout.FlexibleSpace ();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
			} else { // normal mode
				DrawButtons();
				DrawDeckButtons();
				DrawSearchCardType(guiScale);
			}

			if (mode == "meltdown" || mode == "tournament/meltdown") {
				if (started) {
					double ts = (DateTime.Now - startTime).TotalSeconds;
					// Remaining seconds are shown as m:ss, clamped at 0 and drawn red below 10.
					// Example: 125 seconds left gives 2:05.
					int count = MELTDOWN_TIME_LIMIT - (int)ts;
					if (count <= 0) {
						count = 0;
					}
					string time = string.Empty;
					int seconds = count;
					if (seconds >= 60) {
						time = string.Empty + seconds / 60 + ":";
						seconds = seconds - seconds / 60 * 60;
					} else {
						time = "0:";
					}
					if (seconds >= 10) {
						time += seconds;
					} else {
						time += "0" + seconds;
					}
					Rect windowRect = new Rect (0, Screen.height - 20 * guiScale, Screen.width, 20 * guiScale);
					GUILayout.BeginArea(windowRect);
					GUILayout.FlexibleSpace ();
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace ();
					if (count >= 10) {
						GUILayout.Label(time);
					} else {
						GUI.color = Color.red;
						GUILayout.Label(time);
						GUI.color = Color.white;
					}
					GUILayout.FlexibleSpace ();
					GUILayout.EndHorizontal();
					GUILayout.FlexibleSpace ();
					GUILayout.EndArea();
				}
			}
		}
	}

	/// <summary>
	/// On desktop, hovering over a deck card moves focus to it unless a card is shown, a drag is in
	/// progress or the last release was a drag. Hover is ignored on iPhone and Android.
	/// </summary>
	public void OnMouseEnter(GameObject card) {
		if (mode == "tournament/draft") {
			Instance.tournamentDraft.OnMouseEnter(card);
		} else {
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || GameManager.isCardDraging) {
				return;
			}
			if (blockedInput == false) {
				if (isDragged == false) {
					if (deckCards.IndexOf(card) >= 0) {
						currentDeck = deckCards.IndexOf(card);
						ScrollDeck();
					}
				}
			}
		}
	}

	public void OnMouseOver(GameObject card) {
		if (mode == "tournament/draft") {
			Instance.tournamentDraft.OnMouseOver(card);
		} else {
		}
	}
	
	/// <summary>
	/// Records the card's position and its offset from the click point on the horizontal plane
	/// through this object, then starts the press timer that Update checks. The press is ignored
	/// while a card is shown or while this card is tweening.
	/// </summary>
	public void OnMouseDown(GameObject card) {
		if (mode == "tournament/draft") {
			Instance.tournamentDraft.OnMouseDown(card);
		} else {
			GameManager.isCardDraging = false;
			if (blockedInput == false) {
				if (sTween.IsMoving(card) == false) {
					Ray ray = Camera.mainCamera.ScreenPointToRay (Input.mousePosition);
					Plane newPlane = new Plane (Vector3.up, transform.position);
					float distance; // the distance from the ray origin to the ray intersection of the plane
					newPlane.Raycast (ray, out distance);
					Vector3 clickPoint = ray.GetPoint (distance);
					clickOffset = card.transform.position - clickPoint;
					
					firstPosition = card.transform.position;

					onPress = true;
					onPressTime = 0;
					dragCardTran = card.transform;
				}
			}
			
			isDragged = false;
		}
	}
	
	/// <summary>
	/// A click on an unfocused deck card only moves focus. Any other click sends the card to the
	/// camera's show position and blocks input until it is clicked again or ADD or REMOVE is used.
	/// Clicking the shown card sends it back. A drag released with z between -90 and -20, the band
	/// around the deck strip at z -58, adds a library card CheckCard accepts, and deck cards
	/// dropped there go back. A deck card dropped elsewhere is removed, and other cards go back.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		if (mode == "tournament/draft") {
			Instance.tournamentDraft.OnMouseUp(card);
		} else {
			onPress = false;
			GameManager.isCardDraging = false;
			if (blockedInput == false) {
				lastPosition = card.transform.position;
				if (deckCards.Contains(card)) {
					selectEffect.transform.position = lastPosition;
				}
				// A release counts as a drag only if both x and z changed; movement along one axis
				// alone counts as a click.
				if (lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z) {
					isDragged = false;
				} else {
					isDragged = true;
				}
			}
			
			int cardNumberAndSet = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			if (blockedInput == false && isDragged == false) {
				if (sTween.IsMoving(card) == false) {
					int position = deckCards.IndexOf(card);
					if (position >= 0 && currentDeck != position) {
						currentDeck = position;
						ScrollDeck();
						return;
					}
					firstPosition = card.transform.position;
					card.transform.parent = Camera.mainCamera.transform;
					sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos());
					if (deckCards.Contains(card)) {
						sTween.scaleTo(card, 0.5f, 0, 1f, 1f, 1f);
						selectEffect.transform.parent = Camera.mainCamera.transform;
						sTween.moveTo(selectEffect, 0.5f, 0, CameraControl.GetShowCardPos());
						sTween.scaleTo(selectEffect, 0.5f, 0, 1f, 1f, 1f);
					}
					
					blockedInput = true;
					clickedLastCard = card;
					
					card.GetComponent<UIDragObject>().enabled = false;
				}
			} else if (blockedInput == true && clickedLastCard == card) {
				if (sTween.IsMoving(card) == false) {
					card.transform.parent = null;
					sTween.moveTo(card, 0.5f, 0, firstPosition);
					if (deckCards.Contains(card)) {
						sTween.scaleTo(card, 0.5f, 0, 1.2f, 1.2f, 1.2f);

						selectEffect.transform.parent = null;
						sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
						sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
					}
					
					blockedInput = false;
					
					card.GetComponent<UIDragObject>().enabled = true;
				}
			} else if (blockedInput == false && isDragged == true) {
				if (lastPosition.z > -90 && lastPosition.z < -20 && (deckCards.Contains(card) || CheckCard(cardNumberAndSet))) {
					if (deckCards.Contains(card)) {
						sTween.moveTo(card, 0.5f, 0, firstPosition);
						sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
					} else {
						AddCardToDeck(cardNumberAndSet);
					}
				} else if (deckCards.Contains(card)) {
					RemoveCardFromDeck(cardNumberAndSet);
				} else {
					sTween.moveTo(card, 0.5f, 0, firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
				}
			}
			
			isDragged = false;
		}
	}

	/// <summary>
	/// Decodes the code: 510000 and above is a sleeve, otherwise 10000 and above is expansion, and
	/// a remainder of 1000 or more is foil; 11012 gives expansion, foil, number 12. With an empty
	/// deck, only base-set numbers up to 20 are accepted. Once the deck has a card those numbers
	/// are refused, four copies are the limit, and the rest is decided by filterCards with the
	/// current filters.
	/// </summary>
	private bool CheckCard(int cardNumberAndSet) {
		int cardNumber = cardNumberAndSet;
		CardSet cardSet = CardSet.Crystals;
		if (cardNumberAndSet >= 510000) {
			cardSet = CardSet.Sleeves;
			cardNumber -= 510000;
		} else if (cardNumber >= 10000) {
			cardSet = CardSet.Expansion;
			cardNumber -= 10000;
		}
		
		bool flag = false;
		// foil card
		if (cardNumber >= 1000) {
			cardNumber -= 1000;
			flag = true;
		}
		
		if (deck.Count == 0) {
			if (cardNumber <= 20 && cardSet == CardSet.Crystals) { // hero
				return true;
			}
			return false;
		}

		if (cardNumber <= 20 && cardSet == CardSet.Crystals) { // hero
			return false;
		}
		
		// check condition deck max 4 cards
		int hasCard = deck.FindAll(obj => obj == cardNumberAndSet).Count;
		if (flag) {
			hasCard += deck.FindAll(obj => obj == cardNumberAndSet - 1000).Count;
		} else {
			hasCard += deck.FindAll(obj => obj == cardNumberAndSet + 1000).Count;
		}
		if (hasCard >= 4) {
			return false;
		}
		
		return ShadowEraCard.filterCards(cardNumber, cardSet, type, typeAbility, typeAlly);
	}
	
	/// <summary>
	/// Counts deck entries below 510000, so sleeves do not count toward the 30-card minimum.
	/// </summary>
	private int GetDeckCount() {
		int count = 0;
		for (int i = 0; i < deck.Count; i ++) {
			if (deck[i] < 510000) {
				count ++;
			}
		}
		
		return count;
	}
}
