/*
 * Runs one player's side of a tournament draft in two phases, held in state. In the first phase
 * the player picks one card per turn from a pack that passes between players. In the second the
 * player builds a 30-card deck from the drafted cards plus card numbers 1 to 20, which the code
 * treats as heroes. Card ids live in int lists: the packs, a library of distinct ids with a
 * parallel list of copy counts, and the deck. Every change rebuilds Unity card objects through
 * BuildLibrary, DrawCards and DrawDeck. The owner must call Update each frame and OnGUI from its
 * GUI pass, forward card mouse events to the OnMouse methods, and call GoToNextTurn with the draft
 * results; countdowns pick a random card or deck when time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TournamentDraftMode
{
	
	/// <summary>
	/// Overwritten at the start of every OnGUI call with GameManager.GetGUIScale(); every button
	/// rectangle is multiplied by it.
	/// </summary>
	int guiScale = 1;
	
	/// <summary>
	/// Scene objects for the deck, one per entry of deck and in the same order once DrawDeck has
	/// sorted deck.
	/// </summary>
	List<GameObject> deckCards = new List<GameObject>();
	// Deck mode
	List<int> deck = new List<int>();
	/// <summary>
	/// Besides setting the page size, this constant multiplies card numbers in the sort keys and
	/// forms the id offsets in CheckCard (10*51000, 10*1000, 10*100), so changing it changes those
	/// too.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 10;
	GameObject gameObject;
	/// <summary>
	/// The card last raised to the show position; DrawButtons shows its action button and OnMouseUp
	/// sends it back.
	/// </summary>
	GameObject clickedLastCard;
	
	/// <summary>
	/// Objects for the library page on screen, destroyed and rebuilt by each DrawCards call.
	/// </summary>
	List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// Distinct card ids in sorted order; numCards[i] holds the number of copies of library[i], so
	/// every insert or removal must touch both lists at the same index.
	/// </summary>
	List<int> library = new List<int>();
	List<int> numCards = new List<int>();
	
	/// <summary>
	/// Library page shown, kept in the range 0 to maxPage by the arrow buttons and by the clamps
	/// after a removal.
	/// </summary>
	private int currentPage;
	private int maxPage;
	
	/// <summary>
	/// Index into deckCards of the highlighted card, which ScrollDeck raises and enlarges and the
	/// select marker sits under.
	/// </summary>
	private int currentDeck;
	
	/// <summary>
	/// True while a card is raised for inspection; arrows, drags, CLEAR and OK are ignored until
	/// the card goes back or OnOK clears it.
	/// </summary>
	private bool blockedInput;
	private bool isDragged;
	/// <summary>
	/// Last drag position; OnMouseUp tests its z against the deck band to decide whether a drop
	/// adds or removes a card.
	/// </summary>
	private Vector3 lastPosition = new Vector3(0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Where the card stood before it was raised or dragged, so tweens can return it there.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Offset from the pointer's ground hit point to the card centre, so a dragged card keeps its
	/// place under the pointer instead of jumping to centre.
	/// </summary>
	private Vector3 clickOffset;
	
	/// <summary>
	/// Marker that follows the highlighted deck card; DrawSelectEffect places it.
	/// </summary>
	private GameObject selectEffect;
	
	/// <summary>
	/// Raw pack strings, one per player, split on ':' into packs; they are parsed again each time a
	/// new pack index starts.
	/// </summary>
	private List<string> randomPacks = new List<string>();
	/// <summary>
	/// currentPacks[i] is the pack now in front of player i, held as a list of card ids.
	/// </summary>
	private List<List<int>> currentPacks = new List<List<int>>();
	/// <summary>
	/// Cards usable in deck building, filled once when the draft ends; ClearDeck resets the library
	/// to it.
	/// </summary>
	private List<int> ownLibrary = new List<int>();
	
	
	private List<int> playerIDs = new List<int>();
	private List<string> playerNames = new List<string>();
	
	/// <summary>
	/// One list per player; only this player's entry (ownIndex) is written here.
	/// </summary>
	List<List<int>> playerDecks = new List<List<int>>();
	
	
	/// <summary>
	/// Seconds until the next poll in Update; reset to 3 after every poll.
	/// </summary>
	private float checkTime = 3f;
	
	/// <summary>
	/// While not empty, OnGUI shows only this text as a button, and the mouse handlers ignore
	/// input.
	/// </summary>
	private string message = string.Empty;
	
	private bool isShowingLoad = false;
	
	public Texture2D[] heroIcons;
	public Texture2D classOn;
	
	
	/// <summary>
	/// When true, MaxPage and DrawCards count and show only cards that CheckCard accepts.
	/// </summary>
	bool hideUnusable;
	/// <summary>
	/// Which ':'-separated part of each pack string is in play; GoToNextTurn changes it, and a next
	/// pack of 6 ends the draft.
	/// </summary>
	private int currentPackIndex;
	/// <summary>
	/// Pick number within the current pack; GoToNextTurn turns it into the pick timer.
	/// </summary>
	private int currentCardIndex;
	/// <summary>
	/// This player's index in playerIDs; it stays 0 when no id matches the local player.
	/// </summary>
	private int ownIndex;
	enum StateEnum {
		chooseLibrary,
		chooseDeck
	}
	StateEnum state;
	/// <summary>
	/// Seconds left for the current pick or for deck building; Update auto-picks when it crosses
	/// zero, and setting it to 0 stops that.
	/// </summary>
	float choosingTime;
	
	
	GameObject choseCardObject;
	
	private TypeSearch type;
	private TypeAbilities typeAbility;
	private TypeAllies typeAlly;
	
	/// <summary>
	/// These labels drive both the buttons and CheckCard's filter test, so they must match the
	/// strings CheckCard compares against.
	/// </summary>
	string strTypeSearch = "all";
	string strTypeAllies = "all Allies";
	string strTypeAblity = "all Abilities";
	
	bool showComboxTypeSearch;
	bool showBtTypeAllies;
	bool showBtTypeAbility;
	bool showComboxTypeAllies;
	bool showComboxTypeAbility;
	
	/// <summary>
	/// Packs come as '#'-separated player strings, each split on ':' into packs and on ',' into
	/// ids. For example "1,2:3,4#5,6:7,8" gives player 0 the pack [1,2] and player 1 the pack [5,6]
	/// at pack index 0. Players come as '#'-separated "id:name" pieces, and the last piece after
	/// the final '#' is not read.
	/// </summary>
	public TournamentDraftMode(GameObject _gameObject, string randomPacksStr, string playerString) {
		gameObject = _gameObject;
		selectEffect = new GameObject("CyanStatus (disabled)");
		
		string[] packs = randomPacksStr.Split('#');
		for (int n = 0; n < packs.Length; n++) {
			randomPacks.Add(packs[n]);
			string[] parts = packs[n].Split(':');
			// currentPackIndex is still 0 here, so the first ':' part of each string is the
			// opening pack.
			string[] currentPack = parts[currentPackIndex].Split(',');
			List<int> _list = new List<int>();
			for (int j = 0; j < currentPack.Length; j++) {
				// int.Parse throws on any piece that is not a number, including an empty piece
				// left by a trailing ','.
				_list.Add (int.Parse(currentPack[j]));
			}
			currentPacks.Add(_list);
		}
		
		string[] players = playerString.Split('#');
		for (int m = 0; m < players.Length-1; m++) {
			string[] values = players[m].Split (':');
			playerIDs.Add(int.Parse(values[0]));
			playerNames.Add(values[1]);
			// On a match, ownIndex picks both this player's pack and their entry in playerDecks.
			if (values[0] == GameManager.Instance.playerId) {
				ownIndex = m;
			}
			List<int> list = new List<int>();
			playerDecks.Add(list);
		}
		
		// The library shown during the draft is this player's current pack.
		BuildLibrary(currentPacks[ownIndex]);
		
		// The first pick gets 20 seconds, matching the timer GoToNextTurn sets for picks 0 to 3.
		choosingTime = 20;
		state = StateEnum.chooseLibrary;
		
	}
	
	/// <summary>
	/// Coroutine that loads a comma-separated id list into deck and draws it; null or empty text
	/// clears the deck. The yield waits a frame before the parsed deck is drawn.
	/// </summary>
	public IEnumerator SetDeck( string deckString ) {
		selectEffect = new GameObject("CyanStatus (disabled)");
		// An empty string clears the deck and still calls DrawDeck, so old deck objects are
		// destroyed.
		if( string.IsNullOrEmpty( deckString ) )
		{
			deck.Clear();
			DrawDeck(false);
			yield break;
		}
		
		// create deck string
		string[] deckCards = deckString.Split(',');
		deck = new List<int>();
		for( int c=0; c<deckCards.Length; c++ )
		{
			int cardNumber = int.Parse( deckCards[c] );
			deck.Add(cardNumber);
		}
		yield return 0;
		DrawDeck(false);
	}
	
	/// <summary>
	/// Empties the deck and refills the library from GameManager.GetPlayerLibrary(); BuildLibrary
	/// also resets to page 0.
	/// </summary>
	public void ResetLibrary() {
		deck.Clear();
		BuildLibrary(GameManager.GetPlayerLibrary());
	} 
	
	/// <summary>
	/// Counts the cards that would be shown (all of them, or only CheckCard passes when
	/// hideUnusable is on) and turns the count into a last page index. For example 25 cards give
	/// 25/10 = 2 (pages 0 to 2), 20 cards give 20/10 - 1 = 1, and 0 cards give -1, which is clamped
	/// to 0.
	/// </summary>
	public void MaxPage() {
		
		int total = 0;
		for (int i = 0; i < library.Count; i++) {
			// This counts distinct ids, not copies, because DrawCards fills one slot per distinct
			// id.
			if (hideUnusable && CheckCard(library[i]) || !hideUnusable)
				total++;
		}
		
		if ((total) % MAX_CARD_PER_PAGE == 0) {
			maxPage = (total) / MAX_CARD_PER_PAGE - 1;
		} else {
			maxPage = (total) / MAX_CARD_PER_PAGE;	
		}
		if (maxPage < 0 ) {
			maxPage = 0;	
		}
		
	}
	
	/// <summary>
	/// Sorts the given ids, collapses duplicates into library plus numCards, resets to page 0 and
	/// redraws. The input list is only read, and the sorted copy is built before library is
	/// cleared, so ClearDeck can pass library itself.
	/// </summary>
	public void BuildLibrary(List<int> cards) {
		// sort for deck
		List<int> cardsT = new List<int>();
		for( int c=0; c<cards.Count; c++ )
		{
			bool isInsert = false;
			CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo( cards[c] );
			
			// Sort key: the card number GetCardInfo reports times 10, minus 1 for foil, plus 10000
			// for expansion cards. Card 5 gives 50, its foil 49 and its expansion version 10050,
			// so a foil sorts just before its normal twin and expansion cards after the rest.
			int compValue = cardInfo.cardNumber * MAX_CARD_PER_PAGE;
			if (cardInfo.cardFlag == CardFlag.Foil) {
				compValue--;
			}
			if (cardInfo.cardSet == CardSet.Expansion) {
				compValue += 10000;
			}
			
			for( int d=0; d<cardsT.Count; d++ )
			{
				CardNumberInfo otherCardInfo = ShadowEraCard.GetCardInfo( cardsT[d] );
				int otherCompValue = otherCardInfo.cardNumber * MAX_CARD_PER_PAGE;
				if (otherCardInfo.cardFlag == CardFlag.Foil) {
					otherCompValue--;
				}
				if (otherCardInfo.cardSet == CardSet.Expansion) {
					otherCompValue += 10000;
				}
				
				// The card goes before the first entry with a strictly larger key, so equal keys
				// keep their arrival order.
				if( otherCompValue > compValue )
				{
					cardsT.Insert( d, cards[c] );
					isInsert = true;
					break;
				}
			}
			
			if( !isInsert )
			{
				cardsT.Add( cards[c] );
			}
		}
		
		
		library.Clear();
		numCards.Clear();		
		
		// Takes the first id, records how many copies of it there are, then removes them all; for
		// example [4,4,7] gives library [4,7] and numCards [2,1].
		while( cardsT.Count > 0 )
		{
			int cardNumber = cardsT[0];
			library.Add( cardNumber );
			numCards.Add(
				cardsT.FindAll(
					delegate(int obj) {
						return obj == cardNumber;
					}
				).Count
			);
			cardsT.RemoveAll(
				delegate(int obj) {
					return obj == cardNumber;
				}
			);
		}
		
		// The page count must follow the new library before page 0 is drawn.
		MaxPage();
		
		currentPage = 0;
		DrawCards(currentPage);
		
	}
	
	
	/// <summary>
	/// Destroys the previous page's objects and lays out up to 10 library entries in two rows of
	/// five. An entry with more than one copy is drawn as a two-card stack with a count label, and
	/// unusable cards are tinted.
	/// </summary>
	private void DrawCards(int indexPage) {
		
		for (int i = 0; i < cards.Count; i++) {
			Object.Destroy(cards[i]);
		}
		cards.Clear();
		
		// Without filtering, page n starts at entry n*10. With hideUnusable on, the loop below
		// walks forward until n*10 usable entries have passed, because hidden entries take no
		// slot.
		int offset = indexPage * MAX_CARD_PER_PAGE;
		int p = offset;
		if (hideUnusable) {
			p = 0;
			int countOffset = 0;
			while(countOffset < offset) {
				if (CheckCard(library[p])) {
					countOffset++;
				}
				p++;
			}
		}
		
		int depthMin = 1;
		int depthMax = 2;
		
		int colStart = 0;
		
		int colEnd = 4;
		
		for (int i = depthMin; i <= depthMax; i++) {
			for (int j = colStart; j <= colEnd; j++)
			{
				// Scans forward from p to the next entry to show for slot (i, j); p keeps its
				// value across slots, so each entry is used once.
				for (;p < library.Count; p++) {
					bool isUsable = false;
					if (CheckCard(library[p])) {
						isUsable = true;
					}
					
					if (isUsable || !hideUnusable) {
						// Any count above one is drawn as exactly two stacked copies; the real
						// count is shown by DrawNumberOfCard.
						int numCardDraws = numCards[p] > 1 ? 2 : 1;
				
						for (int k = 0; k < numCardDraws; k++) {
							GameObject clone = (GameObject)Object.Instantiate(Resources.Load("BasicCard"));
							
							BasicCard basicCard = clone.GetComponent<BasicCard>();
							
							// Row i and column j give x = 80 - 40j and z = -40 + 50i; for example
							// slot (1,0) is at (80, 1, 10) and slot (2,4) at (-80, 1, 60). The
							// second copy (k = 1) sits 2 units over and 1 unit lower, so it shows
							// as the card behind.
							clone.gameObject.transform.position = new Vector3(
								80 - j * 40 - k * 2, 
								1 - k * 1,
								-40 + i * 50 - k * 2
							);
							
							
							Transform _tf = clone.gameObject.transform.Find("Card Front");
				            if( _tf != null && !isUsable)
							{
								_tf.renderer.material.color = new Color(80/255f, 80/255f, 180/255f);
				            }
							
							basicCard = clone.GetComponent<BasicCard>();
							basicCard.SetCard(library[p]);
							
							basicCard.SetManager(gameObject);
							cards.Add(clone);
							if (k == 0 && numCardDraws > 1) {
								DrawNumberOfCard(clone, numCards[p]);
							}
						}	
						// The break skips the for loop's own increment, so p is advanced here by
						// hand so the next slot does not repeat this entry.
						p++;
						break;
					}
				}
				
				
			}
		}
		
	}
	
	
	/// <summary>
	/// Adds up to three digit objects as children of the card, one each for hundreds, tens and
	/// ones, placed further left on x (-6, -10, -14). For example 105 gives 1, then 0 (tens are
	/// drawn whenever hundreds are), then 5, and 7 gives a single 7. A value of 0 draws nothing,
	/// and values above 999 show as 999.
	/// </summary>
	public static void DrawNumberOfCard (GameObject card, int number) {
		if (number == 0) return;
		if (number > 999) number = 999;
		Vector3 pos = card.transform.position;
		GameObject numberCard;
		bool isHundreds = false;
		if (number >= 100) {
			isHundreds = true;
			int numberCards = number / 100;
			number -= (numberCards * 100);
			pos = card.transform.position;
			pos.x -= 6;
			pos.y += 1;
			pos.z -= 21;
			numberCard = (GameObject)Object.Instantiate(Resources.Load("HealNumber"),
			                                           pos, card.transform.rotation);
			numberCard.transform.parent = card.transform;
			numberCard.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
			ShadowEraCard.SetNumber(numberCard, numberCards);
		}
		if (number >= 10 || isHundreds) {
			int numberCards = number / 10;
			number -= (numberCards * 10);
			pos = card.transform.position;
			pos.x -= 10;
			pos.y += 1;
			pos.z -= 21;
			numberCard = (GameObject)Object.Instantiate(Resources.Load("HealNumber"),
			                                           pos, card.transform.rotation);
			numberCard.transform.parent = card.transform;
			numberCard.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
			ShadowEraCard.SetNumber(numberCard, numberCards);
		}
		pos = card.transform.position;
		int numberCards2 = number % 10;
		pos.x -= 14;
		pos.y += 1;
		pos.z -= 21;
		numberCard = (GameObject)Object.Instantiate(Resources.Load("HealNumber"),
		                                           pos, card.transform.rotation);
		numberCard.transform.parent = card.transform;
		numberCard.transform.localScale = new Vector3(0.5f, 1.0f, 0.5f);
		ShadowEraCard.SetNumber(numberCard, numberCards2);
	}
	
	/// <summary>
	/// Destroys the old deck objects, sorts deck in place with the same key as BuildLibrary,
	/// creates one card object per entry and lets ScrollDeck place them. When isDefault is true the
	/// highlight moves to the middle card, deck.Count / 2.
	/// </summary>
	private void DrawDeck(bool isDefault) {
		
		for (int i = 0; i < deckCards.Count; i++) {
			Object.Destroy(deckCards[i]);
		}
		deckCards.Clear();
		
		if (deck.Count <= 0) {
			return;
		}
		
		Vector3 pos = new Vector3(0f, 1f, -58f);
		Vector3 posOld = new Vector3(0f, 1f, -58f);
		const int spaceWidth = 90;
		
		float scaleX = 1;
		float scaleY = 1;
		
		int centerDeck = deck.Count / 2;
		if (isDefault) { 
			currentDeck = centerDeck;
		}
		
		float rangeWidth = 6f;
		if ((deck.Count / 2 * rangeWidth) > spaceWidth) {
			rangeWidth = spaceWidth / (deck.Count / 2f);
		}
		
		List<int> deckTemp = new List<int>();
		for( int c=0; c<deck.Count; c++ )
		{
			bool isInsert = false;
			CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo( deck[c] );
			
			int compValue = cardInfo.cardNumber * MAX_CARD_PER_PAGE;
			if (cardInfo.cardFlag == CardFlag.Foil) {
				compValue--;
			}
			if (cardInfo.cardSet == CardSet.Expansion) {
				compValue += 10000;
			}
			
			for( int d=0; d<deckTemp.Count; d++ )
			{
				CardNumberInfo otherCardInfo = ShadowEraCard.GetCardInfo( deckTemp[d] );
				int otherCompValue = otherCardInfo.cardNumber * MAX_CARD_PER_PAGE;
				if (otherCardInfo.cardFlag == CardFlag.Foil) {
					otherCompValue--;
				}
				if (otherCardInfo.cardSet == CardSet.Expansion) {
					otherCompValue += 10000;
				}
				
				if( otherCompValue > compValue )
				{
					deckTemp.Insert( d, deck[c] );
					isInsert = true;
					break;
				}
			}
			
			if( !isInsert )
			{
				deckTemp.Add( deck[c] );
			}
		}
		
		// deck is replaced by the sorted list, so deck and deckCards keep the same order, which
		// index-based code such as OnMouseUp relies on.
		deck = new List<int>(deckTemp);
		
		for (int i = 0; i < deck.Count; i++) {
			
			GameObject clone = (GameObject)Object.Instantiate(Resources.Load("BasicCard"));
			
			BasicCard basicCard = clone.GetComponent<BasicCard>();
			basicCard.SetCard(deck[i]);
			
			basicCard.SetManager(gameObject);
			
			deckCards.Add(clone);
			
		}
		
		if (deck.Count == 0) {
			GameObject bg = (GameObject)Object.Instantiate(Resources.Load("BasicCard"));
			BasicCard basicCard = bg.GetComponent<BasicCard>();
			scaleX = scaleY = 1.2f;
			pos = posOld;
			bg.gameObject.transform.localScale = new Vector3(
				scaleX,
				1.0f,
				scaleY
			);
			bg.gameObject.transform.position = pos;
			basicCard.SetCard(0);
		} else {
			ScrollDeck();
		}
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Places the deck cards as a fan centred on the middle index. Card i sits at x = (middle - i)
	/// * spacing, so the first card is furthest right. Cards grow in scale from 1.0 up to 1.2 and
	/// rise in height from 1 up to 3 toward the highlighted card, then shrink and fall again after
	/// it.
	/// </summary>
	private void ScrollDeck() {
		Vector3 pos = new Vector3(0f, 1f, -58f);
		Vector3 posOld = new Vector3(0f, 1f, -58f);
		const int spaceWidth = 90;
		
		float scaleX = 1;
		float scaleY = 1;
		
		int centerDeck = deckCards.Count / 2;
		
		float rangeWidth = 6f;
		// Spacing stays 6 until half the deck would span more than 90 units. For example 40 cards
		// give 20*6 = 120, so the spacing becomes 90/20 = 4.5.
		if ((deckCards.Count / 2 * rangeWidth) > spaceWidth) {
			rangeWidth = spaceWidth / (deckCards.Count / 2f);
		}
		
		for (int i = 0; i < deckCards.Count; i++) {
			if (i < currentDeck) {
				// This branch runs only when i < currentDeck, so currentDeck is at least 1 and the
				// division is defined. With currentDeck 4, card 0 gets scale 1.0 and y 1, and card
				// 2 gets scale 1.1 and y 2.
				scaleX = scaleY = 1 + 0.2f*i/currentDeck;
				pos = new Vector3(
					posOld.x + (centerDeck - i) * rangeWidth,
					3f - (currentDeck - i) * 2f / currentDeck,
					posOld.z
				);
			} else if (i >= currentDeck){
				// With 10 cards and currentDeck 4, card 4 gets scale 1.2 and y 3, and card 9 gets
				// scale 1.2 - 0.2*5/6 ≈ 1.03 and y 3 - 2*5/6 ≈ 1.33.
				scaleX = scaleY = 1.2f - 0.2f*(i - currentDeck)/(deckCards.Count-currentDeck);
				pos = new Vector3(
					posOld.x + (centerDeck - i) * rangeWidth,
					3f - 2f*(i - currentDeck) / (deckCards.Count - currentDeck),
					posOld.z
				);
			}
			
			// The highlighted card and its two neighbours are lifted a bit more so the centre of
			// the fan stands out.
			if (i == currentDeck - 1) {
				pos.y += 0.25f;	
			}
			if (i == currentDeck) {
				pos.y += 0.5f;	
			}
			if (i == currentDeck + 1) {
				pos.y += 0.25f;	
			}
			
			deckCards[i].transform.localScale = new Vector3(
				scaleX,
				1.0f,
				scaleY
			);
			
			deckCards[i].gameObject.transform.position = pos;
		}
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Puts the marker 0.01 above the highlighted deck card. When currentDeck has no card the
	/// marker is moved far out of view to (300,300,300) rather than hidden.
	/// </summary>
	void DrawSelectEffect() {
		selectEffect.transform.localScale = new Vector3(1.2f, 1f, 1.2f);
		Vector3 pos;
		if (deckCards.Count > currentDeck) {
			pos = deckCards[currentDeck].transform.position;
		} else {
			pos = new Vector3(300,300,300);
		}
		pos.y += 0.01f;
		selectEffect.transform.position = pos;
	}
	
	/// <summary>
	/// First shows the action button for a raised card once its tween has finished and it has left
	/// its first position. It then draws the deck scroll arrows on the upper screen edges and the
	/// library page arrows below them. These arrows appear only when no card is raised, dragged or
	/// moving and no header message is open.
	/// </summary>
	private void DrawButtons() {
		// prevent glitch
		
		// check choose if moving card ~ blockedInput 
		if (blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition) {
			
			int cardNumberAndSet = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			// click card in library = CHOOSE BUTTON
			if (cards.Contains(clickedLastCard)) {
				// In the draft phase a card can be taken only while the pick timer runs;
				// ChooseLibraryCard then stops the timer.
				if (state == StateEnum.chooseLibrary) {
					if (choosingTime > 0 && CheckCard(cardNumberAndSet)) {
						if (GUI.Button(new Rect(Screen.width / 2 - 57*guiScale, Screen.height - (32*guiScale), 115*guiScale, 33*guiScale), "CHOOSE", "bottom")) {
							
							clickedLastCard.transform.parent = null;
							sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
							
							ChooseLibraryCard(cardNumberAndSet);
							blockedInput = false;
						}
					}
				} else if (state == StateEnum.chooseDeck && choosingTime > 0) {
					if ( deck.Count <= 0) {
						// With an empty deck only ids up to 20 count as heroes; a hero is offered
						// only if the library holds at least 29 compatible non-hero copies,
						// because 29 plus the hero makes 30.
						if (cardNumberAndSet <= 20) {
							int count = 0;
							for (int i = 0; i < library.Count; i++) {
								if (library[i] > 20 && ShadowEraCard.CheckCard(cardNumberAndSet, library[i])) {
									count += numCards[i];
								}
							}
							if (count < 29) {
								string message = "You can't get enough 30 cards with this hero";
								// This button only sends the card back; nothing is added.
								if (GUI.Button(new Rect(Screen.width / 2 - 164*guiScale, Screen.height - (55*guiScale), 330*guiScale, 45*guiScale), message, "button_box")) {
									
									clickedLastCard.transform.parent = null;
									sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
									
									blockedInput = false;
								}
							}
							if (count >= 29) {
								if (GUI.Button(new Rect(Screen.width / 2 - 57*guiScale, Screen.height - (32*guiScale), 115*guiScale, 33*guiScale), "CHOOSE", "bottom")) {
								
									clickedLastCard.transform.parent = null;
									sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
								
									blockedInput = false;
									
									AddCardToDeck(cardNumberAndSet);
								}
							}
							
						}
					} else {
						if (CheckCard(cardNumberAndSet)) {
							if (GUI.Button(new Rect(Screen.width / 2 - 57*guiScale, Screen.height - (32*guiScale), 115*guiScale, 33*guiScale), "CHOOSE", "bottom")) {
								
								clickedLastCard.transform.parent = null;
								sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
								
								blockedInput = false;
								
								AddCardToDeck(cardNumberAndSet);
							}
						}
					}
				}
			// remove card from deck
			} else if (deckCards.Contains(clickedLastCard) && CheckCard(cardNumberAndSet)) {
				if (GUI.Button(new Rect(Screen.width / 2 - 57*guiScale, Screen.height - (32*guiScale), 115*guiScale, 33*guiScale), "CHOOSE", "bottom")) {
					
					clickedLastCard.transform.parent = null;
					sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
					
					blockedInput = false;
					
					RemoveCardFromDeck(cardNumberAndSet);
				}
			}
		}
		
		if (blockedInput || isDragged || sTween.IsMoving(clickedLastCard)) return;
		
		if (HeaderMenu.IsShowingMessage()) return;
		
		Rect leftRect = new Rect(0, 
						Screen.height / 2 - 50*guiScale, 
						25*guiScale, 
						360*guiScale);
		Rect rightRect = new Rect(Screen.width - 25*guiScale, 
						Screen.height / 2 - 50*guiScale, 
						25*guiScale, 
						360*guiScale);
		
		// fix for iPhone
		if (Screen.width == 480 || Screen.width == 960) {
			// Height is recomputed so the side buttons end at 320 * guiScale.
			leftRect.height =320 * guiScale - (Screen.height / 2 - 50*guiScale);
			rightRect.height = leftRect.height;
		}
		// check different screen height
		if (leftRect.y + leftRect.height > Screen.height) {
			leftRect.height = Screen.height - leftRect.y;
			rightRect.height = Screen.height - rightRect.y;
		}
		
		Rect downRect = new Rect(0, 
						0, 
						25*guiScale, 
						Screen.height / 2 - 50*guiScale);
		Rect upRect = new Rect(Screen.width - 25*guiScale, 
						0, 
						25*guiScale, 
						Screen.height / 2 - 50*guiScale);
		
		
						
		// The deck arrows move the highlight one card at a time and re-lay the fan, without
		// rebuilding the cards.
		if (currentDeck > 0 && deckCards.Count > 0) {
			if (GUI.Button(downRect, "<", "button_box_arial")) {
				currentDeck--;
				ScrollDeck();
			}
		}
		
		if (currentDeck < deckCards.Count - 1) {
			if (GUI.Button(upRect, ">", "button_box_arial")) {
				currentDeck++;
				ScrollDeck();
			}
		}
		if (currentPage > 0) {
			if (GUI.Button(leftRect, "<", "button_box_arial") && !blockedInput) {
				currentPage--;
				DrawCards(currentPage);
			}
		}
		
		if (currentPage < maxPage) {
			if (GUI.Button(rightRect, ">", "button_box_arial") && !blockedInput) {
				currentPage++;
				DrawCards(currentPage);
			}
		}
		
		
	}
	
	private void DrawDeckButtons() {
	}
	/// <summary>
	/// Moves one copy of cardNumber from the library into the deck. The id must be in library,
	/// because IndexOf returns -1 otherwise and numCards[-1] throws. When the last copy leaves, its
	/// entry is removed and currentPage is clamped to the new maxPage.
	/// </summary>
	public void AddCardToDeck(int cardNumber) {
		deck.Add(cardNumber);
		if (numCards[library.IndexOf(cardNumber)] > 1) {
			numCards[library.IndexOf(cardNumber)]--;
			// With copies left, paging is recomputed only for ids up to 20 or from 1001 to 1020.
			if (cardNumber <= 20 || (cardNumber > 1000 && cardNumber <= 1020 )) {
				MaxPage();
			}
		} else {
			int selectedIndex = library.IndexOf(cardNumber);
			numCards.RemoveAt(selectedIndex);
			library.RemoveAt(selectedIndex);
			MaxPage();
			if (currentPage > maxPage) {
				currentPage = maxPage;
			}
		}
		DrawDeck(true);
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Taking out an id up to 20, or from 1000 to 1020, empties the whole deck through ClearDeck.
	/// Any other id is added back to the library by expanding it into a flat list, adding the card
	/// and rebuilding, and one copy is removed from the deck.
	/// </summary>
	public void RemoveCardFromDeck(int cardNumber) {
		if (cardNumber <= 20 || (cardNumber >= 1000 && cardNumber <= 1020)) {
			ClearDeck();
		} else {
			List<int> tmp = new List<int>();
			for (int i = 0; i < library.Count; i++) {
				for (int j = 0; j < numCards[i]; j++) {
					tmp.Add(library[i]);
				}
			}
			tmp.Add(cardNumber);
			// BuildLibrary resets to page 0, so the later DrawCards(currentPage) redraws page 0.
			BuildLibrary(tmp);
			deck.Remove(cardNumber);
		}
		DrawDeck(true);
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Turns off hiding, empties the deck and restores the library to the full ownLibrary from the
	/// end of the draft.
	/// </summary>
	public void ClearDeck() {
		hideUnusable = false;
		deck.Clear();
		DrawDeck(true);
		
		library.Clear();
		library.AddRange(ownLibrary);
		BuildLibrary(library);
	}
	
	/// <summary>
	/// Records a draft pick and reports it to GameManager with the pack and pick indexes. An id of
	/// 0 skips the local changes but is still reported. Hero ids (up to 20) go only to playerDecks,
	/// while other ids are also added to deck so the drafted cards show there.
	/// </summary>
	public void ChooseLibraryCard(int cardNumber) {
		// Setting the timer to 0 first stops Update from auto-picking a second card in the same
		// turn.
		choosingTime = 0f;
		if (cardNumber != 0) {
			playerDecks[ownIndex].Add(cardNumber);
			int selectedIndex = library.IndexOf(cardNumber);
			if (numCards[selectedIndex] > 1) {
				numCards[selectedIndex]--;
				if (cardNumber <= 20 || (cardNumber > 1000 && cardNumber <= 1020)) {
					MaxPage();
				}
			} else {
				numCards.RemoveAt(selectedIndex);
				library.RemoveAt(selectedIndex);
				MaxPage();
				if (currentPage > maxPage) {
					currentPage = maxPage;
				}
			}
			if (cardNumber > 20) {
				deck.Add(cardNumber);
				DrawDeck(true);
				DrawCards(currentPage);
			}
		}
		GameManager.ChooseTourLibraryCard(GameManager.mid, ownIndex, cardNumber, currentPackIndex, currentCardIndex);
	}
	
	/// <summary>
	/// Picks uniformly among distinct library entries, not by copy count. The library must not be
	/// empty: Random.Range(0, 0) returns 0 and library[0] would then throw.
	/// </summary>
	public void ChooseRandomLibraryCard() {
		choosingTime = 0f;
		int index = UnityEngine.Random.Range(0, library.Count);
		int cardNumber = library[index];
		ChooseLibraryCard(cardNumber);
	}
	
	/// <summary>
	/// Runs when deck-building time expires. It adds a random usable hero if none is chosen (any
	/// hero when none has 29 usable cards), then fills the deck to 30 from usable non-hero cards
	/// weighted by their copy counts, at most four of a card, and sends the deck as a
	/// comma-separated list.
	/// </summary>
	public void ChooseRandomDeck() {
		choosingTime = 0f;
		if (deck.Count == 0) {
			// Collects the hero ids that pass CheckCard, which with an empty deck means those with
			// at least 29 compatible copies.
			List<int> availableHeroes = new List<int>();
			for (int i = 1; i <= 20; i++) {
				if (CheckCard(i)) {
					availableHeroes.Add(i);
				}
			}
			if (availableHeroes.Count == 0) {
				availableHeroes.Add(UnityEngine.Random.Range(1, 21));
			}
			int pick = UnityEngine.Random.Range(0, availableHeroes.Count);
			deck.Add(availableHeroes[pick]);
		}
		List<int> availableCards = new List<int>();
		for (int i = 0; i < library.Count; i++) {
			if (library[i] > 20 && CheckCard(library[i])) {
				// Each copy adds one entry, so cards with more copies are more likely to be drawn.
				for (int j = 0; j < numCards[i]; j++) {
					availableCards.Add(library[i]);
				}
			}
		}
		while (deck.Count < 30 && availableCards.Count > 0) {
			int pick = UnityEngine.Random.Range(0, availableCards.Count);
			// CheckCard is asked again on every pick because the deck grows, so the copy limit and
			// the hero match are checked against the current deck. Rejected entries are still
			// dropped, so the loop always ends.
			if (CheckCard(availableCards[pick])) {
				deck.Add(availableCards[pick]);
			}
			availableCards.RemoveAt(pick);
		}
		
		// deck[0] exists because a hero was added above when the deck was empty; [3,45,45] is sent
		// as "3,45,45".
		string deckSend = string.Empty + deck[0];
		for (int i = 1; i < deck.Count; i++) {
			deckSend += "," + deck[i];
		}
		
		GameManager.ChooseTourDeck(GameManager.mid, ownIndex, deckSend);
	}
	
	/// <summary>
	/// Coroutine that polls every 0.01 seconds until GameManager.savedDecks has an entry, then sets
	/// isShowingLoad.
	/// </summary>
	IEnumerator _Loadding() {
		while (GameManager.savedDecks.Count <= 0) {
			yield return new WaitForSeconds(0.01f);
		}
		isShowingLoad = true;
	}
	
	/// <summary>
	/// Callback for the header message's OK button; it clears blockedInput so input works again
	/// after the 30-card warning.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
	}
	
	/// <summary>
	/// Must be called once per frame with the frame time. It runs the pick or deck timer and a
	/// 3-second poll.
	/// </summary>
	public void Update(float deltaTime) {
		if (choosingTime > 0) {
			choosingTime -= deltaTime;
			// The auto-pick runs once: the Choose methods set choosingTime to 0, and the outer
			// check then fails.
			if (choosingTime <= 0) {
				if (state == StateEnum.chooseLibrary) {
					ChooseRandomLibraryCard();
				} else if (state == StateEnum.chooseDeck) {
					ChooseRandomDeck();
				}
			}
		}
		
		if (checkTime > 0) {
			checkTime -= deltaTime;
			// Every 3 seconds any message is cleared, and during the draft
			// GameManager.GetLibraryCard is asked about the current pick.
			if (checkTime <= 0) {
				if (message != string.Empty) {
					message = string.Empty;
					if (choseCardObject != null) {
						Object.Destroy(choseCardObject);
					}
				}
				if (state == StateEnum.chooseLibrary) {
					GameManager.GetLibraryCard(currentCardIndex);
				}
				checkTime = 3f;
			}
		}
	}
	
	/// <summary>
	/// Applies one finished draft turn. choseCards holds each player's pick, '#'-separated and in
	/// player order, and must have at least as many entries as there are packs. Each pick is
	/// removed from its pack, then the packs either pass on, the next pack is loaded, or the draft
	/// ends.
	/// </summary>
	public void GoToNextTurn(string choseCards, int nextPack, int nextCard) {
		ResetStateFilterCombox();
		string[] list = choseCards.Split('#');
		List<int> chose = new List<int>();
		for (int i = 0; i < list.Length; i ++) {
			chose.Add(int.Parse(list[i]));
		}
		
		int length = currentPacks.Count;
		for (int i = 0; i < length; i++) {
			// List.Remove takes out only the first matching copy.
			currentPacks[i].Remove(chose[i]);
		}
		
		List<List<int>> nextPacks = new List<List<int>>();
		// The same pack index means the packs pass on. For even pack indexes player i receives the
		// pack of player i-1, and for odd ones that of player i+1, with wrap-around. With 4
		// players and pack 0, player 0 gets player 3's pack.
		if (nextPack == currentPackIndex) { //Change pack
			for (int i = 0; i < length; i++) {
				List<int> nextCard2 = new List<int>();
				if (currentPackIndex % 2 == 0) { 
					nextCard2.AddRange(currentPacks[(i + length - 1) % length]);
				} else {
					nextCard2.AddRange(currentPacks[(i + 1) % length]);
				}
				nextPacks.Add(nextCard2);
			}
			
			currentPacks.Clear();
			currentPacks.AddRange(nextPacks);
		} else {
			// Pack index 6 ends the draft. The drafted non-hero cards, which ChooseLibraryCard
			// kept in deck, plus hero ids 1 to 20 become ownLibrary, and deck building gets 250
			// seconds.
			if (nextPack == 6) {
				state = StateEnum.chooseDeck;
				ownLibrary.AddRange(deck);
				for (int i = 1; i <= 20; i++) {
					ownLibrary.Add(i);
				}
				deck.Clear();
				DrawDeck(true);
				BuildLibrary(ownLibrary);
				choosingTime = 250;
				return;
			} else {
				// A new pack index means each player's pack is parsed from that ':' part of their
				// original string.
				currentPackIndex = nextPack;
				currentPacks.Clear();
				for (int i = 0; i < length; i++) {
					string[] parts = randomPacks[i].Split(':');
					string[] currentPack = parts[currentPackIndex].Split(',');
					List<int> _list = new List<int>();
					for (int j = 0; j < currentPack.Length; j++) {
						_list.Add (int.Parse(currentPack[j]));
					}
					currentPacks.Add(_list);
				}
			}
		}
		currentCardIndex = nextCard;
		// Picks 0 to 3 get 20 seconds, picks 4 to 7 get 15 and later picks get 10; for example
		// pick 5 gives 5/4 = 1, so 15 seconds.
		if (currentCardIndex / 4 <= 0) { 
			choosingTime = 20;
		} else if(currentCardIndex / 4 == 1) {
			choosingTime = 15;
		} else {
			choosingTime = 10f;
		}
		
		List<int> next = new List<int>();
		// The library is built from a copy of this player's pack.
		next.AddRange(currentPacks[ownIndex]);
		BuildLibrary(next);
		blockedInput = false;
		
	}
	/// <summary>
	/// Draws the type filter as a button that opens a list; allies and abilities then show a second
	/// button with their own sub-list. Nothing is drawn during deck building until a hero is in the
	/// deck. Every choice updates the filter fields and calls ReDrawCards.
	/// </summary>
	public void DrawSearchCardType (int guiScale) {
		if (deck.Count <= 0 && state == StateEnum.chooseDeck) {
			return;
		}
		int _y = 230;
		float ratio_y = Screen.height/ 620f;
		// The y position scales from a 620-pixel reference height; for example a 1240-pixel screen
		// gives 230 * 2 = 460.
		_y = (int)(_y*ratio_y);
		if (GUI.Button(new Rect(30 * guiScale, _y + 20, 55*guiScale, 25*guiScale), strTypeSearch, "button_box")){
			showComboxTypeSearch = !showComboxTypeSearch;
		}
		if (showComboxTypeSearch) {
			if (GUI.Button(new Rect(30*guiScale +20, _y + 40, 55*guiScale, 25*guiScale), "all", "button_box")) {
				type = TypeSearch.all;
				strTypeSearch = "all";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = false;
				showBtTypeAbility = false;
			}
			if (GUI.Button(new Rect(30*guiScale +20, _y + 60, 55*guiScale, 25*guiScale), "allies", "button_box")) {
				type = TypeSearch.allies;
				strTypeSearch = "allies";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = true;
				showBtTypeAbility = false;
				strTypeAllies = "all allies";
			}
			if (GUI.Button(new Rect(30*guiScale +20, _y + 80, 55*guiScale, 25*guiScale), "abilities", "button_box")) {
				type = TypeSearch.abilities;
				strTypeSearch = "abilities";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = false;
				showBtTypeAbility = true;
				strTypeAblity = "all abilities";
			}
			if (GUI.Button(new Rect(30*guiScale +20, _y + 100, 55*guiScale, 25*guiScale), "armor", "button_box")) {
				type = TypeSearch.armors;
				strTypeSearch = "armor";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if (GUI.Button(new Rect(30*guiScale +20, _y + 120, 55*guiScale, 25*guiScale), "weapons", "button_box")) {
				type = TypeSearch.weapons;
				strTypeSearch = "weapons";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
		}
		if (showBtTypeAllies) {
			if (GUI.Button(new Rect(30*guiScale +80, _y + 20, 100*guiScale, 25*guiScale), strTypeAllies, "button_box")) {
				showComboxTypeSearch = false;
				showComboxTypeAllies = !showComboxTypeAllies;
			}
			if (showComboxTypeAllies) {
				if (GUI.Button(new Rect(30*guiScale +100, _y + 40, 100*guiScale, 25*guiScale), "all allies", "button_box")) {
					typeAlly = TypeAllies.allAllies;
					strTypeAllies = "all allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
				if (GUI.Button(new Rect(30*guiScale +100, _y + 60, 100*guiScale, 25*guiScale), "human allies", "button_box")) {
					typeAlly = TypeAllies.humanAllies;
					strTypeAllies = "Human Allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				} 
				if (GUI.Button(new Rect(30*guiScale +100, _y + 80, 100*guiScale, 25*guiScale), "shadow allies", "button_box")) {
					typeAlly = TypeAllies.shadowAllies;
					strTypeAllies = "shadow allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
				if (GUI.Button(new Rect(30*guiScale +100, _y + 100, 100*guiScale, 25*guiScale), "other allies", "button_box")) {
					typeAlly = TypeAllies.otherAllies;
					strTypeAllies = "other allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
			}
		}
		
		if (showBtTypeAbility) {
			if (GUI.Button(new Rect(30*guiScale +80, _y + 20, 130*guiScale, 25*guiScale), strTypeAblity, "button_box")) {
				showComboxTypeSearch = false;
				showComboxTypeAllies = false;
				showComboxTypeAbility = !showComboxTypeAbility;
			}
			if (showComboxTypeAbility) {
				int _ySpace = 20;
				int _offsetY = _y + 2*_ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "all", "button_box")) {
					typeAbility = TypeAbilities.allAbilities;
					strTypeAblity = "all abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "elemental", "button_box")) {
					typeAbility = TypeAbilities.elementalAbilities;
					strTypeAblity = "elemental abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "human", "button_box")) {
					typeAbility = TypeAbilities.humanAbilities;
					strTypeAblity = "human abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				} 
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "mage spells", "button_box")) {
					typeAbility = TypeAbilities.mageSpells;
					strTypeAblity = "mage Spells";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "neutral", "button_box")) {
					typeAbility = TypeAbilities.neutralAbilities;
					strTypeAblity = "neutral abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "priest", "button_box")) {
					typeAbility = TypeAbilities.priestAbilities;
					strTypeAblity = "priest abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "rogue", "button_box")) {
					typeAbility = TypeAbilities.rogueAbilities;
					strTypeAblity = "rogue abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "shadow", "button_box")) {
					typeAbility = TypeAbilities.shadowAbilities;
					strTypeAblity = "shadow abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "warrior", "button_box")) {
					typeAbility = TypeAbilities.warriorAbilities;
					strTypeAblity = "warrior abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				_offsetY += _ySpace;
				if (GUI.Button(new Rect(30*guiScale +100, _offsetY, 100*guiScale, 25*guiScale), "valnotec", "button_box")) {
					typeAbility = TypeAbilities.valnotecAbilities;
					strTypeAblity = "valnotec abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				} 
			}
		}
	}
	/// <summary>
	/// Filtering by any type other than all also hides unusable cards. The deck highlight returns
	/// to the middle card, and paging restarts at page 0 with maxPage recomputed for the new filter
	/// before the page is drawn.
	/// </summary>
	private void ReDrawCards () {
		if (type == TypeSearch.all) {
			hideUnusable = false;
		} else {
			hideUnusable = true;
		}
		DrawDeck (true);
		currentPage = 0;
		MaxPage ();
		DrawCards (currentPage);
	}
	/// <summary>
	/// Must run in the GUI pass. While a message is set, only that message is drawn; clicking it
	/// clears the message. Otherwise it draws the action and arrow buttons and the filter, then the
	/// phase header with the timer and deck controls.
	/// </summary>
	public void OnGUI() {
		guiScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		
		if (message != string.Empty) {
			if (GUI.Button(new Rect(Screen.width / 2 - 110*guiScale, Screen.height * 0.9f, 250*guiScale,55*guiScale), message, "button_box")) {
				message = string.Empty;
				if (choseCardObject != null) {
					choseCardObject.transform.parent = null;
					Object.Destroy(choseCardObject);
				}
			}
			return;
		}
		
		DrawButtons();
		DrawDeckButtons();
		DrawSearchCardType (guiScale);
		
		// The header, timer and deck controls are not drawn while a card is raised, dragged or
		// moving.
		if (blockedInput || isDragged || sTween.IsMoving(clickedLastCard)) return;
		
		int _left = (Screen.width - 180 * guiScale) / 2;
		
		int _y = 230;
		float ratio_y = Screen.height / 620f;
		_y = (int)(_y * ratio_y);
		
		if (HeaderMenu.IsShowingMessage()) return;
		if (state == StateEnum.chooseLibrary) {
			GUI.Label(new Rect(_left + 60 * guiScale, _y + 25*guiScale, 55 * guiScale, 25 * guiScale), (int)Mathf.Round(choosingTime) + " s");
	
			GUILayout.BeginArea(new Rect(0, _y, Screen.width, 50*guiScale));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("CHOOSING CARDS FOR YOUR LIBRARY");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
			string _s = string.Empty;
			if (deck.Count > 0) {
				_s = deck.Count.ToString() + " card";
				_s += "s";
				GUI.Label(new Rect(Screen.width - 90 * guiScale, _y + 3*guiScale, 80 * guiScale, 23*guiScale), _s);
			}
			
		} else if (state == StateEnum.chooseDeck) {
			GUILayout.BeginArea(new Rect(0, _y, Screen.width, 50*guiScale));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("CHOOSING CARDS FOR YOUR DECK: " + (int)Mathf.Round(choosingTime) + " s");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
					
			bool _isHideUnusable = hideUnusable;
			hideUnusable = GUI.Toggle(new Rect(30*guiScale, _y, 120 * guiScale, 25*guiScale), hideUnusable, "Hide Unusable");
			
			// Changing the toggle resets all type filters and redraws from page 0, since the
			// number of shown cards changes.
			if (_isHideUnusable != hideUnusable) {
				ResetStateFilterCombox();
				currentPage = 0;
				MaxPage();
				DrawCards(currentPage);
			}
			
			if (deck.Count >= 1) {
				if (GUI.Button(new Rect(_left, _y+22*guiScale, 55 * guiScale, 25 * guiScale), "CLEAR", "button_box") && !blockedInput) {
					ClearDeck();
				}
				
				if (!GameManager.isOffline) {
				if (GUI.Button(new Rect(_left + 60 * guiScale, _y+22*guiScale, 55 * guiScale, 25 * guiScale), "OK", "button_box") && !blockedInput) {
					// OK accepts only 30 or more cards; fewer shows a header message whose OK
					// calls OnOK.
					if (deck.Count < 30) {
						HeaderMenu.ShowMessageOK("You must have 30 cards at least.", OnOK);
					} else {
						choosingTime = 0;
						
						string deckSend = string.Empty + deck[0];
						for (int i = 1; i < deck.Count; i++) {
							deckSend += "," + deck[i];
						}
						
						GameManager.ChooseTourDeck(GameManager.mid, ownIndex, deckSend);
					}
				}
				if (GUI.Button(new Rect(_left + 120 * guiScale, _y+22*guiScale, 55 * guiScale, 25 * guiScale), "LEAVE", "button_box") && !blockedInput) {
					}
				}
			}
			
			string _s = string.Empty;
			if (deck.Count > 1) {
				_s = deck.Count.ToString() + " card";
				_s += "s";
				GUI.Label(new Rect(Screen.width - 90 * guiScale, _y + 3*guiScale, 80 * guiScale, 23*guiScale), _s);
			} else if (deck.Count == 1) {
				int count = 0;
				for (int i = 0; i < library.Count; i++) {
					if (library[i] > 20 && ShadowEraCard.CheckCard(deck[0], library[i])) {
						count += numCards[i];
					}
				}
				_s = "Available choose:" + count + " card(s)";
				GUI.Label(new Rect(Screen.width - 200 * guiScale, _y + 3*guiScale, 200 * guiScale, 23*guiScale), _s);
			}
		}
	}
	/// <summary>
	/// Returns every filter choice and open list to its default; hideUnusable is left as it is.
	/// </summary>
	void ResetStateFilterCombox() {
		type = TypeSearch.all;
		showBtTypeAbility = false;
		showBtTypeAllies = false;
		showComboxTypeSearch = false;
		showComboxTypeAllies = false;
		showComboxTypeAbility = false;
		typeAlly = TypeAllies.allAllies;
		typeAbility = TypeAbilities.allAbilities;
		strTypeSearch = "all";
		strTypeAllies = "all allies";
		strTypeAblity = "all abilities";
	}
	
	public void OnMouseEnter(GameObject card) {
		if (message != string.Empty) return;
	}
	
	public void OnMouseOver(GameObject card) {
	}
	
	/// <summary>
	/// Casts the pointer ray onto the horizontal plane through the owner object. It stores the
	/// card's offset from the hit point and its start position for a later drag or return.
	/// </summary>
	public void OnMouseDown(GameObject card) {
		if (message != string.Empty) return;
		if (!blockedInput) {
			Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			Plane playerPlane = new Plane(Vector3.up, gameObject.transform.position);
			float hitdist;
			playerPlane.Raycast(ray, out hitdist);
			Vector3 targetPoint = ray.GetPoint(hitdist);
			
			clickOffset = card.transform.position - targetPoint;
			
			firstPosition = card.transform.position;
		}
		isDragged = false;
	}
	
	/// <summary>
	/// During the draft cards cannot be dragged. Otherwise the card follows the pointer at height
	/// 4, and a deck card's marker follows it.
	/// </summary>
	public void OnMouseDrag(GameObject card) {
		if (message != string.Empty) return;
		if (state == StateEnum.chooseLibrary) return;
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction * 150, Color.yellow);

		Plane playerPlane = new Plane(Vector3.up, gameObject.transform.position);
		float hitdist;
		playerPlane.Raycast(ray, out hitdist);
		Vector3 targetPoint = ray.GetPoint(hitdist);
		if (!blockedInput) {
			lastPosition = new Vector3(targetPoint.x + clickOffset.x, 4, targetPoint.z + clickOffset.z);
			card.transform.position = lastPosition;
			if (deckCards.Contains(card)) {
				selectEffect.transform.position = lastPosition;
			}
			// A move counts as a drag only when both x and z differ from the start; matching
			// either one keeps the input a click.
			if (lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z) {
				isDragged = false;
				return;
			}
		}
		isDragged = true;
	}
	
	/// <summary>
	/// Handles three cases. A click on a deck card that is not highlighted highlights it; any other
	/// click raises the card in front of the camera and blocks input. Clicking the raised card
	/// again sends it back. Releasing a drag inside the deck band (z between -90 and -20) adds a
	/// usable library card, while a deck card dropped outside the band is removed.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		if (message != string.Empty) return;
		int cardNumberAndSet = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
		// Id 0 is the placeholder card, which is never acted on.
		if (cardNumberAndSet == 0) return;
		
		if (!blockedInput && !isDragged) {
			// refuse to move while moving
			if (!sTween.IsMoving(card)) {
				// if in deck and not in glory position
				int index = deckCards.IndexOf(card);
				if (index >= 0 && currentDeck != index) {
					currentDeck = index;
					ScrollDeck();
				} else {
					firstPosition = card.transform.position;
					// Parenting the card to the camera keeps it in view while it is raised; the
					// return path sets the parent back to null.
					card.transform.parent = Camera.mainCamera.transform;
					// also fix scale if in deck
					sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos(null));
					if (deckCards.Contains(card)) {
						// Deck cards are drawn at up to 1.2 scale, so they are shrunk to 1 while
						// raised and grown back to 1.2 on return.
						sTween.scaleTo(card, 0.5f, 0, 1f, 1f, 1f);
						selectEffect.transform.parent = Camera.mainCamera.transform;
						sTween.moveTo(selectEffect, 0.5f, 0, CameraControl.GetShowCardPos(null));
						sTween.scaleTo(selectEffect, 0.5f, 0, 1f, 1f, 1f);
					}
					
					blockedInput = true;
					
					clickedLastCard = card;
				}
			}
		} else if (blockedInput && clickedLastCard == card) {
			// refuse to move while moving
			if (!sTween.IsMoving(card)) {
				card.transform.parent = null;
				sTween.moveTo(card, 0.5f, 0,  firstPosition);
				if (deckCards.Contains(card)) {
					sTween.scaleTo(card, 0.5f, 0, 1.2f, 1.2f, 1.2f);
					selectEffect.transform.parent = null;
					sTween.moveTo(selectEffect, 0.5f, 0,  firstPosition);
					sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
				}
				blockedInput = false;
			}
		} else if (!blockedInput && isDragged) {
			// drag and drop to add card
			// A deck card dropped inside the deck area stays in the deck.
			if (lastPosition.z > -90 && lastPosition.z < -20 && (deckCards.Contains(card) || CheckCard(cardNumberAndSet))) {
				if (deckCards.Contains(card)) {
					sTween.moveTo(card, 0.5f, 0,  firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0,  firstPosition);
				} else {
					AddCardToDeck(cardNumberAndSet);
				}
				
			} else {
				if (deckCards.Contains(card)) {
					RemoveCardFromDeck(cardNumberAndSet);
				} else {
					sTween.moveTo(card, 0.5f, 0,  firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0,  firstPosition);
				}
			}
		}
		
		// reset dragging flag
		isDragged = false;
	}
	
	/// <summary>
	/// Decides whether a card id may be shown as usable or added to the deck. Ids of 510000 or more
	/// are Sleeves and ids of 10000 or more are Expansion; after that offset is removed, 1000 or
	/// more means foil. For example 11045 becomes Expansion, then 1045 becomes foil card 45.
	/// </summary>
	private bool CheckCard(int cardNumberAndSet) {
		int cardNumber = cardNumberAndSet;
		CardSet cardSet = CardSet.Crystals;
		if (cardNumberAndSet >= MAX_CARD_PER_PAGE*51000) {
			cardSet = CardSet.Sleeves;
			cardNumber -= MAX_CARD_PER_PAGE*51000;
		} else if (cardNumber >= MAX_CARD_PER_PAGE*1000) {
			cardSet = CardSet.Expansion;
			cardNumber -= MAX_CARD_PER_PAGE*1000;
		}
		bool isFoil = false;
		if (cardNumber >= MAX_CARD_PER_PAGE*100) {
			cardNumber -= MAX_CARD_PER_PAGE*100;
			isFoil = true;
		}
		
		
		// During the draft only the type filter applies.
		if (state == StateEnum.chooseLibrary) {
			if (strTypeSearch != "all" || strTypeAllies != "all allies" || strTypeAblity != "all Abilities") {
				return ShadowEraCard.filterCards(cardNumber, cardSet, type, typeAbility, typeAlly);
			}
			return true;
		}
		
		// if deck is empty
		if (deck.Count == 0) {
			// With an empty deck only a hero with at least 29 compatible non-hero copies in the
			// library is allowed, enough for 30 cards.
			if (cardNumber <= 20) {
				// check available card
				int num = 0;
				for (int i = 0; i < library.Count; i++) {
					if (library[i] > 20 && ShadowEraCard.CheckCard(cardNumber, library[i])) {
						num += numCards[i];
					}
				}
				if (num >= 29) {
					return true;
				}
			}
			return false;
		}
		
		// Once the deck has cards, no second base-set hero may be added.
		if (cardNumber <= 20 && cardSet == CardSet.Crystals) {
			return false;
		}
		
		// max 4 a kind
		int count = deck.FindAll(
					delegate(int obj) {
						return obj == cardNumberAndSet;
					}	
				).Count;
		// The copy limit counts the card together with its foil or non-foil twin, 1000 apart. For
		// example with 45 twice and 1045 twice in the deck, checking 45 gives 2 + 2 = 4 and is
		// rejected.
		if (isFoil) {
			count += deck.FindAll(
					delegate(int obj) {
						return obj == cardNumberAndSet - 1000;
					}	
				).Count;
		} else {
			count += deck.FindAll(
					delegate(int obj) {
						return obj == cardNumberAndSet + 1000;
					}	
				).Count;
		}
		
		if (count >= 4) {
			return false;
		}
		
		// filter 
		
		if (strTypeSearch != "all" || strTypeAllies != "all allies" || strTypeAblity != "all Abilities") {
			return ShadowEraCard.CheckCard(deck[0], cardNumberAndSet) && ShadowEraCard.filterCards(cardNumber, cardSet, type, typeAbility, typeAlly);
		}
		
		// The card must also match deck[0], the first card of the deck.
		return ShadowEraCard.CheckCard(deck[0], cardNumberAndSet);
		
		
		
	}
}
