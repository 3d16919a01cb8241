/*
 * Runs a Unity deck-building screen. The player's owned cards are laid out ten to a page in two
 * rows of five, and the current deck is fanned out along the bottom of the scene. Owned cards are
 * kept as the parallel lists library and numCards, and deck holds the chosen ids; every add or
 * remove edits both sides, then DrawDeck and DrawCards rebuild the scene objects from them. Input
 * comes from public handlers that receive the card object (mouse down, up and enter), from swipe
 * handlers, and from the immediate-mode GUI drawn each frame in OnGUI. CheckCard decides which
 * library cards may join the deck, and saving or loading decks goes through GameManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance, found by the object name "DeckBuilder", is shared through Instance. blockedInput,
/// isDragged and clickedLastCard together decide whether a card release counts as a click, a drag,
/// or the dismissal of a zoomed card.
/// </summary>
public class DeckBuilder : MonoBehaviour
{
    //-------------------------------------------------------deckBuilder public var--------------------------------
    public Texture2D[] heroIcons;
    /// <summary>
    /// Filled by ExtraDeckCount in the order extra decks are counted, one icon per counted deck.
    /// </summary>
    public Texture2D[] extraDeckIcons;
    /// <summary>
    /// Hover background for the invisible buttons laid over the hero icons on the load screen.
    /// </summary>
    public Texture2D classOn;
    //end zone deckBuilder public var-----------------------

    //-------------------------------------------------------deckBuilder private var-------------------------------
    const int MAX_CARD_PER_PAGE = 10;
    /// <summary>
    /// DrawCards destroys and recreates these scene objects on every redraw; a slot can add two of
    /// them when its id is held more than once.
    /// </summary>
    List<GameObject> cards = new List<GameObject>();//list tat ca cac card trong page hien tai.
    List<GameObject> deckCards = new List<GameObject>();//list tat ca cac card trong deck
    /// <summary>
    /// Holds distinct ids in sort-key order. numCards holds the count for the id at the same index,
    /// so every removal must hit both lists at one index.
    /// </summary>
    List<int> library = new List<int>();//list id cac loai card trong page hien tai.
    List<int> numCards = new List<int>();//list tuong ung id loai card trong page hien tai tren voi so the.
    /// <summary>
    /// DrawDeck re-sorts this list, so indexes change after each redraw. This is why the add paths
    /// look up deck.IndexOf only after DrawDeck has run.
    /// </summary>
    List<int> deck = new List<int>();//list tat ca cac card trong deck (su dung ca luc load va save deck).
    Vector3 lastPosition = new Vector3(0, 0, 0);//Vi tri cua card drag xong
    /// <summary>
    /// Used both as the point a card tweens back to and, compared with lastPosition, to tell a
    /// click from a drag.
    /// </summary>
    Vector3 firstPosition = new Vector3(0, 0, 0);//Vi tri cua card truoc khi duoc keo tha

    static DeckBuilder _instance;
    /// <summary>
    /// The card currently zoomed toward the camera. DrawDeckButtons offers ADD or REMOVE for it,
    /// and a second click on it sends it back.
    /// </summary>
    GameObject clickedLastCard;
    int currentPage;//page hien tai
    /// <summary>
    /// Zero-based index of the last page, computed by MaxPage; 0 when there is only one page or
    /// none.
    /// </summary>
    int maxPage;
    /// <summary>
    /// Must lie inside deckCards whenever the deck is non-empty, because ScrollDeck indexes
    /// deckCards with it.
    /// </summary>
    int currentDeck;//index cua card hien tai
    /// <summary>
    /// Set while a card is zoomed, a message box is up or a save or load is pending. OnOK and
    /// OnDeleteOK clear it.
    /// </summary>
    bool blockedInput;//co can xu ly input hay khong, co dang o che do xem card hien tai, card dang drag dang drap vao deck, card dang hien thong bao.
    bool isDragged;//Dang drag mot card
    bool initialized;
    /// <summary>
    /// dragCardTran, onPress and onPressTime are set by OnMouseDown and read by Update to notice
    /// when a pressed card starts moving.
    /// </summary>
    Transform dragCardTran;
    bool onPress;
    float onPressTime;
    Vector3 clickOffset;
    /// <summary>
    /// Starts true, so the library first shows only cards CheckCard accepts, and the type filter is
    /// offered.
    /// </summary>
    bool hideUnusable = true;
    /// <summary>
    /// The placeholder card drawn when the deck is empty; DrawDeck destroys it on the next redraw
    /// that follows an empty deck.
    /// </summary>
    GameObject emptyDeck;//vong tron khi kh co card ma deck
    /// <summary>
    /// Created empty in Start. It is moved under the current deck card and travels with that card
    /// when it is zoomed or returned.
    /// </summary>
    GameObject selectEffect;//effect la vong tron tai dung vi tri card duoc chon
    //save & load deck
    string newDeckName = string.Empty;
    /// <summary>
    /// While true, OnGUI draws the hero grid instead of the normal buttons, and swipes are ignored.
    /// </summary>
    bool isShowingLoad;//hien che do load deck
    bool showDeckName;//hien che do save deck
    /// <summary>
    /// Pairs of saved-deck index and deck name, rebuilt on each ExtraDeckCount call.
    /// </summary>
    List<KeyValuePair<int, string>> listExtraDeckName = new List<KeyValuePair<int, string>>();

    //------------filter card---------
    bool showComboxTypeSearch;
    bool showBtTypeAllies;
    bool showBtTypeAbility;
    string strTypeSearch = "all";
    string strTypeAllies = "all Allies";
    string strTypeAblity = "all Abilities";
    bool showComboxTypeAllies;
    bool showComboxTypeAbility;
    /// <summary>
    /// type, typeAbility and typeAlly are passed to ShadowEraCard.filterCards from CheckCard, so
    /// changing them changes which cards count as usable.
    /// </summary>
    TypeSearch type = TypeSearch.all;
    TypeAbilities typeAbility = TypeAbilities.allAbilities;
    TypeAllies typeAlly = TypeAllies.allAllies;

    //-------------------------------------------------end zone-----------------------------------------------------------------------

    #region deckBuilder method
    public static DeckBuilder Instance
    {
        // Looks up the scene object by name on first use and runs Init on it. Later calls return
        // the cached component.
        get
        {
            if (_instance == null)
            {
                GameObject go = GameObject.Find("DeckBuilder");
                if (go == null)
                    Debug.LogError("DeckBuilder object not found!");

                _instance = go.GetComponent<DeckBuilder>();
                _instance.Init();
            }

            return _instance;
        }
    }

    public void Awake()
    {
        // Going through Instance makes sure _instance is set before Start runs; the initialized
        // flag stops a second Init from repeating its work.
        Instance.Init();
    }

    void Init()
    {
        if (initialized)
            return;
        initialized = true;
        Debug.Log("DeckBuilder Init()");
    }

    //==============================================
    public IEnumerator Start()
    {
        // Runs as a coroutine. It starts the menu music, loads the saved deck and the owned cards,
        // and draws the page and the deck on later frames.
        var header = HeaderMenu.Instance;
        var am = AudioManager.Instance;
        am.ClearPlayList();
        am.AddSongToPlayList("Menu2");
        am.AddSongToPlayList("MenuTheme");
        am.Play();

        selectEffect = new GameObject("CyanStatus (disabled)");
        // Copied into a new list so that later edits to deck leave GameManager's list as it was.
        deck = new List<int>(GameManager.GetPlayerDeck());
        var startingLibrary = new List<int>(GameManager.GetPlayerLibrary());
        // Each non-sleeve deck card removes one matching copy from the library, so the library
        // only offers copies not already in the deck. Sleeve ids stay in the library.
        for (int i = 0; i < deck.Count; i++)
        {
            if (deck[i] < 510000)
                startingLibrary.Remove(deck[i]);
        }

        BuildLibrary(startingLibrary);

        // Waits one frame before drawing the library, and another before drawing the deck.
        yield return 0;
        currentPage = 0;
        DrawCards(currentPage);
        yield return 0;
        DrawDeck(false);
        header.HideHeader();
        GameManager.screenManagerObject = this.gameObject;//tro gameobject den gameobject hien tai
    }

    /// <summary>
    /// Empties the deck and rebuilds the library from every owned card, so all copies become
    /// available again. It also sends the page back to 0 through BuildLibrary.
    /// </summary>
    public void ResetLibrary()
    {
        deck.Clear();
        BuildLibrary(GameManager.GetPlayerLibrary());
    }

    /// <summary>
    /// Counts the entries that would be drawn (all of them when hideUnusable is off) and turns the
    /// count into the last zero-based page index.
    /// </summary>
    public void MaxPage()
    {
        int valueMaxpage = 0;
        for (int card = 0; card < library.Count; card++)
        {
            if (!hideUnusable || CheckCard(library[card]))
            {
                valueMaxpage++;
            }
        }

        // Example: 25 shown entries gives 25 % 10 = 5, so maxPage = 2 (pages 0, 1 and 2). 20
        // entries gives 20 / 10 - 1 = 1. Zero entries gives -1, which the next line clamps to 0.
        maxPage = valueMaxpage % MAX_CARD_PER_PAGE == 0 ? valueMaxpage / MAX_CARD_PER_PAGE - 1 : valueMaxpage / MAX_CARD_PER_PAGE;
        if (maxPage < 0) maxPage = 0;
    }

    /// <summary>
    /// Insertion-sorts the given ids by a key, then collapses equal ids into library and numCards.
    /// The page count and the current page are reset afterwards.
    /// </summary>
    public void BuildLibrary(List<int> cards)
    {
        List<int> _cards = new List<int>();
        for (int i = 0; i < cards.Count; i++)
        {
            bool flagInsertOk = false;
            CardNumberInfo zeroCardInfo = ShadowEraCard.GetCardInfo(cards[i]);
            // Key: card number times 10, minus 1 for foil, plus 10000 for the expansion set or
            // 510000 for sleeves. So card number 7 gives 70, and its foil gives 69, which sorts
            // just before it.
            int value1 = zeroCardInfo.cardNumber * MAX_CARD_PER_PAGE;
            if (zeroCardInfo.cardFlag == CardFlag.Foil)
                value1 -= 1;
            if (zeroCardInfo.cardSet == CardSet.Expansion)
                value1 += 10000;
            if (zeroCardInfo.cardSet == CardSet.Sleeves)
                value1 += 510000;
            for (int j = 0; j < _cards.Count; j++)
            {
                CardNumberInfo compareCardInfo = ShadowEraCard.GetCardInfo(_cards[j]);
                int value2 = compareCardInfo.cardNumber * MAX_CARD_PER_PAGE;
                if (compareCardInfo.cardFlag == CardFlag.Foil)
                    value2 -= 1;
                if (compareCardInfo.cardSet == CardSet.Expansion)
                    value2 += 10000;
                if (compareCardInfo.cardSet == CardSet.Sleeves)
                    value2 += 510000;
                // The strict comparison places a new id after any already-placed ids with an equal
                // key, so equal keys keep their input order.
                if (value2 > value1)
                {
                    _cards.Insert(j, cards[i]);
                    flagInsertOk = true;
                    break;
                }
            }
            if (!flagInsertOk)
            {
                _cards.Add(cards[i]);
            }
        }
        library.Clear();
        numCards.Clear();
        // The sorted list is consumed from the front. Each distinct id is appended once with its
        // number of copies. Example: [a, a, b] gives library [a, b] and numCards [2, 1].
        while (_cards.Count > 0)
        {
            int cur = _cards[0];
            library.Add(cur);
            numCards.Add(_cards.FindAll(obj => obj == cur).Count);
            _cards.RemoveAll(obj => obj == cur);
        }

        MaxPage();
        currentPage = 0;
    }

    /// <summary>
    /// Destroys the previous page's objects and lays out up to ten slots for page indexPage. When
    /// unusable cards are hidden, paging counts only usable entries.
    /// </summary>
    void DrawCards(int indexPage)
    {
        //Remove card old page
        for (int c = 0; c < cards.Count; c++)
        {
            Destroy(cards[c]);
        }
        cards.Clear();
        //kiem tra index library
        int beginIndex = indexPage * MAX_CARD_PER_PAGE;
        int currentIndex = beginIndex;
        // With hiding on, page n must begin after the first 10·n usable entries, not at index
        // 10·n. This loop walks library and counts only entries CheckCard accepts, so currentIndex
        // ends just past the last usable entry of the earlier pages.
        if (hideUnusable)
        {
            currentIndex = 0;
            int i = 0;
            while (i < beginIndex)
            {
                if (CheckCard(library[currentIndex]))
                {
                    i++;
                }
                currentIndex++;
            }
        }

        // Two rows (layout 1 and 2) of five slots (d 0 to 4). Each slot takes the next entry that
        // may be shown, skipping entries that may not.
        for (int layout = 1; layout <= 2; layout++)
        {
            for (int d = 0; d <= 4; d++)
            {
                //Select the next card.
                while (currentIndex < library.Count)
                {
                    bool valid = false;
                    if (CheckCard(library[currentIndex]))
                    {
                        valid = true;
                    }
                    // Hero ids are also treated as usable whenever the deck is empty, so a new
                    // deck can be started from one.
                    if (library[currentIndex] <= 20 || (library[currentIndex] > 1000 && library[currentIndex] < 1020))
                        if (deck.Count == 0)
                        {
                            valid = true;
                        }
                    if (valid || !hideUnusable)
                    {
                        // Owning two or more copies draws two stacked objects, whatever the real
                        // count. The real count is then printed on the top object.
                        int num = (numCards[currentIndex] > 1 ? 2 : 1);//Consider whether to draw more than one card in a space
                        for (int n = 0; n < num; n++)
                        {
                            GameObject theCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
                            theCard.AddComponent<UIDragObject>();
                            theCard.GetComponent<UIDragObject>().target = theCard.transform;
                            BasicCard newCard = theCard.GetComponent<BasicCard>();
                            // Example: d = 0, layout = 1 places the top copy at (80, 1, 10). The
                            // second copy, n = 1, sits at (78, 0, 8), slightly below and behind
                            // it.
                            theCard.gameObject.transform.position = new Vector3(80 - 40 * d - n * 2, 1 + -n * 1, -40 + 50 * layout - n * 2);
                            Transform cardFrontTran = theCard.gameObject.transform.Find("Card Front");
                            if (cardFrontTran && !valid)
                            {
                                // Entries shown only because hiding is off are tinted, so unusable
                                // cards stand out.
                                cardFrontTran.renderer.material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
                            }
                            newCard = theCard.GetComponent<BasicCard>();
                            newCard.SetCard(library[currentIndex]);
                            newCard.SetManager(gameObject);
                            cards.Add(theCard);

                            //draw the number above the top card
                            if (n == 0 && num > 1)
                            {
                                DrawNumberOfCard(theCard, numCards[currentIndex]);
                            }
                        }
                        currentIndex++;
                        // One entry fills one slot; the break moves on to the next slot.
                        break;
                    }
                    else
                    {
                        currentIndex++;
                    }
                }
            }
        }
    }

    //put a number over the top card in a stack of cards
    static public void DrawNumberOfCard(GameObject card, int number)
    {
        // Builds the count from up to three digit objects parented to the card, so they move and
        // are destroyed with it. Zero draws nothing, and counts above 999 are shown as 999.
        if (number == 0) return;
        if (number > 999) number = 999;
        Vector3 numberOffset = card.transform.position;
        GameObject numberObject;
        bool drawnHundreds = false;
        // Example: 142 draws 1 at x-6, leaves 42, draws 4 at x-10, then 2 at x-14.
        if (number >= 100)
        {
            drawnHundreds = true;//842
            int hDigit = number / 100;
            number = number - hDigit * 100;//00
            numberOffset = card.transform.position;
            numberOffset.x -= 6;
            numberOffset.y += 1;
            numberOffset.z -= 21;
            numberObject = (GameObject)Instantiate(Resources.Load("HealNumber"), numberOffset, card.transform.rotation);
            numberObject.transform.parent = card.transform;
            numberObject.transform.localScale = new Vector3(0.5f, 1, 0.5f);
            ShadowEraCard.SetNumber(numberObject, hDigit);//8
        }
        // Once hundreds were drawn, the tens digit is drawn even when it is zero, so 105 shows 1,
        // 0 and 5.
        if (number >= MAX_CARD_PER_PAGE || drawnHundreds)
        {
            int tenDigits = number / MAX_CARD_PER_PAGE;//42/10 =4
            number = number - tenDigits * MAX_CARD_PER_PAGE;//=4;
            numberOffset = card.transform.position;
            numberOffset.x -= 10;
            numberOffset.y += 1;
            numberOffset.z -= 21;
            numberObject = (GameObject)Instantiate(Resources.Load("HealNumber"), numberOffset, card.transform.rotation);
            numberObject.transform.parent = card.transform;
            numberObject.transform.localScale = new Vector3(0.5f, 1, 0.5f);
            ShadowEraCard.SetNumber(numberObject, tenDigits);
        }
        numberOffset = card.transform.position;
        int units = number % MAX_CARD_PER_PAGE;
        numberOffset.x -= 14;
        numberOffset.y += 1;
        numberOffset.z -= 21;
        numberObject = (GameObject)Instantiate(Resources.Load("HealNumber"), numberOffset, card.transform.rotation);
        numberObject.transform.parent = card.transform;
        numberObject.transform.localScale = new Vector3(0.5f, 1, 0.5f);
        ShadowEraCard.SetNumber(numberObject, units);
    }

    /// <summary>
    /// Destroys the old deck objects, re-sorts deck with the same key as BuildLibrary, and creates
    /// one object per id. ScrollDeck then places them, or a placeholder is drawn for an empty deck.
    /// isDefault moves the selection to the middle card.
    /// </summary>
    void DrawDeck(bool isDefault)
    {
        //Remove card old deck
        for (int c = 0; c < deckCards.Count; c++)
        {
            Destroy(deckCards[c]);
        }
        // A placeholder exists only after the deck was drawn empty, so it is destroyed only in
        // that case.
        if (deckCards.Count == 0)
        {//empty pic
            Destroy(emptyDeck);
        }
        deckCards.Clear();

        //Draw the new deck.
        Vector3 cur = new Vector3(0, 1, -58);
        Vector3 first = new Vector3(0, 1, -58);
        float scaleZ = 1.0f;
        float scaleX = 1.0f;
        int middleIndex = deck.Count / 2;
        if (isDefault)
        {
            // Example: 31 cards gives middleIndex 15.
            currentDeck = middleIndex;
        }
        float sizeCardZ = 6.0f;
        if (deck.Count / 2 * sizeCardZ > 90)
        {
            sizeCardZ = 90f / (deck.Count / 2f);
        }

        // Same insertion sort and key as BuildLibrary, so deck and deckCards share this order and
        // deck[0] is the lowest-keyed id.
        List<int> fDeck = new List<int>();
        for (int p = 0; p < deck.Count; p++)
        {
            bool flagInsertOk = false;
            //Find where the card belongs
            CardNumberInfo zeroCardInfo = ShadowEraCard.GetCardInfo(deck[p]);
            int value1 = zeroCardInfo.cardNumber * MAX_CARD_PER_PAGE;
            if (zeroCardInfo.cardFlag == CardFlag.Foil)
                value1 -= 1;
            if (zeroCardInfo.cardSet == CardSet.Expansion)
                value1 += 10000;
            if (zeroCardInfo.cardSet == CardSet.Sleeves)
                value1 += 510000;
            for (int j = 0; j < fDeck.Count; j++)
            {
                CardNumberInfo compareCardInfo = ShadowEraCard.GetCardInfo(fDeck[j]);
                int value2 = compareCardInfo.cardNumber * MAX_CARD_PER_PAGE;
                if (compareCardInfo.cardFlag == CardFlag.Foil)
                    value2 -= 1;
                if (compareCardInfo.cardSet == CardSet.Expansion)
                    value2 += 10000;
                if (compareCardInfo.cardSet == CardSet.Sleeves)
                    value2 += 510000;
                if (value2 > value1)
                {//insert card(id) into deck
                    fDeck.Insert(j, deck[p]);
                    flagInsertOk = true;
                    break;
                }
            }
            //it's not greater than any others cards in a deck, add last here
            if (!flagInsertOk)
            {
                fDeck.Add(deck[p]);
            }
        }
        deck = new List<int>(fDeck);

        //Draw each card in a deck
        for (int c = 0; c < deck.Count; c++)
        {
            GameObject theCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
            BasicCard newCard = theCard.GetComponent<BasicCard>();
            theCard.AddComponent<UIDragObject>();
            theCard.GetComponent<UIDragObject>().target = theCard.transform;
            // Deck cards start undraggable; ScrollDeck enables dragging only for the selected one.
            theCard.GetComponent<UIDragObject>().enabled = false;
            newCard.SetCard(deck[c]);
            newCard.SetManager(gameObject);
            deckCards.Add(theCard);
        }
        //Draw empty circle if deck empty
        if (deck.Count == 0)
        {
            // The empty-deck placeholder is a card object set to id 0 at the deck's centre point,
            // scaled like a selected card. It gets no drag component.
            GameObject theCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
            BasicCard newCard = theCard.GetComponent<BasicCard>();
            scaleX = scaleZ = 1.2f;
            cur = first;
            theCard.gameObject.transform.localScale = new Vector3(scaleX, 1f, scaleZ);
            theCard.gameObject.transform.position = cur;
            newCard.SetCard(0);
            emptyDeck = theCard;
        }
        else
        {
            // Only a non-empty deck is scrolled, because ScrollDeck indexes
            // deckCards[currentDeck].
            ScrollDeck();
        }
        DrawSelectEffect();
    }

    /// <summary>
    /// Places the deck as a fan centred on currentDeck. The selected card is largest and highest;
    /// cards before it grow, and cards after it shrink, as they approach it.
    /// </summary>
    void ScrollDeck()
    {
        Vector3 cur = new Vector3(0, 1, -58);
        Vector3 first = new Vector3(0, 1, -58);
        float scaleZ = 1.0f;
        float scaleX = 1.0f;
        int middleIndex = deckCards.Count / 2;
        float sizeCardZ = 6.0f;
        // Spacing is 6 units unless half the deck would spread more than 90 units. Example: 40
        // cards gives 20 · 6 = 120 > 90, so the spacing becomes 90 / 20 = 4.5.
        if (deckCards.Count / 2 * sizeCardZ > 90)
        {
            sizeCardZ = 90f / (deckCards.Count / 2f);
        }

        for (int c = 0; c < deckCards.Count; c++)
        {
            // x is (middleIndex - c) times the spacing, so index 0 is at the positive-x end.
            // Example: 10 cards with spacing 6 put c = 0 at x = 30 and c = 9 at x = -24.
            if (c < currentDeck)
            {
                // For cards before the selection, scale and height rise linearly from 1.0 and y =
                // 1 at index 0 to 1.2 and y = 3 at the selection. This branch runs only when
                // currentDeck > 0, so its divisor is never 0.
                scaleZ = scaleX = 1f + 0.2f * c / currentDeck;
                cur = new Vector3(first.x + (middleIndex - c) * sizeCardZ, 3 - (currentDeck - c) * 2f / currentDeck, first.z);
            }
            else if (c >= currentDeck)
            {
                // For cards after the selection, scale and height fall back toward 1.0 and y = 1.
                // Example: 40 cards with currentDeck 10 gives card 25 (25 - 10) / 30 = 0.5, so
                // scale 1.1 and y = 2.
                scaleZ = scaleX = 1.2f - 0.2f * (c - currentDeck) / (deckCards.Count - currentDeck);
                cur = new Vector3(first.x + (middleIndex - c) * sizeCardZ, 3 - 2f * (c - currentDeck) / (deckCards.Count - currentDeck), first.z);
            }
            // Lifts the selected card and its two neighbours so they overlap the others.
            if (c == currentDeck - 1) cur.y += 0.25f;
            if (c == currentDeck) cur.y += 0.5f;
            if (c == currentDeck + 1) cur.y += 0.25f;
            deckCards[c].transform.localScale = new Vector3(scaleX, 1, scaleZ);
            deckCards[c].gameObject.transform.position = cur;
            deckCards[c].GetComponent<UIDragObject>().enabled = false;
        }
        // Only the selected deck card can be dragged out.
        deckCards[currentDeck].GetComponent<UIDragObject>().enabled = true;
        DrawSelectEffect();
    }

    /// <summary>
    /// Puts the selection marker just above the selected deck card.
    /// </summary>
    void DrawSelectEffect()
    {
        selectEffect.transform.localScale = new Vector3(1.2f, 1, 1.2f);
        Vector3 cur;
        if (deckCards.Count > currentDeck)
        {
            cur = deckCards[currentDeck].transform.position;
        }
        else
        {
            // With no card at currentDeck, the marker is moved to a point far from the cards.
            cur = new Vector3(300, 300, 300);
        }
        cur.y += 0.01f;
        selectEffect.transform.position = cur;
    }

    /// <summary>
    /// Draws the deck scroll arrows and the library page arrows. Each press changes the index and
    /// redraws at once.
    /// </summary>
    void DrawButtons()
    {
        if (blockedInput) return;
        if (HeaderMenu.IsShowingMessage()) return;

        int guiScale = GameManager.GetGUIScale();
        //------------------------------------------
        var leftArrowRect = new Rect(0, Screen.height / 2 - 50 * guiScale, 25 * guiScale, 360 * guiScale);
        var rightArrowRect = new Rect(Screen.width - 25 * guiScale, Screen.height / 2 - 50 * guiScale, 25 * guiScale, 360 * guiScale);

        if (Screen.width == 480 || Screen.width == 960)
        {//640x320, customer note in iPad 2
            leftArrowRect.height = 320 * guiScale - (Screen.height / 2 - 50 * guiScale);
            rightArrowRect.height = leftArrowRect.height;
        }
        // Keeps the arrows on screen. Example: height 384 with guiScale 1 gives y = 142; 142 + 360
        // = 502 > 384, so the height becomes 242.
        if (leftArrowRect.y + leftArrowRect.height > Screen.height)
        {//iPad 1 is 512x384. top 320pixel, bottom 64 pixel can be cut.
            leftArrowRect.height = Screen.height - leftArrowRect.y;
            rightArrowRect.height = Screen.height - rightArrowRect.y;
        }
        //------------------------------------------
        var deckLeftArrowRect = new Rect(0, 0, 25 * guiScale, (Screen.height / 2 - 50 * guiScale));
        // Deck arrows fill the strip above the page arrows along the same edges.
        var deckRightArrowRect = new Rect(Screen.width - 25 * guiScale, 0, 25 * guiScale, (Screen.height / 2 - 50 * guiScale));

        bool leftArrow = true;
        bool rightArrow = true;

        // No left arrow on the first deck card, and no right arrow on the last card or on an empty
        // deck.
        if (currentDeck == 0)
        {
            leftArrow = false;
        }
        if (currentDeck >= deckCards.Count - 1)
        {
            rightArrow = false;
        }
        if (leftArrow)
        {
            if (GUI.Button(deckLeftArrowRect, "<", "button_box_arial"))
            {
                currentDeck--;
                ScrollDeck();
            }
        }
        if (rightArrow)
        {
            if (GUI.Button(deckRightArrowRect, ">", "button_box_arial"))
            {
                currentDeck++;
                ScrollDeck();
            }
        }

        // Page 0 gets only the right arrow, middle pages get both, and the last page gets only the
        // left arrow. A single page gets neither.
        if (currentPage == 0 && maxPage >= 1)
        {
            if (GUI.Button(rightArrowRect, ">", "button_box_arial") && !blockedInput)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
        else
        {
            if (currentPage < maxPage && currentPage > 0)
            {
                if (GUI.Button(leftArrowRect, "<", "button_box_arial") && !blockedInput)
                {
                    currentPage--;
                    DrawCards(currentPage);
                }
                if (GUI.Button(rightArrowRect, ">", "button_box_arial") && !blockedInput)
                {
                    currentPage++;
                    DrawCards(currentPage);
                }
            }
            else
            {
                if (currentPage == maxPage && maxPage != 0)
                {
                    if (GUI.Button(leftArrowRect, "<", "button_box_arial") && !blockedInput)
                    {
                        currentPage--;
                        DrawCards(currentPage);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles the ADD or REMOVE button for a zoomed card, then, when nothing is zoomed, dragged or
    /// moving, the Hide Unusable toggle, CLEAR, SAVE, LOAD, the card count and the filter
    /// drop-down.
    /// </summary>
    void DrawDeckButtons()
    {
        if (HeaderMenu.IsShowingMessage())
        {
            return;
        }
        int guiScale = GameManager.GetGUIScale();
        //------------------------------------------
        var removeCard = new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale);
        var addCard = new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale);

        // Small screens put the button at the right edge, centred vertically, instead of at the
        // bottom centre.
        if (Screen.width == 480 || Screen.width == 960 || guiScale == 2 && Screen.height < 768)//640x320, customer note in iPad 2
        {
            removeCard = new Rect(Screen.width - 156 * guiScale, (Screen.height - 46 * guiScale) / 2, 160 * guiScale, 46 * guiScale);
            addCard = new Rect(Screen.width - 156 * guiScale, (Screen.height - 46 * guiScale) / 2, 160 * guiScale, 46 * guiScale);
        }

        // The button appears only once the zoom tween has finished and the card has left its
        // starting position.
        if (blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition/*Lan dau tien khi draged xong*/)
        {
            GameManager.GetGUISkin();
            int cardNumber = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
            // A zoomed deck card can only be removed.
            if (deckCards.Contains(clickedLastCard))
            {
                GameManager.buttons.Add(removeCard);
                if (GUI.Button(removeCard, "REMOVE"))
                {
                    clickedLastCard.transform.parent = null;
                    sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
                    if (deckCards.Contains(clickedLastCard))
                    {
                        sTween.scaleTo(clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                        selectEffect.transform.parent = null;
                        sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
                        sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                    }
                    blockedInput = false;
                    // Removing a hero empties the whole deck and restores every owned card to the
                    // library.
                    if (cardNumber <= 20 || (cardNumber >= 1000 && cardNumber <= 1020))
                    {
                        deck.Clear();
                        ResetLibrary();
                    }
                    else
                    {
                        // Sleeves were never taken out of the library, so they only leave the
                        // deck.
                        if (cardNumber >= 510000)
                        {
                            deck.Remove(cardNumber);
                        }
                        else
                        {
                            // The library is expanded back into one id per copy, the removed id is
                            // added, and it is re-sorted, so the card returns at its sorted place
                            // with the right count.
                            List<int> cards = new List<int>();
                            for (int i = 0; i < library.Count; i++)
                            {
                                for (int j = 0; j < numCards[i]; j++)
                                {
                                    cards.Add(library[i]);
                                }
                            }
                            cards.Add(cardNumber);
                            BuildLibrary(cards);
                            deck.Remove(cardNumber);
                        }
                    }

                    // The deck is redrawn first so that CheckCard's next answers, which depend on
                    // deck, are current when the page is drawn.
                    DrawDeck(true);
                    DrawCards(currentPage);
                }
            }
            else
            {
                // ADD is offered only for cards CheckCard accepts against the current deck.
                if (CheckCard(cardNumber))
                {
                    GameManager.buttons.Add(addCard);
                    if (GUI.Button(addCard, "ADD"))
                    {
                        // Adding to an empty deck, or adding a hero, starts over from a full
                        // library and an empty deck.
                        if (deckCards.Count == 0 || (cardNumber <= 20 || (cardNumber > 1000 && cardNumber <= 1020)))
                        {
                            ResetLibrary();
                        }

                        clickedLastCard.transform.parent = null;
                        sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
                        if (deckCards.Contains(clickedLastCard))
                        {
                            sTween.scaleTo(clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                            selectEffect.transform.parent = null;
                            sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
                            sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                        }
                        blockedInput = false;
                        var cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
                        // Plain and foil versions of a card (ids 1000 apart) count together toward
                        // the limit of four.
                        int numDeck = deck.FindAll(obj => obj == cardNumber).Count;
                        if (cardInfo.cardFlag == CardFlag.Foil)
                            numDeck += deck.FindAll(obj => obj == (cardNumber - 1000)).Count;
                        else
                            numDeck += deck.FindAll(obj => obj == (cardNumber + 1000)).Count;
                        // blockedInput is set again so the message keeps input locked until OnOK
                        // clears it.
                        if (numDeck >= 4)
                        {
                            HeaderMenu.ShowMessageOK("Sorry, your deck can only contain 4 of the same card.", OnOK);
                            sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
                            blockedInput = true;
                        }
                        else
                        {
                            Transform cardFrontTran = clickedLastCard.gameObject.transform.Find("Card Front");
                            // If the deck already held this id, the zoomed object is tinted.
                            if (cardFrontTran && deck.IndexOf(cardNumber) >= 0)
                            {
                                cardFrontTran.renderer.material.color = new Color(200f / 255, 200f / 255, 0f, 100f / 255);
                            }

                            // The deck holds at most one sleeve: any sleeve already in the deck is
                            // removed before the new one is added.
                            if (cardNumber >= 510000)
                            {
                                for (int i = 0; i < deck.Count; i++)
                                {
                                    if (deck[i] >= 510000)
                                    {
                                        deck.RemoveAt(i);
                                        i--;
                                    }
                                }
                            }
                            deck.Add(cardNumber);

                            // One copy leaves the library. When the last copy goes, its entry is
                            // removed from both parallel lists, the page count is recomputed, and
                            // the page is clamped to the new last page.
                            if (cardNumber < 510000)
                            {
                                if (numCards[library.IndexOf(cardNumber)] > 1)
                                {
                                    numCards[library.IndexOf(cardNumber)]--;
                                    if (cardNumber <= 20 || (cardNumber > 1000 && cardNumber <= 1020))
                                        MaxPage();
                                }
                                else
                                {
                                    int indexNumCards = library.IndexOf(cardNumber);
                                    numCards.RemoveAt(indexNumCards);
                                    library.RemoveAt(indexNumCards);
                                    MaxPage();
                                    if (currentPage > maxPage)
                                    {
                                        currentPage = maxPage;
                                    }
                                }
                            }
                            // After DrawDeck re-sorts the deck, the added id is found again and
                            // the fan is centred on it.
                            DrawDeck(true);
                            DrawCards(currentPage);
                            currentDeck = deck.IndexOf(cardNumber);//set current position of deck card
                            ScrollDeck();
                        }
                    }
                }
            }
        }

        // Everything below is hidden while a card is zoomed or a message is open, during a drag,
        // or while the last clicked card is still tweening.
        if (blockedInput || isDragged || sTween.IsMoving(clickedLastCard))
        {
            return;
        }
        GameManager.GetGUISkin();
        int backButtonsXPos = (Screen.width - 180 * guiScale) / 2;
        int backButtonsYPos = 230;
        // Scales the 230-pixel row from a 620-pixel-high layout. Example: height 310 gives 230 ·
        // 0.5 = 115.
        float ratio = Screen.height / 620f;
        backButtonsYPos = (int)(backButtonsYPos * ratio);
        // These controls only appear once the deck holds at least one card.
        if (deck.Count > 0)
        {
            bool preHideUnusable = hideUnusable;
            hideUnusable = GUI.Toggle(new Rect(30 * guiScale, backButtonsYPos, 120 * guiScale, 25 * guiScale), hideUnusable, "Hide Unusable");
            // Toggling changes which cards count as usable, so the filter is reset, the deck
            // redrawn and paging restarted from page 0.
            if (preHideUnusable != hideUnusable)
            {
                resetStateFilterCombox();
                DrawDeck(true);
                currentPage = 0;
                MaxPage();
                DrawCards(currentPage);
            }

            if (GUI.Button(new Rect(backButtonsXPos, backButtonsYPos, 55 * guiScale, 25 * guiScale), "CLEAR", "button_box") && !blockedInput)
            {
                ResetLibrary();
                DrawDeck(true);
                DrawCards(currentPage);
            }
            if (GUI.Button(new Rect(backButtonsXPos + 60 * guiScale, backButtonsYPos, 55 * guiScale, 25 * guiScale), "SAVE", "button_box") && !blockedInput)
            {
                // The minimum of 30 is checked with sleeves excluded. A short deck shows a message
                // instead of saving.
                if (GetDeckCount() < 30)
                {
                    blockedInput = true;
                    HeaderMenu.ShowMessageOK("Your deck must contain a minimum of 30 cards.", OnOK);
                }
                else
                {
                    blockedInput = true;
                    GameManager.SetPlayerDeck(deck, GameManager.deckID, OnOK);
                }
            }
            // Only offered online. LoadDeck is requested, and _Loadding opens the load screen once
            // no message is showing.
            if (!GameManager.isOffline && GUI.Button(new Rect(backButtonsXPos + 120 * guiScale, backButtonsYPos, 55 * guiScale, 25 * guiScale), "LOAD", "button_box") && !blockedInput)
            {
                blockedInput = true;
                GameManager.LoadDeck();
                StartCoroutine(_Loadding());
            }

            int old = GetDeckCount();
            string deckCount = old + " card";
            if (deck.Count > 1)
                deckCount += "s";
            GUI.Label(new Rect(Screen.width - 80 * guiScale - 20, backButtonsYPos + 3 * guiScale, 80 * guiScale, 23 * guiScale), deckCount);
            ShowSearchCards(guiScale, backButtonsYPos);
        }
    }

    /// <summary>
    /// Returns the filter to all card types and closes every drop-down.
    /// </summary>
    void resetStateFilterCombox()
    {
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

    /// <summary>
    /// Draws the type filter as a drop-down in one of three layouts: 480x320 screens, guiScale 1,
    /// and larger scales drawn at a fixed 1.6. It shows only while hideUnusable is on, because
    /// DrawCards ignores usability otherwise.
    /// </summary>
    void ShowSearchCards(float guiScale, float posZ)
    {
        if (!hideUnusable)
        {
            return;
        }
        if (Screen.width == 480 && Screen.height == 320)
        {//iphone3G m3g
            float wBox = 65;
            float hBox = 22.6f;
            float mHeight = 20f;
            float _scaleGui = 1;
            posZ += mHeight;
            guiScale = _scaleGui;
            // The first button sits 25 pixels below the row passed in, and each list entry is 20
            // pixels lower than the one before.
            posZ = posZ + mHeight - 15f;

            float x = 10 * guiScale;
            // The main button shows the current choice and opens or closes the list. Choosing an
            // entry sets the filter, relabels the button, redraws and closes the list.
            if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), strTypeSearch, "button_box"))
            {
                showComboxTypeSearch = !showComboxTypeSearch;
                showComboxTypeAllies = false;
                showComboxTypeAbility = false;
            }
            x = x + 10f;
            if (showComboxTypeSearch)
            {
                posZ = posZ + mHeight;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "all", "button_box"))
                {
                    type = TypeSearch.all;
                    strTypeSearch = "all";
                    ReDrawCards();
                    showComboxTypeSearch = false;
                    showBtTypeAllies = false;
                    showBtTypeAbility = false;
                }
                posZ = posZ + mHeight;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "allies", "button_box"))
                {
                    type = TypeSearch.allies;
                    typeAlly = TypeAllies.allAllies;
                    strTypeSearch = "allies";
                    ReDrawCards();
                    showComboxTypeSearch = false;
                    showBtTypeAllies = true;
                    showBtTypeAbility = false;
                    strTypeAllies = "all";
                }
                posZ = posZ + mHeight;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "abilities", "button_box"))
                {
                    type = TypeSearch.abilities;
                    typeAbility = TypeAbilities.allAbilities;
                    strTypeSearch = "abilities";
                    ReDrawCards();
                    showComboxTypeSearch = false;
                    showBtTypeAllies = false;
                    showBtTypeAbility = true;
                    strTypeAblity = "all";
                }
                posZ = posZ + mHeight;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "armor", "button_box"))
                {
                    type = TypeSearch.armors;
                    strTypeSearch = "armor";
                    ReDrawCards();
                    showComboxTypeSearch = false;
                    showBtTypeAllies = false;
                    showBtTypeAbility = false;
                }
                posZ = posZ + mHeight;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "weapons", "button_box"))
                {
                    type = TypeSearch.weapons;
                    strTypeSearch = "weapons";
                    ReDrawCards();
                    showComboxTypeSearch = false;
                    showBtTypeAllies = false;
                    showBtTypeAbility = false;
                }
                posZ = posZ + mHeight;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "sleeves", "button_box"))
                {
                    type = TypeSearch.sleeves;
                    strTypeSearch = "sleeves";
                    ReDrawCards();
                    showComboxTypeSearch = false;
                    showBtTypeAllies = false;
                    showBtTypeAbility = false;
                }
            }
        }
        else
        {
            // Same list, drawn at fixed pixel sizes with entries 20 pixels apart and indented 20
            // pixels.
            if (guiScale == 1)
            {//ipad1,2
                float x = 30f;
                float y = posZ;
                float ws = 60;
                float hs = 25;
                y = y + 20f;
                if (GUI.Button(new Rect(x, y, ws, hs), strTypeSearch, "button_box"))
                {
                    showComboxTypeSearch = !showComboxTypeSearch;
                    showComboxTypeAllies = false;
                    showComboxTypeAbility = false;
                }
                if (showComboxTypeSearch)
                {
                    x = x + 20f;
                    y = y + 20f;
                    if (GUI.Button(new Rect(x, y, ws, hs), "all", "button_box"))
                    {
                        type = TypeSearch.all;
                        strTypeSearch = "all";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                    y = y + 20f;
                    if (GUI.Button(new Rect(x, y, ws, hs), "allies", "button_box"))
                    {
                        type = TypeSearch.allies;
                        typeAlly = TypeAllies.allAllies;
                        strTypeSearch = "allies";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = true;
                        showBtTypeAbility = false;
                        strTypeAllies = "all allies";
                    }
                    y = y + 20f;
                    if (GUI.Button(new Rect(x, y, ws, hs), "abilities", "button_box"))
                    {
                        type = TypeSearch.abilities;
                        typeAbility = TypeAbilities.allAbilities;
                        strTypeSearch = "abilities";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = true;
                        strTypeAblity = "all abilities";
                    }
                    y = y + 20f;
                    if (GUI.Button(new Rect(x, y, ws, hs), "armor", "button_box"))
                    {
                        type = TypeSearch.armors;
                        strTypeSearch = "armor";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                    y = y + 20f;
                    if (GUI.Button(new Rect(x, y, ws, hs), "weapons", "button_box"))
                    {
                        type = TypeSearch.weapons;
                        strTypeSearch = "weapons";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                    y = y + 20f;
                    if (GUI.Button(new Rect(x, y, ws, hs), "sleeves", "button_box"))
                    {
                        type = TypeSearch.sleeves;
                        strTypeSearch = "sleeves";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                }
            }
            else
            {// >=2
                float _scaleGui = 1.6f;
                float wBox = 80;
                float hBox = 25;
                float mHeight = 25;
                float _padingY = 30;
                posZ += mHeight;
                guiScale = _scaleGui;
                // The first button sits 25 + 25 · 1.6 = 65 pixels below the row passed in.
                posZ = posZ + mHeight * guiScale;

                float x = _padingY * guiScale;
                if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), strTypeSearch, "button_box"))
                {
                    showComboxTypeSearch = !showComboxTypeSearch;
                    showComboxTypeAllies = false;
                    showComboxTypeAbility = false;
                }
                x = x + _padingY * guiScale;
                if (showComboxTypeSearch)
                {
                    posZ = posZ + mHeight * guiScale;
                    if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "all", "button_box"))
                    {
                        type = TypeSearch.all;
                        strTypeSearch = "all";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                    posZ = posZ + mHeight * guiScale;
                    if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "allies", "button_box"))
                    {
                        type = TypeSearch.allies;
                        typeAlly = TypeAllies.allAllies;
                        strTypeSearch = "allies";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = true;
                        showBtTypeAbility = false;
                        strTypeAllies = "all";
                    }
                    posZ = posZ + mHeight * guiScale;
                    if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "abilities", "button_box"))
                    {
                        type = TypeSearch.abilities;
                        typeAbility = TypeAbilities.allAbilities;
                        strTypeSearch = "abilities";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = true;
                        strTypeAblity = "all";
                    }
                    posZ = posZ + mHeight * guiScale;
                    if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "armor", "button_box"))
                    {
                        type = TypeSearch.armors;
                        strTypeSearch = "armor";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                    posZ = posZ + mHeight * guiScale;
                    if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "weapons", "button_box"))
                    {
                        type = TypeSearch.weapons;
                        strTypeSearch = "weapons";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                    posZ = posZ + mHeight * guiScale;
                    if (GUI.Button(new Rect(x, posZ, wBox * guiScale, hBox * guiScale), "sleeves", "button_box"))
                    {
                        type = TypeSearch.sleeves;
                        strTypeSearch = "sleeves";
                        ReDrawCards();
                        showComboxTypeSearch = false;
                        showBtTypeAllies = false;
                        showBtTypeAbility = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Used after a filter change. The deck is redrawn, then paging restarts at 0, and MaxPage runs
    /// before DrawCards because the page count depends on the filter.
    /// </summary>
    void ReDrawCards()
    {
        DrawDeck(true);
        currentPage = 0;
        MaxPage();
        DrawCards(currentPage);
    }

    /// <summary>
    /// Polls until GameManager has saved decks, then, if CanSaveAs allows it, fills in the current
    /// deck name and opens the name dialog.
    /// </summary>
    IEnumerator _Saving()
    {
        while (GameManager.savedDecks.Count <= 0)
        {
            yield return new WaitForSeconds(0.01f);
        }
        if (CanSaveAs(deck))
        {
            newDeckName = GameManager.deckName;
            showDeckName = true;
        }
    }

    /// <summary>
    /// Opens the hero grid only after any message box has closed, polling every 0.01 seconds.
    /// </summary>
    IEnumerator _Loadding()
    {
        while (HeaderMenu.IsShowingMessage())
        {
            yield return new WaitForSeconds(0.01f);
        }
        isShowingLoad = true;
    }

    /// <summary>
    /// Counts saved decks that share a hero with an earlier saved deck. The first deck for each
    /// hero is not counted; each later one is, and its index and name are recorded along with the
    /// hero's icon.
    /// </summary>
    public int ExtraDeckCount()
    {
        int count = 0;
        List<int> result = new List<int>();
        List<int> tmpEraseRepeated = new List<int>();
        for (int i = 0; i < GameManager.savedDecks.Count; i++)
        {
            string[] toBeSaved = GameManager.savedDecks[i].Split(',');
            int heroNumber = 0;
            if (int.TryParse(toBeSaved[0], out heroNumber))
            {
                heroNumber = int.Parse(toBeSaved[0]);
            }
            // A foil hero id (id+1000) counts as the same hero as its plain id.
            if (heroNumber > 1000 && heroNumber <= 1020)
                heroNumber -= 1000;
            result.Add(heroNumber);
        }
        listExtraDeckName.Clear();
        // Example: heroes [3, 5, 3, 3]. At i = 0, hero 3 matches j = 2 and j = 3, so the count is
        // 2. Hero 5 matches nothing, and i = 2 is skipped as already seen. The last index needs no
        // outer pass because nothing follows it.
        for (int i = 0; i < result.Count - 1; i++)
        {
            if (!tmpEraseRepeated.Contains(result[i]))
            {
                tmpEraseRepeated.Add(result[i]);
                for (int j = i + 1; j < result.Count; j++)
                {
                    if (result[i] == result[j])
                    {
                        count++;//1
                        listExtraDeckName.Add(new KeyValuePair<int, string>(j, GameManager.savedDecksName[j].ToString()));
                        // Each counted deck fills the next icon slot, in counting order.
                        extraDeckIcons[count - 1] = heroIcons[result[i]];
                    }
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Refuses decks under 30 entries, then refuses when ExtraDeckCount already reports four or
    /// more extra decks. Each refusal shows a message.
    /// </summary>
    bool CanSaveAs(List<int> deckSave)
    {
        if (deckSave.Count < 30)
        {
            HeaderMenu.ShowMessageOK("Your deck must contain a minimum of 30 cards.", OnOK);
            return false;
        }

        if (ExtraDeckCount() < 4)
        {//it's max 4 extra deck
            return true;
        }
        else
        {
            HeaderMenu.ShowMessageOK("Can't save deck. Your extra deck slots are full.", OnOK);
            return false;
        }
    }

    /// <summary>
    /// Called after a saved deck is deleted: it reloads the list, reopens the load screen and
    /// unlocks input.
    /// </summary>
    public void OnDeleteOK()
    {
        GameManager.LoadDeck();
        StartCoroutine(_Loadding());
        blockedInput = false;
    }

    /// <summary>
    /// Message and save callback; it only unlocks input.
    /// </summary>
    public void OnOK()
    {
        blockedInput = false;
    }

    /// <summary>
    /// While the load screen is open, it replaces the normal buttons. The deck-name dialog is drawn
    /// on top whenever showDeckName is set.
    /// </summary>
    public void OnGUI()
    {
        int guiScale = GameManager.GetGUIScale();
        GUISkin skin = GameManager.GetGUISkin();
        if (isShowingLoad)
        {
            //thumbnail of heroone x heroTwo:
            float hText = heroIcons[1].height;
            skin = GameManager.GetGUISkin();
            // Icon size follows the first hero icon's height: halved at guiScale 1, doubled at 4,
            // unchanged otherwise.
            if (guiScale == 1)
            {
                hText = hText / 2;
            }
            else if (guiScale == 4)
            {
                hText = hText * 2;
            }
            GUIStyle ClassOn;
            ClassOn = new GUIStyle();
            ClassOn.hover.background = classOn;
            ClassOn.onHover.background = classOn;
            Rect labelRect = new Rect(0, 0, Screen.width, Screen.height);
            GUI.Box(labelRect, "");
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Space(MAX_CARD_PER_PAGE * guiScale);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // Twenty hero slots, five per row. A slot is active when some saved deck starts with
            // that hero id or its foil id (id + 1000).
            for (int i = 1; i <= 20; i++)
            {
                bool exist = false;
                int savedIndex = 0;
                for (int j = 0; j < GameManager.savedDecks.Count; j++)
                {
                    // The trailing comma keeps hero 1 from matching decks that start with 10 to
                    // 19.
                    if (GameManager.savedDecks[j].StartsWith("" + i + ",") || GameManager.savedDecks[j].StartsWith("" + (i + 1000) + ","))
                    {
                        exist = true;
                        savedIndex = j;
                        break;
                    }
                }
                if (exist)
                {
                    GUILayout.Label(heroIcons[i], GUILayout.Width(hText), GUILayout.Height(hText));
                    // The negative space pulls an invisible button back over the icon, so the icon
                    // itself is clickable and shows the hover background.
                    GUILayout.Space(-hText);
                    if (GUILayout.Button("", ClassOn, GUILayout.Width(hText), GUILayout.Height(hText)))
                    {
                        // Loading rebuilds the deck from a full library, moving each listed id out
                        // of the library just as ADD does.
                        ResetLibrary();
                        deck.Clear();
                        string[] toBeSaved = GameManager.savedDecks[savedIndex].Split(',');
                        bool flagUpDatedOk = false;
                        for (int j = 0; j < toBeSaved.Length; j++)
                        {
                            int n = int.Parse(toBeSaved[j]);
                            // Ids no longer in the library are skipped and flagged. This includes
                            // every id whose copies were all used earlier in the same list.
                            if (!library.Contains(n))
                            {
                                flagUpDatedOk = true;
                                continue;
                            }
                            else
                                this.deck.Add(n);
                            if (numCards[library.IndexOf(n)] > 1)
                            {
                                numCards[library.IndexOf(n)]--;
                            }
                            else
                            {
                                int idxNum = library.IndexOf(n);
                                numCards.RemoveAt(idxNum);
                                library.RemoveAt(idxNum);
                                MaxPage();
                                if (currentPage > maxPage)
                                {
                                    currentPage = maxPage;
                                }
                            }
                        }
                        DrawDeck(true);
                        DrawCards(currentPage);
                        isShowingLoad = false;
                        // If any card was skipped, the loaded deck is only shown, with a notice. A
                        // complete deck is saved as the active deck right away.
                        if (flagUpDatedOk)
                        {
                            string contentNotice = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
                            HeaderMenu.ShowMessageOK(contentNotice, OnOK);
                        }
                        else
                        {
                            GameManager.SetPlayerDeck(this.deck, GameManager.deckID, OnOK);
                        }
                    }
                }
                else
                {
                    GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
                    GUILayout.Label(heroIcons[i], GUILayout.Width(hText), GUILayout.Height(hText));
                    GUI.color = Color.white;
                }

                GUILayout.Space(5 * guiScale);
                // After every fifth icon the row is closed and a new one opened.
                if (i % 5 == 0)
                {//int columns: indext% 5
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                    GUILayout.Space(5 * guiScale);
                    GUILayout.BeginHorizontal();
                    GUILayout.FlexibleSpace();
                    labelRect.x = (Screen.width - 378 * guiScale) / 2;
                    labelRect.y += 58 * guiScale;
                }
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // Closes the load screen and unlocks input without changing the deck.
            if (GUILayout.Button("CANCEL"))
            {
                isShowingLoad = false;
                blockedInput = false;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        else
        {
            // The page arrows are drawn before the deck buttons, so their early return on
            // blockedInput does not hide the ADD and REMOVE buttons.
            DrawButtons();
            DrawDeckButtons();
        }

        // DECK NAME
        if (showDeckName)
        {
            skin = GameManager.GetGUISkin();
            // Name dialog centred on screen.
            var box = new Rect(Screen.width * 0.5f - 150 * guiScale, Screen.height * 0.5f - 100, 300 * guiScale, 180 * guiScale);
            GUI.Box(box, "");
            GUI.BeginGroup(box);
            GUI.Label(new Rect(50 * guiScale, 20 * guiScale, 200 * guiScale, 35 * guiScale), "Type deck's name:");
            // Filtering both the shown and the returned text keeps any character outside the
            // allowed set from being stored.
            newDeckName = GetValidString(GUI.TextField(new Rect(50 * guiScale, 65 * guiScale, 200 * guiScale, 35 * guiScale), GetValidString(newDeckName)));
            if (GUI.Button(new Rect(60 * guiScale, 110 * guiScale, 80 * guiScale, 35 * guiScale), "SAVE", "button_box"))
            {
                // Sends the deck and its name as an extra deck; OnOK unlocks input when that call
                // finishes.
                GameManager.InsertExtraDeck(deck, newDeckName, OnOK);
                showDeckName = false;
                GameManager.deckName = newDeckName;
            }
            if (GUI.Button(new Rect(240 * guiScale - 80 * guiScale, 110 * guiScale, 80 * guiScale, 35 * guiScale), "CANCEL", "button_box"))
            {
                showDeckName = false;
                newDeckName = string.Empty;
                blockedInput = false;
            }
            GUI.EndGroup();
        }
    }

    /// <summary>
    /// Keeps only ASCII letters, digits, space (32) and underscore (95), in their original order.
    /// Example: "My Deck!#1" becomes "My Deck1"; empty input returns empty.
    /// </summary>
    public string GetValidString(string stringInput)
    {
        string mResult = string.Empty;//""
        List<string> lstStr = new List<string>();
        lstStr.Add(((char)32).ToString());
        lstStr.Add(((char)95).ToString());
        for (int i = 48; i <= 57; i++)//for 0->9
        {
            lstStr.Add(((char)i).ToString());
        }
        for (int i = 65; i <= 90; i++)//for A->Z
        {
            lstStr.Add(((char)i).ToString());
        }
        for (int i = 97; i <= 122; i++)//for a->z
        {
            lstStr.Add(((char)i).ToString());
        }

        for (int i = 0; i < stringInput.Length; i++)
        {
            if (lstStr.Contains(stringInput[i].ToString()))
            {
                mResult += stringInput[i];
            }
        }
        return mResult;
    }

    /// <summary>
    /// On desktop only, and not during a drag, hovering a deck card makes it the selected card and
    /// re-fans the deck.
    /// </summary>
    public void OnMouseEnter(GameObject card)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || GameManager.isCardDraging)
        {
            return;
        }

        if (!blockedInput && !isDragged && deckCards.IndexOf(card) >= 0)//draged card out of deck
        {
            currentDeck = deckCards.IndexOf(card);
            ScrollDeck();
        }
    }

    public void OnMouseOver(GameObject card)
    {
    }

    /// <summary>
    /// Records where the press started and begins the press timer that Update uses to detect a
    /// drag. A card that is still tweening, or any press while input is locked, is not recorded.
    /// </summary>
    public void OnMouseDown(GameObject card)
    {
        GameManager.isCardDraging = false;
        if (!blockedInput && !sTween.IsMoving(card))
        {
            Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
            Plane plane = new Plane(Vector3.up, transform.position);
            float dist;
            // Finds where the pointer ray meets the horizontal plane through this object's
            // position, so clickOffset is the card's offset from that point.
            plane.Raycast(ray, out dist);
            Vector3 point = ray.GetPoint(dist);
            clickOffset = card.transform.position - point;
            firstPosition = card.transform.position;
            onPress = true;
            onPressTime = 0;
            dragCardTran = card.transform;
        }
        isDragged = false;
    }

    /// <summary>
    /// Sorts the release into one of three actions. A click zooms the card or selects a deck card.
    /// A second click on the zoomed card returns it. A drag adds the card to the deck, removes it
    /// from the deck, or sends it back.
    /// </summary>
    public void OnMouseUp(GameObject card)
    {
        onPress = false;
        GameManager.isCardDraging = false;

        if (!blockedInput)
        {
            lastPosition = card.transform.position;
            if (deckCards.Contains(card))
            {
                selectEffect.transform.position = lastPosition;
            }
            // A release counts as a click when x or z is unchanged. So a card moved only along x
            // still counts as clicked, because its z stayed the same.
            if (lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z)//simple click=>if different then drug to new position
            {
                isDragged = false;
            }
            else
            {
                isDragged = true;
            }
        }
        int cardNumber = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
        if (!blockedInput && !isDragged)
        {
            if (!sTween.IsMoving(card))//click
            {
                int index = deckCards.IndexOf(card);
                // Clicking a deck card that is not selected only selects it; a second click zooms
                // it.
                if (index >= 0 && currentDeck != index)
                {
                    currentDeck = index;
                    ScrollDeck();
                    return;
                }

                // The card is parented to the camera and tweened to the show position. Its start
                // is saved so REMOVE, ADD or a second click can send it back.
                firstPosition = card.transform.position;
                card.transform.parent = Camera.mainCamera.transform;
                sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos(null));
                if (deckCards.Contains(card))
                {
                    sTween.scaleTo(card, 0.5f, 0, 1.0f, 1.0f, 1.0f);
                    selectEffect.transform.parent = Camera.mainCamera.transform;
                    sTween.moveTo(selectEffect, 0.5f, 0, CameraControl.GetShowCardPos(null));
                    sTween.scaleTo(selectEffect, 0.5f, 0, 1.0f, 1.0f, 1.0f);
                }
                blockedInput = true;
                clickedLastCard = card;
                card.GetComponent<UIDragObject>().enabled = false;
            }
        }
        else if (blockedInput && clickedLastCard == card)
        {//click
            // The card and marker tween back, are detached from the camera and return to the 1.2
            // deck scale, and input unlocks.
            if (!sTween.IsMoving(card))
            {
                card.transform.parent = null;
                sTween.moveTo(card, 0.5f, 0, firstPosition);
                if (deckCards.Contains(card))
                {
                    sTween.scaleTo(card, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                    selectEffect.transform.parent = null;
                    sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
                    sTween.scaleTo(selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                }
                blockedInput = false;
                card.GetComponent<UIDragObject>().enabled = true;
            }
        }
        else if (!blockedInput && isDragged)
        {
            // A drop counts as adding to the deck only inside the deck band (z between -90 and
            // -20), and only for cards passing CheckCard; a deck card dropped there stays.
            if (lastPosition.z > -90 && lastPosition.z < -20 && (deckCards.Contains(card) || CheckCard(cardNumber)))
            {//Select Card and add deck
                // As with ADD: dropping a hero, or dropping onto an empty deck, first resets to a
                // full library and an empty deck.
                if (!deckCards.Contains(card) && (deckCards.Count == 0 || (cardNumber <= 20 || (cardNumber >= 1000 && cardNumber <= 1020))))
                {//Reset library
                    ResetLibrary();
                }

                // Dragging a non-sleeve deck card within the deck band only snaps it back. A
                // sleeve goes through the add path, which replaces the deck's sleeve with itself.
                if (cardNumber < 510000 && deckCards.Contains(card)) //Card drap inner Deck and not belong sleeves type: do not handle card
                {
                    sTween.moveTo(card, 0.5f, 0, firstPosition);
                    sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
                }
                else
                {  //card not in deck yet or kind of sleeves(510001)
                    // Same rules as the ADD button: four copies at most with plain and foil
                    // counted together, one sleeve, one library copy removed, and the deck
                    // re-fanned on the added id.
                    int numDeck = deck.FindAll(obj => obj == cardNumber).Count;//count  if exists in deck

                    CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
                    if (cardInfo.cardFlag == CardFlag.Foil)
                        numDeck += deck.FindAll(obj => obj == (cardNumber - 1000)).Count;
                    else
                        numDeck += deck.FindAll(obj => obj == (cardNumber + 1000)).Count;
                    if (numDeck >= 4)
                    {
                        HeaderMenu.ShowMessageOK("Sorry, your deck can only contain 4 of the same card.", OnOK);
                        sTween.moveTo(card, 0.5f, 0, firstPosition);
                        blockedInput = true;
                    }
                    else
                    {//pass
                        Transform cardFrontTran = card.gameObject.transform.Find("Card Front");
                        if (cardFrontTran && deck.IndexOf(cardNumber) >= 0)
                        {
                            cardFrontTran.renderer.material.color = new Color(200f / 255, 200f / 255, 0f, 100f / 255);//Mau vang
                        }

                        // All existing sleeves are removed so the new one is the deck's only
                        // sleeve.
                        if (cardNumber >= 510000)
                        {
                            for (int i = 0; i < deck.Count; i++)
                            {
                                if (deck[i] >= 510000)
                                {
                                    deck.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                        deck.Add(cardNumber);

                        if (cardNumber < 510000)
                        {
                            if (numCards[library.IndexOf(cardNumber)] > 1)
                            {
                                numCards[library.IndexOf(cardNumber)]--;
                                if (cardNumber <= 20 || (cardNumber >= 1000 && cardNumber <= 1020))
                                    MaxPage();
                            }
                            else
                            {
                                int indexNumCards = library.IndexOf(cardNumber);
                                numCards.RemoveAt(indexNumCards);
                                library.RemoveAt(indexNumCards);
                                MaxPage();
                                if (currentPage > maxPage)
                                {
                                    currentPage = maxPage;
                                }
                            }
                        }
                        // The deck must be redrawn and re-sorted before looking up the new card's
                        // index for the selection.
                        DrawDeck(true);
                        DrawCards(currentPage);
                        currentDeck = deck.IndexOf(cardNumber);//set current position of deck card
                        ScrollDeck();
                    }
                }
            }
            else if (deckCards.Contains(card))
            {//Un-select card and remove card from Deck
                // A deck card dragged out of the deck band leaves the deck, using the same three
                // cases as the REMOVE button.
                if (cardNumber <= 20 || (cardNumber >= 1000 && cardNumber <= 1020))
                {//deckbuilder - reset tem
                    deck.Clear();
                    ResetLibrary();
                }
                else if (cardNumber >= 510000)
                {//sleeves type
                    deck.Remove(cardNumber);
                }
                else
                {//normal cards
                    List<int> cards = new List<int>();
                    for (int i = 0; i < library.Count; i++)
                    {
                        for (int j = 0; j < numCards[i]; j++)
                        {
                            cards.Add(library[i]);
                        }
                    }
                    cards.Add(cardNumber);
                    BuildLibrary(cards);
                    deck.Remove(cardNumber);
                }

                DrawDeck(true);
                DrawCards(currentPage);
            }
            else
            {
                // A library card dropped outside the band, or one CheckCard rejects, tweens back
                // to where it started.
                sTween.moveTo(card, 0.5f, 0, firstPosition);
                if (deckCards.Contains(card))
                {
                    sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
                }
            }
        }
        // Reset on every release, so the next press starts as a click.
        isDragged = false;
    }

    /// <summary>
    /// Advances a page when the swipe's y is above half the screen height. It does nothing while
    /// the load screen or a zoomed card is showing.
    /// </summary>
    public void OnSwipeLeft(float y)
    {
        Debug.Log("OnSwipeLeft, y=" + y);

        if (isShowingLoad)
        {
            return;
        }
        if (blockedInput && clickedLastCard != null)
        {
            return;
        }
        if (y > Screen.height / 2)
        {
            if (currentPage < maxPage)
            {
                currentPage++;
                DrawCards(currentPage);
            }
        }
    }

    /// <summary>
    /// Goes back a page under the same conditions as OnSwipeLeft.
    /// </summary>
    public void OnSwipeRight(float y)
    {
        Debug.Log("OnSwipeRight, y=" + y);

        if (isShowingLoad)
        {
            return;
        }
        if (blockedInput && clickedLastCard != null)
        {
            return;
        }
        if (y > Screen.height / 2)
        {
            if (currentPage > 0)
            {
                currentPage--;
                DrawCards(currentPage);
            }
        }
    }

    /// <summary>
    /// Decides whether a library id may join the current deck. Usability depends on the deck's
    /// contents, the four-copy limit, the type filter and a compatibility check against the deck's
    /// first id.
    /// </summary>
    private bool CheckCard(int cardNumberAndSet)
    {
        int quantityCard = cardNumberAndSet;
        CardSet sets = CardSet.Crystals;
        // Decoding order: 510000 and above is sleeves, otherwise 10000 and above is the expansion
        // set; then a remaining 1000 or more marks foil. Example: 11005 is expansion, foil, number
        // 5.
        if (cardNumberAndSet >= 510000)
        {
            sets = CardSet.Sleeves;
            quantityCard = quantityCard - 510000;
        }
        else
        {
            if (quantityCard >= 10000)
            {
                sets = CardSet.Expansion;
                quantityCard = quantityCard - 10000;
            }
        }
        bool isFoil = false;
        if (quantityCard >= 1000)
        {
            quantityCard -= 1000;
            isFoil = true;
        }
        // An empty deck accepts only the first 20 numbers of the base set, foil or not, as a
        // starting card.
        if (deck.Count == 0)
        {
            if (quantityCard <= 20 && sets == CardSet.Crystals)
            {
                return true;//tat ca hero vao
            }
            else
                return false;
        }
        // In a non-empty deck, these starting ids count as unusable while hiding is on, so they
        // drop out of the pages.
        if (quantityCard <= 20 && sets == CardSet.Crystals)
        {
            if (hideUnusable)
                return false;
            return true;
        }
        // Plain and foil copies (ids 1000 apart) count together; four already in the deck make the
        // card unusable.
        int numDeck = deck.FindAll(obj => obj == cardNumberAndSet).Count;
        if (isFoil)
            numDeck += deck.FindAll(obj => obj == (cardNumberAndSet - 1000)).Count;
        else
            numDeck += deck.FindAll(obj => obj == (cardNumberAndSet + 1000)).Count;
        if (numDeck >= 4)//Co 4 the giong nhau
            return false;

        // The type drop-down's selections are applied here, with the decoded number and set.
        if (!ShadowEraCard.filterCards(quantityCard, sets, type, typeAbility, typeAlly))
        {
            return false;
        }
        // deck[0] is the lowest-keyed id after DrawDeck sorts the deck, and the final answer comes
        // from comparing against it.
        return ShadowEraCard.CheckCard(deck[0], cardNumberAndSet);
    }

    /// <summary>
    /// Turns a press into a drag once the pressed card has moved from its starting position after
    /// 0.01 seconds. It sets the global drag flag that makes OnMouseEnter ignore hovers.
    /// </summary>
    void Update()
    {
        if (onPress)
        {
            onPressTime += Time.deltaTime;
            if (onPressTime > 0.01f && dragCardTran.position != firstPosition)
            {
                onPress = false;
                GameManager.isCardDraging = true;
                GameManager.cardDragingObj = dragCardTran.gameObject;
            }
        }
    }

    //count the cards in the deck, sleeves excluded
    private int GetDeckCount()
    {
        // Feeds the SAVE check and the count label, so a deck of 30 cards plus a sleeve meets the
        // minimum.
        int result = 0;
        for (int i = 0; i < deck.Count; i++)
        {
            if (deck[i] < 510000)
            {
                result++;
            }
        }
        return result;
    }
    #endregion
}
