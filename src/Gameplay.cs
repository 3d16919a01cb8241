/*
 * Runs a two-sided card battle scene in Unity. It turns lists of card numbers into card objects,
 * steps the shared GameModel and one controller per side every frame, and lays out each card zone
 * with sTween animations. It also draws the IMGUI overlay: hero portraits, health bars, phase and
 * mana labels, the multiplayer turn timer, a connection warning, chat and an editor-only card test
 * menu. One instance is found by object name and set up once by Init. Start then either builds the
 * cards at once for an AI game (GameManager.mid is zero) or leaves the model waiting until
 * StartMPGame loads both multiplayer decks. Input is gated by the shared blockedInput flag, the
 * blockedInputCountdown timer and waitForInput, which DoEffect, BlockInput, ShowHelp and the
 * clicks change; zone reads switch sides with GameModel.SetCurSide and restore them afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gameplay : MonoBehaviour
{
    #region Public Fields
    /// <summary>
    /// Model created fresh by Init and also published as GameModel.model; most code here reaches it
    /// through GameModel's static members rather than through this field.
    /// </summary>
    public GameModel    gameModel;
    /// <summary>
    /// Cached by the Instance getter; stays null until a scene object named Gameplay has been
    /// found.
    /// </summary>
    private static Gameplay _instance;

    //tooltips
    public Texture2D tooltipCastcost;
    public Texture2D tooltipAttack;
    public Texture2D tooltipHealth;
    public Texture2D tooltipShadowEnergy;
    public Texture2D tooltipClassRestriction;
    public Texture2D tooltipHeroClass;

    /// <summary>
    /// Holds the Environment component that Start tells which of four environments (index 0 to 3)
    /// to use.
    /// </summary>
    public GameObject environment;
    public GameObject soundWait;

    /// <summary>
    /// Replaced in Start by the GraveyardActivate child of the object named Player Mat 2; keeps its
    /// inspector value if that mat is not in the scene.
    /// </summary>
    public GameObject playerGraveyard;

    /// <summary>
    /// Card currently enlarged in front of the camera by ShowCard, or null. CardClick compares the
    /// next click with it to toggle the view, the swipe handlers step through the hand from it, and
    /// Update watches its tweens to end a multiplayer wait.
    /// </summary>
    public ShadowEraCard clickedCard;
    /// <summary>
    /// Card most recently closed by HideCard; CardClick ignores clicks while this card is still
    /// tweening back to its zone.
    /// </summary>
    private ShadowEraCard clickedLastCard;
    /// <summary>
    /// Attached card that CardClick has pulled out of its parent's stack for a closer look;
    /// ShowCard and HideCard both reset it to null.
    /// </summary>
    public ShadowEraCard clickedCardAttachment;

    /// <summary>
    /// Card numbers for each side: index 0 is the local player and index 1 the opponent. Init fills
    /// them from the regular decks, _StartMPGame replaces them with the multiplayer decks, and
    /// CreateObjects turns them into scene objects.
    /// </summary>
    public List<int>[] cards = new List<int>[2];

    /// <summary>
    /// While true, Update stops driving the controllers, CardClick and the swipe handlers ignore
    /// input, and OnGUI stops after the chat section. ShowHelp and both BlockInput overloads set
    /// it; OnHelpOK, BlockInput(false) and the end of blockedInputCountdown clear it.
    /// </summary>
    public bool blockedInput = false;
    /// <summary>
    /// Seconds left on a timed block set by BlockInput(float). Update subtracts each frame's delta
    /// and, once the value reaches zero or below, clears blockedInput and re-enters the action
    /// state. While it is above zero, UpdateHand does nothing unless forced.
    /// </summary>
    public float blockedInputCountdown;

    /// <summary>
    /// While true, the controllers are not updated and UpdateHand returns early. CardClick clears
    /// it and swallows that click. In multiplayer, Update also clears it once the shown card stops
    /// moving, on the opponent's turn or while observing.
    /// </summary>
    public bool waitForInput;

    /// <summary>
    /// Set to true by Start when a game begins in the multiplayer waiting state; Init does not
    /// reset it.
    /// </summary>
    public bool firstPing = false;

    /// <summary>
    /// Loaded from Resources in OnGUI the first time a hero exists, together with both portraits;
    /// noWirelessImg is loaded only on the first connection warning.
    /// </summary>
    private Texture2D healthBar;
    private Texture2D healthBarRed;
    private Texture2D noWirelessImg;
    /// <summary>
    /// Portrait for each side: index 0 is drawn at the left screen edge and index 1 at the right. A
    /// null first entry triggers loading of both.
    /// </summary>
    private Texture2D[] heroIcon = new Texture2D[2];
    private Texture2D sleepingImg;

    /// <summary>
    /// True from ShowHelp until the help dialog calls back OnHelpOK.
    /// </summary>
    public bool        showingHelp = false;

    /// <summary>
    /// Editor test mode, switched on by the Enable Test Mode button in OnGUI. On the next frame
    /// Update moves the model to the action state once, guarded by testingActivated.
    /// </summary>
    public bool        isTesting = false;
    /// <summary>
    /// Current page of the test menu: -1 is the set picker, 0 the category list, and 1 to 15 the
    /// card list of one category.
    /// </summary>
    int                testingClass = -1;
    /// <summary>
    /// Card set chosen on the first test page. Category pages 9, 10, 13 and 15 list different cards
    /// per set; the one-argument SetTesting and SetTestingAI always use Crystals.
    /// </summary>
    CardSet            testingSet;
    bool               testingActivated = false;

    /// <summary>
    /// Once true, Update(float) does nothing. OnGUI sets it before loading the Defeat scene, so
    /// that scene is requested only once.
    /// </summary>
    public bool        exiting = false;

    /// <summary>
    /// Input drivers indexed by side. Init puts a PlayerController at 0 and an AIController or
    /// ReplayController at 1; _StartMPGame replaces 0 with a ReplayController for observers.
    /// </summary>
    public GameController[] controllers = new GameController[2];

    public int turnCounter = 0;

    /// <summary>
    /// Chat window state. showChat opens the window, chatFocused gives the text field keyboard
    /// focus once per opening, chatText holds the unsent message, and oldChatHistory lets OnGUI
    /// notice when new messages arrive.
    /// </summary>
    private bool       showChat;
    private bool       chatFocused;
    public Vector2     scrollPosition;
    private string     chatText = "";
    public string      oldChatHistory = "";
    #endregion 

    /// <summary>
    /// Guards Init, so the Instance getter and Awake can both call it without creating a second
    /// model or reloading the decks.
    /// </summary>
    private bool initialized = false;

    #region Unity Methods
    /// <summary>
    /// Finds the object named Gameplay on first use, runs its Init and registers it as
    /// GameModel.game, then returns the cached component on later calls. Returns null, without
    /// caching anything, while no such object exists.
    /// </summary>
    public static Gameplay Instance
    {
        get
        {
            if(_instance == null)
            {
                GameObject obj = GameObject.Find("Gameplay");
                if(obj == null)
                    return null;

                _instance = obj.GetComponent<Gameplay>();
                // Init runs before the instance is handed out, so even the first caller sees a
                // model, decks and controllers in place.
                _instance.Init();
                GameModel.game = _instance;
            }

            return _instance;
        }
    }

    /// <summary>
    /// Tooltip code read by OnGUI: 0 draws nothing and 1 to 6 select a texture. Update resets it to
    /// 0 at every frame step.
    /// </summary>
    private int        showTooltip = 0;

    /// <summary>
    /// Unity coroutine run after Awake. It restarts the battle music, picks the environment and
    /// resets the multiplayer clocks. In an AI game it then builds every card object before
    /// entering initializing; a multiplayer game instead stays in waiting until StartMPGame is
    /// called.
    /// </summary>
    public IEnumerator Start()
    {
        HeaderMenu header = HeaderMenu.Instance;
        AudioManager am = AudioManager.Instance;

        // The playlist is cleared and refilled with the three battle tracks before playback
        // starts, so earlier music does not carry over.
        am.Stop();
        am.ClearPlayList();
        am.AddSongToPlayList("Battle1");
        am.AddSongToPlayList("Battle2");
        am.AddSongToPlayList("Battle3");

        am.Play();

        // Random.Range with int arguments excludes its upper bound, so an AI game gets environment
        // 0, 1, 2 or 3. A multiplayer game derives it from the match id instead: mid 10 gives 10 %
        // 4 = 2.
        int env = UnityEngine.Random.Range(0,4); //deafult environment only for ai
        if (GameManager.mid != 0)
            env = GameManager.mid % 4;
        environment.GetComponent<Environment>().SetEnvironment(env);

        // Resets the multiplayer clocks. lastMpMove drives the turn countdown in Update and OnGUI,
        // lastMpPing drives the connection warning, drawOffers starts at zero and mpTurnTime at 60
        // seconds.
        GameManager.lastMpPing = System.DateTime.Now;
        GameManager.lastMpMove = System.DateTime.Now;
        GameManager.drawOffers = 0;
        GameManager.mpTurnTime = 60;

        GameObject playmat2Obj = GameObject.Find("Player Mat 2");
        // The graveyard trigger is looked up by child name under the second player mat; without
        // that mat the field is left as it was.
        if (playmat2Obj != null)
            playerGraveyard = playmat2Obj.transform.FindChild("GraveyardActivate").gameObject;

        yield return 0;
        // The header is hidden one frame after Start begins, after the yield above.
        header.HideHeader();

        //this is only for AI game
        if(GameManager.mid == 0)
        {
            //create cards and decks
            yield return StartCoroutine(CreateObjects());
            // CreateObjects yields across several frames; this line waits one more frame after it
            // finishes.
            yield return 0;
            Debug.Log("Done creating cards.");
			// Initializing is re-entered only after CreateObjects has finished, so the model's
			// heroes and decks are filled by then. Init already chose this state for AI games
			// before any card existed.
			GameModel.GameStateActivate(GameModel.GameStateType.initializing);

            // In an AI game the screen is registered with GameManager only after the cards exist
            // and one more second has passed; a multiplayer game registers it straight away.
            yield return new WaitForSeconds(1.0f);
        }
        else
        {
            // Multiplayer starts in waiting and builds no cards here; that happens later in
            // _StartMPGame.
            GameModel.GameStateActivate(GameModel.GameStateType.waiting);
            firstPing = true;   
        }

        // Marks this object as GameManager's active screen; this runs at the end of Start in both
        // branches.
        GameManager.screenManagerObject = this.gameObject;
           
    }

    /// <summary>
    /// Entry point for multiplayer setup once both decks are available. It runs _StartMPGame as a
    /// coroutine on this component.
    /// </summary>
    public void StartMPGame()
    {
        StartCoroutine(_StartMPGame());
    }

    /// <summary>
    /// Loads both multiplayer decks into cards, resets the model's state timer and the multiplayer
    /// clocks, then builds the card objects. Initializing is activated before creation and again
    /// after a one-second pause. Unlike Init in an AI game, the decks are not shuffled here.
    /// </summary>
    public IEnumerator _StartMPGame()
    {
        // These overwrite the decks that Init loaded with GetPlayerDeck and GetEnemyDeck, so
        // CreateObjects builds the multiplayer lists.
        cards[0] = GameManager.GetMPPlayerDeck();
        cards[1] = GameManager.GetMPEnemyDeck();

        GameModel.GameStateActivate(GameModel.GameStateType.initializing);
        GameModel.stateTime = 0.0f;
        GameManager.lastMpMove = System.DateTime.Now;
        GameManager.lastMpPing = System.DateTime.Now;
        GameManager.drawOffers = 0;
        GameManager.mpTurnTime = 60;
            
        // An observer has no local player, so side 0 is also replayed rather than driven by a
        // PlayerController.
        if(GameManager.mpIsObserving)
            this.controllers[0] = new ReplayController();

        //create cards and decks
        yield return StartCoroutine(CreateObjects());
        yield return 0;
        Debug.Log("Done creating cards.");

        yield return new WaitForSeconds(1.0f);

        // Second activation after creation and the one-second wait, so the state is entered again
        // with the decks filled.
        GameModel.GameStateActivate(GameModel.GameStateType.initializing);
    }
        
    /// <summary>
    /// Goes through Instance so that _instance and GameModel.game are set even if nothing has asked
    /// for the instance yet. If Instance already ran Init, the initialized guard makes this call
    /// return at once.
    /// </summary>
    public void Awake()
    {
        Gameplay.Instance.Init();
    }

    /// <summary>
    /// One-time setup. It resets the time scale, creates the model and its history list, loads both
    /// decks, clears input state, chooses the starting state and creates the controllers. In an AI
    /// game (mid 0) both decks are shuffled and side 1 is the AI; otherwise side 1 replays the
    /// opponent and the game starts in waiting.
    /// </summary>
    private void Init()
    {
        if(initialized)
            return;

        // Time.timeScale is global in Unity and _DoEffect changes it, so each new game starts at
        // normal speed.
        Time.timeScale = 1.0f;

        initialized = true;

        Debug.Log("Gameplay Init()");

        gameModel  = new GameModel();

        // Starts an empty list of earlier models and makes the new model current, so GameModel's
        // static calls act on it from here on.
        GameModel.oldModels = new System.Collections.Generic.List<GameModel>();
        GameModel.model            = gameModel;
        // Regular decks are loaded for every game; _StartMPGame replaces them later for
        // multiplayer.
        cards[0]                   = GameManager.GetPlayerDeck();
        cards[1]                   = GameManager.GetEnemyDeck();
        blockedInput               = false;
        clickedCard                = null;
        clickedLastCard            = null;
        exiting                    = false;

        // An AI game enters initializing at once, even though its card objects are only created
        // later by Start. Multiplayer stays in waiting until StartMPGame.
        if(GameManager.mid == 0)
            GameModel.GameStateActivate(GameModel.GameStateType.initializing);
        else
            GameModel.GameStateActivate(GameModel.GameStateType.waiting);

        waitForInput               = false;

        if(GameManager.mid == 0)
        {
            // Only AI games shuffle; multiplayer deck order is kept exactly as GameManager returns
            // it.
            GameModel.ShuffleList(cards[0]);
            GameModel.ShuffleList(cards[1]);
        }

        // Side 0 always starts as the local player here; _StartMPGame may swap it for a replay
        // controller later.
        controllers[0]                   = new PlayerController();

        if(GameManager.mid == 0)
            controllers[1]                   = new AIController();
        else
            controllers[1]                   = new ReplayController();
    }

    /// <summary>
    /// Creates scene objects for the numbers in cards in three passes. First, sleeve cards set each
    /// side's card back; second, hero numbers become heroes; third, all remaining numbers become
    /// deck cards, built alternately for the two sides. It yields one frame after the heroes and
    /// after every second deck row, spreading a large build over several frames.
    /// </summary>
    IEnumerator CreateObjects()
    {
        // First pass only reads card info. A number from the Sleeves set sets that side's card
        // back, and this pass runs before any card is created, so every new card below can copy
        // GameModel.CardBack for its side.
        for (int i = 0; i < 2; i++)
        {
            GameModel.SetCurSide(i);
            for (int j = 0; j < cards[i].Count; j++)
            {
                CardNumberInfo cni = ShadowEraCard.GetCardInfo(cards[i][j]);
                if (cni.cardSet == CardSet.Sleeves)
                {
                    GameModel.SetCardBack(cni.cardNumber);
                }
            }
        }

        // The loops leave the current side at 1, so it is put back to 0 between passes.
        GameModel.SetCurSide(0);

        for (int i = 0; i < 2; i++)
        {
            GameModel.SetCurSide(i);
            for (int j = 0; j < cards[i].Count; j++)
            {
                // Keeps only hero numbers: a card passes when its number is 20 or less, or between
                // 1000 and 1020 inclusive. For example 15 and 1005 pass, while 21 and 1021 are
                // skipped. The deck pass below uses the opposite test.
                if ((cards[i][j] > 20 && cards[i][j] < 1000) || cards[i][j] > 1020)
                    continue;

                // Heroes spawn at their side's hero spot at scale 1.7, the same scale UpdateHand
                // restores after a hero has been shown.
                Vector3 pos = Playmat.HeroLocation(i);
                GameObject obj = (GameObject)Instantiate(Resources.Load("card"), pos, Quaternion.identity);
                // ShadowEraCard is created with new and bound to the instantiated prefab through
                // SetObject; SetCard then applies the card number for side i.
                ShadowEraCard script = new ShadowEraCard();
                script.SetObject(obj);
                script.SetCard(cards[i][j], i);

                // The creating side is stored as originalOwner, kept separately from whichever
                // side owns the card later.
                script.originalOwner = i;
                script.SetCardBack(GameModel.CardBack(i));

                obj.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
                // Only side 0's cards get a UIDragObject. The condition reduces to "AI game, or a
                // multiplayer game that is not being observed", so observers get no drag component
                // at all.
                if(i == 0)
                {
                    if (GameManager.mid == 0 || (GameManager.mid != 0 && !GameManager.mpIsObserving))
                    {
                        // The component drags the card's own transform and is added disabled, so
                        // dragging stays off until something enables it.
                        obj.AddComponent<UIDragObject>();
                        obj.GetComponent<UIDragObject>().target = obj.transform;
                        obj.GetComponent<UIDragObject>().enabled = false;
                    }
                }

                GameModel.SetHero(script);
            }
        }

        GameModel.SetCurSide(0);

        yield return 0;

        // yieldCount counts deck rows; a frame is yielded after rows 2, 4, 6 and so on, so 40 rows
        // take 20 frames.
        int yieldCount = 0;
        // Rows run to the longer deck's length, and the shorter side skips indices it lacks. Decks
        // of 40 and 38 entries give 40 rows, with side 1 skipped in the last two.
        int maxCount = Mathf.Max(cards[0].Count, cards[1].Count);
        for (int j = 0; j < maxCount; j++)
        {
            for (int i = 0; i < 2; i++)
            {
                GameModel.SetCurSide(i);
                if (j >= cards[i].Count)
                    continue;
                // Info is fetched for every entry. Hero numbers and sleeves are then skipped,
                // because the first two passes already handled them.
                CardNumberInfo cni = ShadowEraCard.GetCardInfo(cards[i][j]);
                if (cards[i][j] <= 20 || (cards[i][j] >= 1000 && cards[i][j] <= 1020))
                    continue;
                if (cni.cardSet == CardSet.Sleeves)
                    continue;
                
                // DeckLocation receives the deck size before AddDeck runs, so each new card lands
                // on the next free slot of its side's pile.
                Vector3 pos = Playmat.DeckLocation(i, GameModel.DeckCount());
                GameObject obj = (GameObject)Instantiate(Resources.Load("card"), pos, Quaternion.identity);
                ShadowEraCard script = new ShadowEraCard();
                script.SetObject(obj);
                script.SetCard(cards[i][j], i);

                script.originalOwner = i;
                script.SetCardBack(GameModel.CardBack(i));

                // Unlike heroes, deck cards are turned 180 degrees about the forward axis, and
                // they keep the prefab's scale.
                obj.transform.Rotate(Vector3.forward * 180.0f);
                if (i == 0)
                {
                    if (GameManager.mid == 0 || (GameManager.mid != 0 && !GameManager.mpIsObserving))
                    {
                        obj.AddComponent<UIDragObject>();
                        obj.GetComponent<UIDragObject>().target = obj.transform;
                        obj.GetComponent<UIDragObject>().enabled = false;
                    }
                }

                GameModel.AddDeck(script);
            }

            // The model's state timer is reset after each row, so it reads zero when creation
            // finishes, however many frames the build took.
            GameModel.stateTime = 0.0f;
            yieldCount++;
            if (yieldCount % 2 == 0)
                yield return 0;
        }

        // Leaves side 0 current for whatever runs next.
        GameModel.SetCurSide(0);
    }

    /// <summary>
    /// Unity's per-frame entry. On the first frame after isTesting is set it activates the action
    /// state once, then passes the frame delta to Update(float).
    /// </summary>
    public void Update()
    {
        if (isTesting == true && testingActivated == false)
        {
            testingActivated = true;
            GameModel.GameStateActivate(GameModel.GameStateType.action);
        }

        Update(Time.deltaTime);
    }

    /// <summary>
    /// Frame step, also callable with any delta. It runs the input-block timer, steps the model,
    /// asks for the allies help, drives the current side's controller when nothing blocks it,
    /// releases multiplayer waits and enforces the multiplayer turn limit.
    /// </summary>
    public void Update(float deltaTime)
    {
        // Once exiting, neither the model nor the controllers are stepped, so no moves or timeouts
        // happen while the next scene loads.
        if(exiting)
            return;


        // Example: with 0.2 s left and a 0.25 s frame, the countdown falls to -0.05, so the block
        // ends in that frame. The action state is then re-entered with its second argument set to
        // true.
        if(blockedInputCountdown > 0.0f)
        {
            blockedInputCountdown -= deltaTime;
            if(blockedInputCountdown <= 0.0f)
            {
                blockedInput = false;

                GameModel.GameStateActivate(GameModel.GameStateType.action, true);
            }
        }

        // The model is stepped on every frame, even while input is blocked or a wait is pending.
        GameModel.Update(deltaTime);

        // Cleared every frame step, so a tooltip shows only for the frame in which showTooltip was
        // set.
        showTooltip = 0;

        // Help about allies is requested whenever side 0 is to move with exactly one ally.
        // ShowHelp then blocks input until the help is acknowledged.
        if(GameModel.CurSide() == 0 && GameModel.AlliesCount() == 1)
        {
            ShowHelp(HeaderMenu.HelpID.allies);
        }

        // The side to move is only driven when there is no block, no pending wait, no countdown
        // and no attack animation; otherwise the turn simply pauses for that frame.
        if(!blockedInput && !waitForInput && blockedInputCountdown <= 0.0f && !GameModel.doingAttackAnimation)
        {
            // Indexed by the current side: side 0 is the player (or a replay for observers), side
            // 1 the AI or the replayed opponent.
            controllers[GameModel.CurSide()].Update(deltaTime);
        }

        // In multiplayer, a wait on the opponent's turn or while observing ends by itself once the
        // shown card's tweens stop, so replayed moves continue without a click. If no card is
        // shown, the wait stays until a click clears it.
        if(waitForInput && GameManager.mid != 0)
        {
            if(GameModel.CurSide() == 1 || GameManager.mpIsObserving)
            {
                if(clickedCard != null)
                {
                    // Uses sTween's own moving check on the object, not this class's IsMoving.
                    if(!sTween.IsMoving(clickedCard.gameObject))
                    {
                        waitForInput = false;
                    }
                }
            }
        }


        //multiplayer turn time, auto end turn

        if(GameManager.mid != 0 && !GameManager.mpIsObserving)
        {
            // Only the local player's own turn is timed, and only in phases where they act. During
            // initializing, dealing, waiting, draw and discard the limit is not checked, though
            // lastMpMove keeps ageing.
            double secondsSinceLastMove = (System.DateTime.Now - GameManager.lastMpMove).TotalSeconds;
            if(GameModel.CurSide() == 0)
            {
                if(GameModel.CurGameState() != GameModel.GameStateType.initializing &&
                    GameModel.CurGameState() != GameModel.GameStateType.dealing &&
                    GameModel.CurGameState() != GameModel.GameStateType.waiting &&
                    GameModel.CurGameState() != GameModel.GameStateType.draw &&
                    GameModel.CurGameState() != GameModel.GameStateType.discard
                )
                {
                    // seconds is the whole number of seconds left. With mpTurnTime 60 and 61.4 s
                    // since the last move it is 60 - 61 = -1, clamped to 0, and the turn is ended.
                    int seconds = GameManager.mpTurnTime - (int)secondsSinceLastMove;
                    if (seconds <= 0)
                        seconds = 0;
                    if(seconds <= 0)
                    {
                        // The clock and limit are reset first, so the timeout fires only once. The
                        // shown card is closed and any targeting cancelled before the end-turn
                        // move is recorded and discard is entered.
                        GameManager.lastMpMove = System.DateTime.Now;
                        GameManager.mpTurnTime = 60;
                        HideCard();
                        if(GameModel.CurGameState() == GameModel.GameStateType.target)
                            controllers[0].CancelTargeting();
            
                        GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
                        GameModel.GameStateActivate(GameModel.GameStateType.discard);
                    }

                }
            }
        }   
    }

    /// <summary>
    /// Turns highlighting on for every card in GameModel.highlightedCards, except cards that
    /// HandContains reports while side 1 is to move. Observers get no highlights. It only ever
    /// passes true, so it never switches a highlight off.
    /// </summary>
    public void HighlightCards()
    {
        if(GameManager.mpIsObserving)
            return;
        for(int i = 0; i < GameModel.highlightedCards.Count; i++)
        {
            ShadowEraCard card = GameModel.highlightedCards[i];
            bool highlight = true;

            if(GameModel.HandContains(card))
            {
                if(GameModel.CurSide() == 1)
                    highlight = false;
                else if(GameManager.mpIsObserving)
                    highlight = false;
                
            }

            if(highlight)
            {
                card.HighlightCard(true);
            }
        }
    }

    /// <summary>
    /// Pauses both controllers unless the model is simulating or the running input block already
    /// covers the request. With 1.5 s left on the countdown, a 1.0 s request gives delay -0.5 and
    /// nothing happens; a 2.0 s request pauses both controllers for the full 2.0 s.
    /// </summary>
    public void PauseControllers(float timeDelay)
    {
        if(GameModel.isSimulating)
            return;
        
        float delay = timeDelay - blockedInputCountdown;
        if(delay <= 0.0f)
            return;

        for(int side = 0; side < 2; side++)
        {
            controllers[side].Pause(timeDelay);
        }
    }

    /// <summary>
    /// Lays out both sides without forcing, so it is skipped while a timed input block is running.
    /// </summary>
    public void UpdateHand()
    {
        UpdateHand(false);
    }

    /// <summary>
    /// Lays out side 0 and then side 1, both starting with no delay; forceUpdate lets the layout
    /// run during a timed block.
    /// </summary>
    public void UpdateHand(bool forceUpdate)
    {
        UpdateHand(0, 0.0f, forceUpdate);
        UpdateHand(1, 0.0f, forceUpdate);
    }

    /// <summary>
    /// Moves every card of one side back to its zone slot with tweens that start after curDelay,
    /// then returns curDelay plus 0.5 for chaining. It returns 0 and moves nothing during a timed
    /// block (unless forced), in the waiting state, while simulating or while waiting for input.
    /// </summary>
    public float UpdateHand(int side, float curDelay, bool forceUpdate)
    {
        if(blockedInputCountdown > 0.0f && !forceUpdate)
            return 0.0f;
        if (GameModel.CurGameState() == GameModel.GameStateType.waiting)
            return 0.0f;
        if(GameModel.isSimulating)
            return 0.0f;
        
        if(waitForInput)
            return 0.0f;

        // Zone accessors read the current side, so the side is switched for the layout and
        // restored before returning.
        int originalSide = GameModel.CurSide();
        GameModel.SetCurSide(side);

        GameObject obj = null;
        if(GameModel.GetHero() != null)
            obj = GameModel.GetHero().gameObject;
        if (obj != null)
        {
            // For each card, running tweens are stopped and the card is detached from any parent,
            // such as the camera after ShowCard, before new tweens are started.
            sTween.stop(obj);
            obj.transform.parent = null;
            // Only the hero is rescaled to 1.7, undoing the unit scale ShowCard gives a card it
            // enlarges.
            sTween.scaleTo(obj, 0.5f, curDelay, 1.7f, 1.7f, 1.7f);
            sTween.moveTo(obj, 0.5f, curDelay, Playmat.HeroLocation(side));
            sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
        }

        // Sorting first makes hand slot i match the card's sorted position.
        GameModel.SortHand();
        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            obj = GameModel.GetHand(i).gameObject;
            if (obj != null)
            {
                sTween.stop(obj);
                obj.transform.parent = null;

                sTween.moveTo(obj, 0.5f, curDelay, Playmat.HandLocation(side, i));
                // Hand, item, graveyard and deck slots take their rotation from Playmat; resources
                // and allies are laid flat with zero rotation.
                Vector3 eulerAngles = Playmat.HandRotation(side, i);
                sTween.rotateTo(obj, 0.5f, curDelay, eulerAngles);
            }
        }

        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            obj = GameModel.GetItems(i).gameObject;
            if (obj != null)
            {
                sTween.stop(obj);
                obj.transform.parent = null;

                sTween.moveTo(obj, 0.5f, curDelay, Playmat.ItemsLocation(side, i));
                sTween.rotateTo(obj, 0.5f, curDelay, Playmat.ItemsRotation(side, i));
            }
        }

        for (int i = 0; i < GameModel.ResourcesCount(); i++)
        {
            obj = GameModel.GetResource(i).gameObject;
            if (obj != null)
            {
                sTween.stop(obj);
                obj.transform.parent = null;

                sTween.moveTo(obj, 0.5f, curDelay, Playmat.ResourcesLocation(side, i));
                sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
            }
        }

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            obj = GameModel.GetAlly(i).gameObject;
            if (obj != null)
            {
                sTween.stop(obj);
                obj.transform.parent = null;

                sTween.moveTo(obj, 0.5f, curDelay, Playmat.AlliesLocation(side, i));
                sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
            }
        }

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            obj = GameModel.GetGraveyard(i).gameObject;
            if (obj != null)
            {
                sTween.stop(obj);
                obj.transform.parent = null;

                sTween.moveTo(obj, 0.5f, curDelay, Playmat.GraveyardLocation(side, i));
                // Graveyard cards rotate with zero duration, snapping to their angle while their
                // position still eases over 0.5 s.
                sTween.rotateTo(obj, 0.0f, curDelay, Playmat.GraveyardRotation(side, i));
            }
        }

        for (int i = 0; i < GameModel.DeckCount(); i++)
        {
            obj = GameModel.GetDeck(i).gameObject;
            if (obj != null)
            {
                sTween.stop(obj);
                obj.transform.parent = null;

                sTween.moveTo(obj, 0.5f, curDelay, Playmat.DeckLocation(side, i));
                sTween.rotateTo(obj, 0.5f, curDelay, Playmat.DeckRotation(side, i));
            }
        }

        // While the graveyard list is open, its cards are held under the camera in a row at x =
        // -57 + 38·i: the first three sit at -57, -19 and 19, at depth 110. Their rotation to (90,
        // 180, 0) snaps with no duration and no delay.
        if (GraveyardListDisplay.isShowingGraveYard)
        {
            for (int i = 0; i < GraveyardListDisplay.displayCard.Count; i++)
            {
                obj = GraveyardListDisplay.displayCard[i].gameObject;
                if (obj != null)
                {
                    sTween.stop(obj);
                    obj.transform.parent = Camera.mainCamera.transform;

                    sTween.moveTo(obj, 0.5f, curDelay, -57 + 38 * i, 0.0f, 110.0f);
                    sTween.rotateTo(obj, 0.0f, 0.0f, 90.0f, 180.0f, 0.0f);
                }
            }
        }

        // One tween length is added, so a caller that passes the result into the next layout
        // starts that layout 0.5 s later.
        curDelay += 0.5f;

        // Restores the side that was current on entry, so the caller's view of the model is
        // unchanged.
        GameModel.SetCurSide(originalSide);

        return curDelay;
    }

    /// <summary>
    /// A card counts as moving while any of its sTween components has a non-zero curTime or is in
    /// progress. A card with no object is never moving.
    /// </summary>
    public bool IsMoving(ShadowEraCard card)
    {
        if (card.gameObject == null)
            return false;

        sTween[] cardAnims = card.gameObject.GetComponents<sTween>();

        for (int j = 0; j < cardAnims.Length; j++)
        {
            // A single active component is enough to report movement.
            if (cardAnims[j].curTime != 0.0f || cardAnims[j].inProgress)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Brings a card to the camera: parented to the camera, tweened to CameraControl's show
    /// position and rotation, scaled to 1. Does nothing while simulating. On side 0's turn it also
    /// asks for context help, and each help request blocks input until dismissed.
    /// </summary>
    public void ShowCard(ShadowEraCard card)
    {
        if(GameModel.isSimulating)
            return;

        // Closing the previous card first also runs UpdateHand, so that card heads back to its
        // slot while the new one comes forward.
        HideCard();
        clickedCard = card;
        clickedCardAttachment = null;

        // A card without an object is still recorded as clickedCard but is not moved.
        if (card != null && card.gameObject != null)
        {
            sTween.stop(card.gameObject);
            // Parenting to the camera keeps the card in view if the camera moves; HideCard and
            // UpdateHand undo this.
            card.gameObject.transform.parent = Camera.mainCamera.transform;

            sTween.moveTo(card.gameObject, 0.5f, 0.0f, CameraControl.GetShowCardPos(card));
            sTween.rotateTo(card.gameObject, 0.5f, 0.0f, CameraControl.GetShowCardRot(card));
            // Shown cards use unit scale; UpdateHand puts only the hero back to 1.7.
            sTween.scaleTo(card.gameObject, 0.5f, 0.0f, Vector3.one);
        }

        if(GameModel.CurSide() == 0)
        {
            ShowHelp(HeaderMenu.HelpID.cardView);
            // Ally attack help needs one of the current side's own allies that can attack; ability
            // help also needs enough available mana for the ability's cost.
            if(GameModel.AlliesContains(clickedCard) && clickedCard.ownerSide == GameModel.CurSide() && clickedCard.CanAttack())
                ShowHelp(HeaderMenu.HelpID.allyAttack);
            if(GameModel.AlliesContains(clickedCard) && clickedCard.ownerSide == GameModel.CurSide() &&clickedCard.CanUseAbility() && GameModel.availableMana >= clickedCard.AbilityCost())
                ShowHelp(HeaderMenu.HelpID.allyAbility);
            // Hero view help is requested until HeaderMenu records it as viewed. After that, hero
            // ability help appears when the hero can use its ability and its shadow energy covers
            // the cost.
            if(GameModel.GetHero() == clickedCard && !HeaderMenu.Instance.helpViewed.Contains(HeaderMenu.HelpID.heroView))
                ShowHelp(HeaderMenu.HelpID.heroView);
            else if(GameModel.GetHero() == clickedCard && clickedCard.CanUseAbility() && clickedCard.shadowEnergy >= clickedCard.AbilityCost())
                ShowHelp(HeaderMenu.HelpID.heroAbility);
        }
        else
        {
            // On side 1's turn the only help requested is the enemy card help.
            ShowHelp(HeaderMenu.HelpID.enemyCard);
        }
    }

    /// <summary>
    /// Closes the shown card. It re-stacks any attachments that CardClick pulled out, detaches the
    /// card from the camera, remembers it in clickedLastCard and lays out both sides so it tweens
    /// back. Skipped entirely while simulating.
    /// </summary>
    public void HideCard()
    {
        if(GameModel.isSimulating)
            return;
        
        if (clickedCard != null && clickedCard.gameObject != null)
        {
            //move up attached cards that have been moved down
            List<ShadowEraCard> attached = clickedCard.attachedCards;
            // index counts from 1, so the n-th attachment sits 0.5·n lower and 3.5·n further back;
            // the second returns to (0, -1, -7). A non-zero local x marks a card that was pulled
            // out of the stack.
            int index = 0;
            foreach (ShadowEraCard ac in attached)
            {
                index++;
                if (ac.gameObject.transform.localPosition.x != 0)
                {
                    sTween.moveTo(ac.gameObject, 0.25f, 0.0f, 0.0f, -0.5f * index, -3.5f * index);
                    sTween.rotateTo(ac.gameObject, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
                }
            }

            // Detached here; the UpdateHand below then tweens it back to its zone slot.
            clickedCard.gameObject.transform.parent = null;

        }
        // Remembered so CardClick can ignore clicks until it stops moving.
        clickedLastCard = clickedCard;
        clickedCard = null;
        clickedCardAttachment = null;

        // Returns cards to their slots, unless a timed block or waitForInput makes UpdateHand
        // return early.
        UpdateHand();
    }

    /// <summary>
    /// Handles a click on a card, or on empty space when card is null. Clicks are ignored while any
    /// card involved is moving. A pending waitForInput is cleared and the click swallowed; the
    /// graveyard list may veto it; blocked input and side 1's turn ignore it. A click on an
    /// attachment toggles it in or out of its stack; any other click toggles the shown card or
    /// opens a new one.
    /// </summary>
    public void CardClick(ShadowEraCard card)
    {
        //do not click card if it is moving
        if(clickedCard != null && IsMoving(clickedCard))
            return;
        // Clicks are also ignored while the card just closed, or the card clicked, is still
        // tweening, so a click cannot cut into a return or an arrival.
        if(clickedLastCard!= null && IsMoving(clickedLastCard))
            return;
        if(card!= null && IsMoving(card))
            return;

        // In this case the click does nothing beyond ending the wait.
        if (waitForInput)
        {
            Debug.Log("Ignored click to end waiting for input");
            waitForInput = false;
            return;
        }

        // The open graveyard list decides whether this card may be clicked at all.
        if (!GraveyardListDisplay.CanClick(card))
            return;
        
        if (blockedInput)
        {
            return;
        }

        // Nothing shown and nothing clicked: there is nothing to toggle.
        if (clickedCard == null && card == null)
            return;
        // Cards cannot be opened or closed while side 1 is to move.
        if (GameModel.CurSide() == 1)
            return;

        // A card whose parent is something other than the camera is attached to another card; the
        // parent card's script is read through its CardObject component.
        if (card != null && card.gameObject != null && card.gameObject.transform.parent != null &&
            card.gameObject.transform.parent != Camera.mainCamera.transform)
        {
            ShadowEraCard parent = card.gameObject.transform.parent.GetComponent<CardObject>().cardScript;
            Debug.Log("Parent card number: " + parent.cardNumber);
            // Attachments are toggled only when the parent card itself has a parent, as it does
            // while ShowCard holds it under the camera; otherwise the click is swallowed by the
            // return below.
            if (parent.gameObject.transform.parent != null)
            {
                //move up attached cards
                List<ShadowEraCard> attached = parent.attachedCards;
                int index = 0;
                // x == 0 means the attachment is still in the stack: the others are put back and
                // this one is pulled out to (-50, -45, -5). Otherwise it is already out and
                // returns to its slot; the third attachment, for example, goes back to (0, -1.5,
                // -10.5).
                if (card.gameObject.transform.localPosition.x == 0)
                {

                    foreach (ShadowEraCard ac in attached)
                    {
                        index++;
                        if (ac.gameObject.transform.localPosition.x != 0)
                        {
                            sTween.moveTo(ac.gameObject, 0.25f, 0.0f, 0.0f, -0.5f * index, -3.5f * index);
                            sTween.rotateTo(ac.gameObject, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f);
                        }
                    }
                    sTween.moveTo(card.gameObject, 0.5f, 0.0f, -50.0f, -45.0f, -5.0f);
                    clickedCardAttachment = card;
                }
                else
                {
                    foreach (ShadowEraCard ac in attached)
                    {
                        index++;
                        if (ac == card)
                        {
                            sTween.moveTo(card.gameObject, 0.25f, 0.0f, 0.0f, -0.5f * index, -3.5f * index);
                        }
                    }
                    // Pushing an attachment back also clears it as the focused attachment.
                    clickedCardAttachment = null;

                }
            }

            // A click on an attached card never changes the shown card itself.
            return;
        }

        // Clicking the same card again, or clicking empty space while a card is shown, closes the
        // view.
        if (clickedCard == card || (clickedCard != null && card == null))
        {
            HideCard();
        }
        else
        {
            // Deck and resource cards of either side can never be opened.
            if (GameModel.DeckContains(card) || GameModel.EnemyDeckContains(card))
                return;
            if (GameModel.ResourcesContains(card) || GameModel.EnemyResourcesContains(card))
                return;
            // While observing, cards for which HandContains is true stay closed.
            if (GameManager.mpIsObserving && GameModel.HandContains(card))
            {
                //prevent opening of cards in hand if multiplayer and observing 
                return;
            }
            // Enemy hand cards open only when GameModel.CanViewEnemyHand allows it.
            if (GameModel.EnemyHandContains(card) && !GameModel.CanViewEnemyHand())
            {
                //prevent opening of enemy cards
                return;
            }

            ShowCard(card);
        }
    }

    /// <summary>
    /// Advances one card's tweens by the given number of seconds through sTween.Simulate instead of
    /// waiting for frames. A card without an object is skipped.
    /// </summary>
    public void Update(ShadowEraCard card, float seconds)
    {
        if (card.gameObject == null)
            return;

		sTween.Simulate(card.gameObject, seconds);
    }

    /// <summary>
    /// IMGUI pass, which Unity may call several times per frame, once per event. It draws tooltips,
    /// portraits and health, phase and mana labels, the multiplayer timer and connection warning,
    /// the chat window and the Enter toggle, then the current side's controller GUI. On side 1's
    /// turn, or while input is blocked, nothing after the chat section is drawn, including the
    /// waiting box and the test menu.
    /// </summary>
    public void OnGUI()
    {
        // Every size below is multiplied by this scale, so a scale of 2 doubles each rectangle.
        int guiScale = GameManager.GetGUIScale();

        //tooltips
        if (showTooltip != 0)
        {

            // Tooltip positions are fixed pixel coordinates; only their size follows the GUI
            // scale.
            if (showTooltip == 1)
            {
                GUI.DrawTexture(new Rect(196.0f, 126.0f, tooltipCastcost.width * guiScale, tooltipCastcost.height * guiScale), tooltipCastcost);
            }
            if (showTooltip == 2)
            {
                GUI.DrawTexture(new Rect(186.0f, 465.0f, tooltipAttack.width * guiScale, tooltipAttack.height * guiScale), tooltipAttack);
            }

            if (showTooltip == 3)
            {
                GUI.DrawTexture(new Rect(186.0f, 465.0f, tooltipShadowEnergy.width * guiScale, tooltipShadowEnergy.height * guiScale), tooltipShadowEnergy);
            }

            if (showTooltip == 4)
            {
                GUI.DrawTexture(new Rect(451.0f, 459.0f, tooltipHealth.width * guiScale, tooltipHealth.height * guiScale), tooltipHealth);
            }

            if (showTooltip == 5)
            {
                GUI.DrawTexture(new Rect(451.0f, 126.0f, tooltipHeroClass.width * guiScale, tooltipHeroClass.height * guiScale), tooltipHeroClass);
            }

            if (showTooltip == 6)
            {
                GUI.DrawTexture(new Rect(451.0f, 126.0f, tooltipClassRestriction.width * guiScale, tooltipClassRestriction.height * guiScale), tooltipClassRestriction);
            }
        }

        GameManager.GetGUISkin();

        Rect rect;
        rect = new Rect();
        if (GameModel.GetHero() != null)
        {
            // Both portraits are loaded once, named after each hero's card number, with an "epic"
            // suffix when the matching player name starts with an asterisk. In an AI game only the
            // local name is checked, so the opponent always gets the plain portrait.
            if (heroIcon[0] == null)
            {
                bool isEpic = false;
                bool isEpic2 = false;
                if(GameManager.mid == 0)
                {
                    if (GameManager.Instance.playerName.StartsWith("*"))
                        isEpic = true;
                }
                else
                {
                    if (GameManager.mpName1.StartsWith("*"))
                        isEpic = true;
                    if (GameManager.mpName2.StartsWith("*"))
                        isEpic2 = true;
                }
                if(isEpic)
                    heroIcon[0] = (Texture2D)Resources.Load("GUI/hero" + GameModel.GetFirstHero().cardNumber + "epic");
                else
                    heroIcon[0] = (Texture2D)Resources.Load("GUI/hero" + GameModel.GetFirstHero().cardNumber);

                if(isEpic2)
                    heroIcon[1] = (Texture2D)Resources.Load("GUI/hero" + GameModel.GetSecondHero().cardNumber + "epic");
                else
                    heroIcon[1] = (Texture2D)Resources.Load("GUI/hero" + GameModel.GetSecondHero().cardNumber);
                
                healthBar = (Texture2D)Resources.Load("GUI/healthbar");
                healthBarRed = (Texture2D)Resources.Load("GUI/healthbar_red");
            }
            // The left portrait is 55 by 53 units times the scale in the top-left corner; rect.y
            // is still 0 from the new Rect.
            rect.x = 0.0f;
            rect.width = 55 * guiScale;
            rect.height = 53 * guiScale;
            GUI.DrawTexture(rect, heroIcon[0]);
            // In a multiplayer game with chat enabled that is not finished, each portrait also
            // acts as an invisible button that opens an empty chat window.
            if(GameManager.Instance.chatEnabled == 1 && GameManager.mid != 0 && GameManager.mpState != "finished")
            {
                if (GUI.Button(rect, "", "blank"))
                {
                    this.showChat = true;
                    chatText = "";
                    chatFocused = false;
                }
            }

            // Same size, mirrored to the right edge for side 1.
            rect.x = Screen.width - rect.width;
            GUI.DrawTexture(rect, heroIcon[1]);
            if(GameManager.Instance.chatEnabled == 1 && GameManager.mid != 0 && GameManager.mpState != "finished")
            {
                if (GUI.Button(rect, "", "blank"))
                {
                    this.showChat = true;
                    chatText = "";
                    chatFocused = false;
                }
            }

            rect.x = 0.0f;
            rect.y = 50 * guiScale;
            rect.width = 55 * guiScale;
            rect.height = 20 * guiScale;
            GUI.DrawTexture(rect, healthBar);
            // The red overlay's size is the share of health lost. At 15 of 20 health, scale is
            // 0.25, so the red bar is 45·0.25 = 11.25 units wide, ending at x = 50 and growing
            // leftwards as health falls. Losses of 1% or less draw no red.
            float scale = 1.0f - ((float)GameModel.GetFirstHero().curHealth / (float)GameModel.GetFirstHero().maxHealth);
            if (scale > 0.01f)
            {
                // The red strip sits 3 units below the bar's top and is 4 units tall.
                rect.width = 45 * guiScale * scale;
                rect.x = 50 * guiScale - rect.width;
                rect.y += 3 * guiScale;
                rect.height = 4 * guiScale;
                GUI.DrawTexture(rect, healthBarRed);
            }

            rect.x = Screen.width - 55 * guiScale;
            rect.y = 50 * guiScale;
            rect.width = 55 * guiScale;
            rect.height = 20 * guiScale;
            GUI.DrawTexture(rect, healthBar);
            // Same for the right hero, with the red bar ending 5 units from the right screen edge.
            scale = 1.0f - ((float)GameModel.GetSecondHero().curHealth / (float)GameModel.GetSecondHero().maxHealth);
            if (scale > 0.01f)
            {
                rect.width = 45 * guiScale * scale;
                rect.x = Screen.width - 5 * guiScale - rect.width;
                rect.y += 3 * guiScale;
                rect.height = 4 * guiScale;
                GUI.DrawTexture(rect, healthBarRed);
            }

            // Only draw, sacrifice, action, target and discard have labels; discard is shown as
            // Finished, and any other state draws no label.
            string states = "";
            if (GameModel.CurGameState() == GameModel.GameStateType.draw)
            {
                states += "- Draw";
            }
            else if (GameModel.CurGameState() == GameModel.GameStateType.sacrifice)
            {
                states += "- Sacrifice";
            }
            else if (GameModel.CurGameState() == GameModel.GameStateType.action)
            {
                states += "- Action";
            }
            else if (GameModel.CurGameState() == GameModel.GameStateType.target)
            {
                states += "- Target";
            }
            else if (GameModel.CurGameState() == GameModel.GameStateType.discard)
            {
                states += "- Finished";
            }
            if (states != "")
            {
                rect.width = 55 * guiScale;
                rect.height = 16 * guiScale;

                rect.y = 67 * guiScale;

                // The label sits under the portrait of the side that is to move.
                if (GameModel.CurSide() == 0)
                    rect.x = 0 * guiScale;
                else
                    rect.x = Screen.width - rect.width;

                // Drawn twice: black first, then white one unit up and to the left, giving the
                // text a dark shadow.
                GUI.contentColor = Color.black;
                GUI.Label(rect, states, "labelSmall");
                rect.x -= 1 * guiScale;
                rect.y -= 1 * guiScale;
                GUI.contentColor = Color.white;
                GUI.Label(rect, states, "labelSmall");

            }

            if (GameModel.CurSide() == 0)
            {
                // Shown only on side 0's turn as available mana over resource count; 3 free mana
                // with 5 resources reads 3/5.
                string mana = "" + GameModel.availableMana + "/" + GameModel.ResourcesCount();
                rect.y = 57 * guiScale;
                rect.x = 28 * guiScale;
                rect.width = 27 * guiScale;
                rect.height = 16 * guiScale;
                // At scale 1 the mana label is nudged 2 pixels to the right.
                if (guiScale == 1)
                    rect.x += 2.0f;
                GUI.contentColor = Color.black;
                GUI.Label(rect, mana, "labelSmall");
                GUI.contentColor = Color.white;
                rect.x -= 1 * guiScale;
                rect.y -= 1 * guiScale;
                GUI.Label(rect, mana, "labelSmall");
            }
        }

        // Repeats Update's turn-time condition, but only to display the countdown; Update is where
        // the turn actually ends.
        if(GameManager.mid != 0 && !GameManager.mpIsObserving)
        {
            double secondsSinceLastMove = (System.DateTime.Now - GameManager.lastMpMove).TotalSeconds;
            double secondsSinceLastPing = (System.DateTime.Now - GameManager.lastMpPing).TotalSeconds;
            if(GameModel.CurSide() == 0)
            {
                if(GameModel.CurGameState() != GameModel.GameStateType.initializing &&
                    GameModel.CurGameState() != GameModel.GameStateType.dealing &&
                    GameModel.CurGameState() != GameModel.GameStateType.waiting &&
                    GameModel.CurGameState() != GameModel.GameStateType.draw &&
                    GameModel.CurGameState() != GameModel.GameStateType.discard)
                {
                    int seconds = GameManager.mpTurnTime - (int)secondsSinceLastMove;



                    if (seconds <= 0)
                        seconds = 0;

                    // Formats as minutes and two-digit seconds. 75 gives 1: and remainder 15, so
                    // 1:15; 7 gives 0:07; 125 gives 2:05.
                    string secondsString = "";
                    int remainder = seconds;
                    if(remainder >= 60) 
                    {
                        secondsString = "" + remainder / 60 + ":";
                        remainder -= remainder / 60 * 60;
                    }
                    else
                        secondsString = "0:";
                    if(remainder >= 10)
                        secondsString += remainder;
                    else
                        secondsString = secondsString + "0" + remainder;

                    // A full-width strip 20 units tall at the bottom of the screen; the flexible
                    // spaces centre the label in it.
                    Rect rect1 = new Rect(0.0f, Screen.height - 20.0f * guiScale, Screen.width, 20.0f * guiScale);
                    GUILayout.BeginArea(rect1);
                    GUILayout.FlexibleSpace();
                    GUILayout.BeginHorizontal();
                    GUILayout.FlexibleSpace();
                    // Under 10 seconds the text turns red, and GUI.color is set back to white for
                    // later controls.
                    if(seconds >= 10)
                        GUILayout.Label(secondsString);
                    else
                    {
                        GUI.color = Color.red;
                        GUILayout.Label(secondsString);
                        GUI.color = Color.white;
                    }
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                    GUILayout.FlexibleSpace();
                    GUILayout.EndArea();
                }
            }

            // After more than 30 seconds without a ping, a centred no-connection icon and a
            // countdown button appear. The number is 60 minus the elapsed whole seconds, so 42.7 s
            // shows 18.
            if(secondsSinceLastPing > 30)
            {
                int seconds = 60 - (int)secondsSinceLastPing;

                //show no wireless image
                if(noWirelessImg == null)
                {
                    noWirelessImg = (Texture2D)Resources.Load("GUI/nowireless");
                }
                // Centres the 64 by 64 icon on screen; the button goes 75 units lower.
                rect.x = (Screen.width - 64 * guiScale) / 2;
                rect.y = (Screen.height - 64 * guiScale) / 2;
                rect.width = 64.0f * guiScale;
                rect.height = 64.0f * guiScale;
                GUI.DrawTexture(rect, noWirelessImg);

                rect.width = 160.0f * guiScale;
                rect.height = 46.0f * guiScale;
                rect.y += 75.0f * guiScale;
                rect.x = (Screen.width - rect.width) / 2.0f;
                // From 60 seconds onwards the Defeat scene is loaded, and the exiting flag makes
                // sure this happens only once.
                if(seconds <= 0)
                {
                    if(!exiting)
                    {
                        exiting = true;
                        GameManager.LoadScene("Defeat");
                    }
                }
                else
                {
                    if(GUI.Button(rect, "Quit " + seconds))
                    {
                    }
                }
            }
        }

        if(showChat)
        {
            string chatHistory = "";
            // Joins messages with newlines and no leading break: three messages become the first,
            // a newline, the second, a newline and the third.
            for(int i = 0; i < GameManager.mpChatText.Count; i++)
            {
                if(i == 0)
                    chatHistory += GameManager.mpChatText[0];
                else if(i != 0)
                    chatHistory += "\n" + GameManager.mpChatText[i];
                
            }
            Debug.Log("chat History : " + chatHistory);


            // The 400 by 320 chat box is centred on screen.
            rect.x = (Screen.width - 400 * guiScale) / 2;
            rect.y = (Screen.height - 320 * guiScale) / 2;
            rect.width = 400.0f * guiScale;
            rect.height = 320.0f * guiScale;
            GUI.Box(rect, "");
            GUILayout.BeginArea(rect); 
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();

            GUILayout.Space(10.0f * guiScale);

            GUILayout.BeginHorizontal();
            GUILayout.Space(20.0f * guiScale);
            GUILayout.Label("Chat History");
            GUILayout.EndHorizontal();
            GUILayout.Space(5.0f * guiScale);
            scrollPosition = GUILayout.BeginScrollView (scrollPosition, GUILayout.Width (370.0f * guiScale));
            GUILayout.BeginHorizontal();
            GUILayout.Space(20.0f * guiScale);
            GUILayout.Label(chatHistory);
            GUILayout.EndHorizontal();
            GUILayout.EndScrollView ();

            // When the joined text changes, the scroll view jumps to a fixed offset of (350, 230)
            // times the scale. The new text is remembered, so the jump happens once per change.
            if(oldChatHistory != chatHistory)
            {
                scrollPosition = new Vector2(350.0f * guiScale, 230.0f * guiScale);
                oldChatHistory = chatHistory;
            }


            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Send Chat Message\n(or \"OFFER DRAW\" to offer a draw)");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.Space(15.0f * guiScale);

            GUILayout.BeginHorizontal();    
            GUILayout.FlexibleSpace();
            GUI.SetNextControlName("TextField");
            // The message field accepts at most 100 characters.
            this.chatText = GUILayout.TextField(this.chatText, 100, GUILayout.Width(300.0f * guiScale));
            // Focus is requested only once per opening, so the field does not keep taking focus
            // back on later passes.
            if(!chatFocused)
            {
                GUI.FocusControl("TextField");
                chatFocused = true;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.Space(20.0f * guiScale);

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // Button alignment is changed only for these two buttons and restored afterwards,
            // because GUI.skin is shared by all later drawing.
            TextAnchor alignment = GUI.skin.button.alignment;
            GUI.skin.button.alignment = TextAnchor.MiddleCenter;
            if(GUILayout.Button("CANCEL"))
            {
                showChat = false;
                chatText = "";
            }
            GUILayout.Space (20.0f * guiScale);
            // An empty message is not sent; either way the window closes and the text is cleared.
            if(GUILayout.Button ("SEND"))
            {
                if(chatText != "")
                    GameManager.LobbyChat(chatText);
                showChat = false;
                chatText = "";
            }
            GUI.skin.button.alignment = alignment;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }

        //enable chat when pressing "ENTER"
        Event e = Event.current;
        // Enter or keypad Enter, on key release, toggles chat under the same conditions as the
        // portrait buttons. It opens an empty window, or, if the window is open, sends any
        // non-empty text and closes it.
        if (GameManager.Instance.chatEnabled == 1 && GameManager.mid != 0 && GameManager.mpState != "finished" && e.type == EventType.KeyUp && (e.keyCode == KeyCode.KeypadEnter || e.keyCode == KeyCode.Return))
        {
            if(!showChat)
            {

                showChat = true;
                chatText = "";
                chatFocused = false;
            }
            else
            {
                if(chatText != "")
                    GameManager.LobbyChat(chatText);
                showChat = false;
                chatText = "";

            }
        }


        // On side 1's turn only a multiplayer opponent's controller GUI is drawn, and the method
        // returns; the AI draws nothing.
        if (GameModel.CurSide() != 0)
        {
            if (GameManager.mid != 0)
                this.controllers[GameModel.CurSide()].OnGUI();
            return;
        }
        if (blockedInput) return;

        // Side 0's controller GUI is drawn only when input is not blocked.
        this.controllers[GameModel.CurSide()].OnGUI();

        // Waiting overlay, shown only on side 0's turn with input unblocked.
        if (GameModel.CurGameState() == GameModel.GameStateType.waiting)
        {
            rect.x = (Screen.width - 400 * guiScale) / 2;
            rect.y = (Screen.height - 400 * guiScale) / 2;
            rect.width = 400.0f * guiScale;
            rect.height = 400.0f * guiScale;

            GUILayout.BeginArea(rect); 
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            TextAnchor alignment = GUI.skin.box.alignment;
            GUI.skin.box.alignment = TextAnchor.MiddleCenter;
            // A TourObject in the scene means a tournament match: its Tournament countdown is
            // shown and no cancel button is offered.
            GameObject obj = GameObject.Find("TourObject");
            if(obj != null)
            {
                GUILayout.Box("Waiting for oppoenent. Time left " + (int)obj.GetComponent<Tournament>().timeForOpponentToJoin + "s...");


            }
            else
            {
                GUILayout.Box("Waiting for players...");
            }
            GUI.skin.box.alignment = alignment;

            // The negative space pulls the button row 25 pixels up, towards the box.
            GUILayout.Space (-25f);

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            alignment = GUI.skin.button.alignment;
            GUI.skin.button.alignment = TextAnchor.MiddleCenter;
            // The && stops evaluation early, so in a tournament the button is not even drawn.
            if(obj == null && GUILayout.Button("CANCEL"))
            {
                GameManager.LobbyLeaveGame();
            }
            GUI.skin.button.alignment = alignment;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }

        //testing
        if (!isTesting && Application.isEditor)
        {
            // Test controls use Unity's default look: GUI.skin is swapped for null here and
            // restored afterwards. This button appears only in the editor.
            GUISkin skin = GUI.skin;
            GUI.skin = null;

            GUILayout.BeginVertical();
            if (GUILayout.Button("Enable Test Mode"))
            {
                isTesting = true;
            }
            GUILayout.EndVertical();

            GUI.skin = skin;
        }
        else if (isTesting == true)
        {
            GUISkin skin = GUI.skin;
            GUI.skin = null;

            // Page -1 picks the card set; both choices lead to the category page 0 and decide
            // which cards pages 9, 10, 13 and 15 list.
            if (testingClass == -1)
            {
                GUILayout.BeginVertical();

                if (GUILayout.Button("Call of the Crystals"))
                {
                    testingClass = 0;
                    testingSet = CardSet.Crystals;
                }

                if (GUILayout.Button("Dark Prophecies"))
                {
                    testingClass = 0;
                    testingSet = CardSet.Expansion;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 0)
            {
                // Category page: each button sets testingClass to the number of its card list
                // page. Give Resources acts at once and Back returns to the set picker.
                GUILayout.BeginVertical();

                if (GUILayout.Button("Human Allies"))
                {
                    testingClass = 11;
                }
                if (GUILayout.Button("Shadow Allies"))
                {
                    testingClass = 12;
                }
                if (GUILayout.Button("Warrior"))
                {
                    testingClass = 1;
                }
                if (GUILayout.Button("Mage"))
                {
                    testingClass = 2;
                }
                if (GUILayout.Button("Hunter"))
                {
                    testingClass = 3;
                }
                if (GUILayout.Button("Priest"))
                {
                    testingClass = 4;
                }
                if (GUILayout.Button("Rogue"))
                {
                    testingClass = 5;
                }
                if (GUILayout.Button("Valnotec"))
                {
                    testingClass = 6;
                }
                if (GUILayout.Button("Elemental"))
                {
                    testingClass = 7;
                }
                if (GUILayout.Button("Other"))
                {
                    testingClass = 8;
                }
                if (GUILayout.Button("Human Abilities"))
                {
                    testingClass = 13;
                }
                if (GUILayout.Button("Shadow Abilities"))
                {
                    testingClass = 14;
                }
                if (GUILayout.Button("Neutral Abilities"))
                {
                    testingClass = 15;
                }
                if (GUILayout.Button("Armor"))
                {
                    testingClass = 9;
                }
                if (GUILayout.Button("Weapons"))
                {
                    testingClass = 10;
                }
                // Adds ten cards built as ShadowEraCard(1, 0) and ten built as ShadowEraCard(1, 1)
                // through GameModel.AddResource, sets both heroes' shadow energy to 10 and returns
                // to the action state.
                if (GUILayout.Button("Give Resources"))
                {
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 0));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));
                    GameModel.AddResource(new ShadowEraCard(1, 1));

                    GameModel.GetHero().SetShadowEnergy(10);
                    GameModel.GetEnemyHero().SetShadowEnergy(10);

                    GameModel.GameStateActivate(GameModel.GameStateType.action);
                }

                // Back from the category page returns to the set picker.
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = -1;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 1)
            {
                // Card list pages share one pattern. The named button calls SetTesting, which
                // fills side 0's first hand card and whole deck with that card; AI calls
                // SetTestingAI, which does the same to all of side 1's hand and deck. This page
                // uses Crystals numbers 61 to 70.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Valiant Defender"))
                {
                    SetTesting(61);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(61);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Dual Wield"))
                {
                    SetTesting(62);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(62);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Leadership"))
                {
                    SetTesting(63);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(63);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Smashing Blow"))
                {
                    SetTesting(64);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(64);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Enrage"))
                {
                    SetTesting(65);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(65);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Warrior Training"))
                {
                    SetTesting(66);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(66);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Crippling Blow"))
                {
                    SetTesting(67);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(67);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Rampage"))
                {
                    SetTesting(68);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(68);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Shield Bash"))
                {
                    SetTesting(69);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(69);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Blood Frenzy"))
                {
                    SetTesting(70);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(70);
                }
                GUILayout.EndHorizontal();

                // Back on every card list page returns to the category page 0.
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 2)
            {
                // Crystals numbers 71 to 80, each with a player and an AI button, built like the
                // page above.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Fireball"))
                {
                    SetTesting(71);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(71);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Freeze"))
                {
                    SetTesting(72);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(72);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Poison Gas"))
                {
                    SetTesting(73);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(73);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Lightning"))
                {
                    SetTesting(74);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(74);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Flames"))
                {
                    SetTesting(75);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(75);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Research"))
                {
                    SetTesting(76);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(76);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Portal"))
                {
                    SetTesting(77);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(77);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Supernova"))
                {
                    SetTesting(78);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(78);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Arcane Burst"))
                {
                    SetTesting(79);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(79);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Webs"))
                {
                    SetTesting(80);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(80);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 3)
            {
                // Crystals numbers 81 to 90, same two-button rows.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Aimed Shot"))
                {
                    SetTesting(81);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(81);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Poison Arrow"))
                {
                    SetTesting(82);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(82);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Flaming Arrow"))
                {
                    SetTesting(83);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(83);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Rapid Fire"))
                {
                    SetTesting(84);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(84);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Death Trap"))
                {
                    SetTesting(85);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(85);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Into the Forest"))
                {
                    SetTesting(86);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(86);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Careful Planning"))
                {
                    SetTesting(87);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(87);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Surprise Attack"))
                {
                    SetTesting(88);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(88);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Net Trap"))
                {
                    SetTesting(89);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(89);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Tracking"))
                {
                    SetTesting(90);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(90);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 4)
            {
                // Crystals numbers 91 to 100, same two-button rows.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Heal"))
                {
                    SetTesting(91);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(91);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Strength"))
                {
                    SetTesting(92);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(92);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Tidal Wave"))
                {
                    SetTesting(93);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(93);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Ice Storm"))
                {
                    SetTesting(94);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(94);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Destroy Arms"))
                {
                    SetTesting(95);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(95);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Resurrection"))
                {
                    SetTesting(96);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(96);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Holy Shield"))
                {
                    SetTesting(97);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(97);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Plague"))
                {
                    SetTesting(98);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(98);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Smite"))
                {
                    SetTesting(99);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(99);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Curse"))
                {
                    SetTesting(100);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(100);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 5)
            {
                // Crystals numbers 101 to 110; here the label repeats the card number.
                GUILayout.BeginVertical();


                GUILayout.BeginHorizontal();
                if (GUILayout.Button("101 Assassination"))
                {
                    SetTesting(101);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(101);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("102 Reconnaissance"))
                {
                    SetTesting(102);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(102);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("103 Throwing Knife"))
                {
                    SetTesting(103);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(103);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("104 Sorcerous Poison"))
                {
                    SetTesting(104);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(104);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("105 Stop, Thief!"))
                {
                    SetTesting(105);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(105);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("106 Assassin Training"))
                {
                    SetTesting(106);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(106);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("107 Ill-Gotten Gains"))
                {
                    SetTesting(107);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(107);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("108 Lay Low"))
                {
                    SetTesting(108);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(108);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("109 Mugged!"))
                {
                    SetTesting(109);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(109);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("110 Nightshade"))
                {
                    SetTesting(110);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(110);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 6)
            {
                // Crystals numbers 111 to 120, labels prefixed with their number.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("111 Captured Prey"))
                {
                    SetTesting(111);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(111);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("112 Pack Wolf"))
                {
                    SetTesting(112);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(112);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("113 Now You're Mine"))
                {
                    SetTesting(113);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(113);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("114 Speedstrike"))
                {
                    SetTesting(114);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(114);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("115 What Big Teeth"))
                {
                    SetTesting(115);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(115);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("116 Regeneration"))
                {
                    SetTesting(116);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(116);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("117 Full Moon"))
                {
                    SetTesting(117);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(117);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("118 Rabid Bite"))
                {
                    SetTesting(118);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(118);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("119 Lone Wolf"))
                {
                    SetTesting(119);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(119);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("120 Pack Alpha"))
                {
                    SetTesting(120);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(120);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 7)
            {
                // Crystals numbers 121 to 130; only the first label carries its number.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("121 Energy Discharge"))
                {
                    SetTesting(121);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(121);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Conversion"))
                {
                    SetTesting(122);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(122);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Soul Reaper"))
                {
                    SetTesting(123);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(123);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Spark"))
                {
                    SetTesting(124);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(124);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Transference"))
                {
                    SetTesting(125);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(125);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Mind Control"))
                {
                    SetTesting(126);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(126);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Feedback"))
                {
                    SetTesting(127);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(127);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Shard of Power"))
                {
                    SetTesting(128);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(128);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Life Infusion"))
                {
                    SetTesting(129);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(129);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Eternal Renewal"))
                {
                    SetTesting(130);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(130);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 8)
            {
                // Mixed page: Crystals cards picked from several ranges (157, a few allies between
                // 32 and 50, and abilities from 131 to 154), all with the default Crystals set.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Bad Santa"))
                {
                    SetTesting(157);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(157);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Aldon the Brave"))
                {
                    SetTesting(32);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(32);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Aeon Stormcaller"))
                {
                    SetTesting(40);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(40);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Plasma Behemoth"))
                {
                    SetTesting(45);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(45);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Belladonna"))
                {
                    SetTesting(48);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(48);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Medusil"))
                {
                    SetTesting(50);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(50);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Cover of Night"))
                {
                    SetTesting(131);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(131);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Retreat!"))
                {
                    SetTesting(132);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(132);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Campfire Stories"))
                {
                    SetTesting(135);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(135);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Blood Lust"))
                {
                    SetTesting(141);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(141);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Here Be Monsters"))
                {
                    SetTesting(142);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(142);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Shadowspawn"))
                {
                    SetTesting(143);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(143);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Shriek of Vengeance"))
                {
                    SetTesting(144);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(144);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Rain Delay"))
                {
                    SetTesting(151);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(151);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("Extra Sharp"))
                {
                    SetTesting(154);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(154);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 9)
            {
                // Pages 9, 10, 13 and 15 branch on testingSet. This Crystals branch lists numbers
                // 161 to 180; if testingSet is neither Crystals nor Expansion, the page draws
                // nothing.
                if (testingSet == CardSet.Crystals)
                {
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("161 Nova Infusion"))
                    {
                        SetTesting(161);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(161);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("162 Snow Sapphire"))
                    {
                        SetTesting(162);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(162);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("163 Violet Thunderstorm"))
                    {
                        SetTesting(163);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(163);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("164 Armor of Ages"))
                    {
                        SetTesting(164);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(164);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("165 The King's Pride"))
                    {
                        SetTesting(165);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(165);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("166 Night Prowler"))
                    {
                        SetTesting(166);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(166);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("167 Wrath of the Forest"))
                    {
                        SetTesting(167);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(167);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("168 Crimson Vest"))
                    {
                        SetTesting(168);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(168);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("169 Gravedigger's Cloak"))
                    {
                        SetTesting(169);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(169);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("170 Cobraskin Wraps"))
                    {
                        SetTesting(170);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(170);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("171 Black Garb"))
                    {
                        SetTesting(171);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(171);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("172 Dome of Energy"))
                    {
                        SetTesting(172);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(172);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("173 Plate Armor"))
                    {
                        SetTesting(173);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(173);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("174 Moonlight Bracers"))
                    {
                        SetTesting(174);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(174);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("175 Mocking Armor"))
                    {
                        SetTesting(175);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(175);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("176 Legion United"))
                    {
                        SetTesting(176);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(176);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("177 Twice-Enchanted Robes"))
                    {
                        SetTesting(177);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(177);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("178 Shadow Armor"))
                    {
                        SetTesting(178);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(178);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("179 Crescendo"))
                    {
                        SetTesting(179);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(179);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("180 Spelleater Bands"))
                    {
                        SetTesting(180);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(180);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
                else if (testingSet == CardSet.Expansion)
                {
                    // Expansion branch: numbers 131 to 140 are passed with CardSet.Expansion
                    // explicitly, and the labels show only the number.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("131"))
                    {
                        SetTesting(131, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(131, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("132"))
                    {
                        SetTesting(132, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(132, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("133"))
                    {
                        SetTesting(133, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(133, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("134"))
                    {
                        SetTesting(134, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(134, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("135"))
                    {
                        SetTesting(135, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(135, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("136"))
                    {
                        SetTesting(136, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(136, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("137"))
                    {
                        SetTesting(137, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(137, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("138"))
                    {
                        SetTesting(138, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(138, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("139"))
                    {
                        SetTesting(139, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(139, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("140"))
                    {
                        SetTesting(140, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(140, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
            }
            else if (testingClass == 10)
            {
                if (testingSet == CardSet.Crystals)
                {

                    // Crystals numbers 181 to 200, each with player and AI buttons.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("181 Mournblade"))
                    {
                        SetTesting(181);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(181);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("182 Dimension Ripper"))
                    {
                        SetTesting(182);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(182);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("183 Berserker's Edge"))
                    {
                        SetTesting(183);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(183);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("184 Jeweler's Dream"))
                    {
                        SetTesting(184);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(184);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("185 Soul Seeker"))
                    {
                        SetTesting(185);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(185);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("186 Guardian's Oath"))
                    {
                        SetTesting(186);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(186);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("187 Beetle Demon Bow"))
                    {
                        SetTesting(187);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(187);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("188 Rusty Longsword"))
                    {
                        SetTesting(188);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(188);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("189 Wrath of Summer"))
                    {
                        SetTesting(189);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(189);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("190 Voice of Winter"))
                    {
                        SetTesting(190);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(190);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("191 Wood Staff"))
                    {
                        SetTesting(191);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(191);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("192 Sliver of Shadow"))
                    {
                        SetTesting(192);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(192);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("193 Wizent's Staff"))
                    {
                        SetTesting(193);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(193);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("194 Golden Katar"))
                    {
                        SetTesting(194);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(194);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("195 Ghostmaker"))
                    {
                        SetTesting(195);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(195);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("196 Old Iron Dagger"))
                    {
                        SetTesting(196);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(196);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("197 Uprooted Tree"))
                    {
                        SetTesting(197);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(197);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("198 Anklebreaker"))
                    {
                        SetTesting(198);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(198);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("199 Fangs of the Predator"))
                    {
                        SetTesting(199);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(199);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("200 Dagger of Unmaking"))
                    {
                        SetTesting(200);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(200);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
                else if(testingSet == CardSet.Expansion)
                {
                    // Expansion numbers 141 to 150, passed with the Expansion set.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("141"))
                    {
                        SetTesting(141, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(141, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("142"))
                    {
                        SetTesting(142, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(142, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("143"))
                    {
                        SetTesting(143, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(143, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("144"))
                    {
                        SetTesting(144, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(144, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("145"))
                    {
                        SetTesting(145, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(145, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("146"))
                    {
                        SetTesting(146, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(146, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("147"))
                    {
                        SetTesting(147, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(147, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("148"))
                    {
                        SetTesting(148, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(148, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("149"))
                    {
                        SetTesting(149, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(149, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("150"))
                    {
                        SetTesting(150, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(150, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
            }
            else if (testingClass == 11)
            {
                // Two columns side by side. The left column holds Crystals numbers 21 to 40 with
                // the default set; the right column holds Expansion numbers 1 to 15 and 151.
                GUILayout.BeginVertical();
                GUILayout.BeginHorizontal();
                GUILayout.BeginVertical();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("21 Jasmine Rosecult"))
                {
                    SetTesting(21);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(21);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("22 Dirk Saber"))
                {
                    SetTesting(22);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(22);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("23 Sandra Trueblade"))
                {
                    SetTesting(23);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(23);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("24 Lily Rosecult"))
                {
                    SetTesting(24);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(24);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("25 Kristoffer Wyld"))
                {
                    SetTesting(25);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(25);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("26 Puwen Bloodhelm"))
                {
                    SetTesting(26);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(26);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("27 Birgitte Skullborn"))
                {
                    SetTesting(27);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(27);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("28 Kurt Whitehelm"))
                {
                    SetTesting(28);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(28);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("29 Erika Shadowhunter"))
                {
                    SetTesting(29);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(29);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("30 Blake Windrunner"))
                {
                    SetTesting(30);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(30);
                }
                GUILayout.EndHorizontal();

				GUILayout.BeginHorizontal();
				if (GUILayout.Button("31 Raven Wildheart"))
				{
					SetTesting(31);
				}
				if (GUILayout.Button("AI"))
				{
					SetTestingAI(31);
				}
				GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("32 Aldon the Brave"))
                {
                    SetTesting(32);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(32);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("33 Zoe Silversmith"))
                {
                    SetTesting(33);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(33);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("34 Katrin the Shieldmaiden"))
                {
                    SetTesting(34);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(34);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("35 Priest of the Light"))
                {
                    SetTesting(35);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(35);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("36 Armored Sandworm"))
                {
                    SetTesting(36);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(36);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("37 Marshland Sentinel"))
                {
                    SetTesting(37);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(37);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("38 Tainted Oracle"))
                {
                    SetTesting(38);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(38);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("39 Earthen Protector"))
                {
                    SetTesting(39);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(39);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("40 Aeon Stormcaller"))
                {
                    SetTesting(40);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(40);
                }
                GUILayout.EndHorizontal();
                GUILayout.EndVertical();


                // Right column: the flexible space at its top pushes the shorter list down, and
                // every button here passes CardSet.Expansion.
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("1 Twilight Tribe Herald"))
                {
                    SetTesting(1, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(1, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("2 Gaderi Barbarian"))
                {
                    SetTesting(2, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(2, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("3 Mystic of the Vale"))
                {
                    SetTesting(3, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(3, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("4 Artful Squire"))
                {
                    SetTesting(4, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(4, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("5 Braxnorian Soldier"))
                {
                    SetTesting(5, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(5, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("6 Layarian Diplomat"))
                {
                    SetTesting(6, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(6, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("7 Spirit Warden"))
                {
                    SetTesting(7, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(7, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("8 Rider of Ellos"))
                {
                    SetTesting(8, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(8, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("9 Fleet-footed Messenger"))
                {
                    SetTesting(9, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(9, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("10 Radiant Wisp"))
                {
                    SetTesting(10, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(10, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("11 Champion of Irum"))
                {
                    SetTesting(11, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(11, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("12 Irumian Occultist"))
                {
                    SetTesting(12, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(12, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("13 Paladin of Unaxio"))
                {
                    SetTesting(13, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(13, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("14 Wymer the Lionheart"))
                {
                    SetTesting(14, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(14, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("15 Karistrad the Vindicator"))
                {
                    SetTesting(15, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(15, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("151"))
                {
                    SetTesting(151, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(151, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                // Ends the right column and then the row of columns; the Back button below spans
                // the whole page.
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 12)
            {
                // Same two-column layout: Crystals numbers 41 to 60 on the left and Expansion
                // numbers 16 to 30 and 152 on the right.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                GUILayout.BeginVertical();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("41 Deathbone"))
                {
                    SetTesting(41);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(41);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("42 Keldor"))
                {
                    SetTesting(42);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(42);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("43 Infernal Gargoyle"))
                {
                    SetTesting(43);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(43);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("44 Brutalis"))
                {
                    SetTesting(44);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(44);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("45 Plasma Behmoth"))
                {
                    SetTesting(45);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(45);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("46 Chimera"))
                {
                    SetTesting(46);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(46);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("47 Fire Snake"))
                {
                    SetTesting(47);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(47);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("48 Belladonna"))
                {
                    SetTesting(48);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(48);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("49 Bad Wolf"))
                {
                    SetTesting(49);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(49);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("50 Medusil"))
                {
                    SetTesting(50);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(50);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("51 Hellsteed"))
                {
                    SetTesting(51);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(51);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("52 Dark Flayer"))
                {
                    SetTesting(52);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(52);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("53 Death Mage"))
                {
                    SetTesting(53);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(53);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("54 Carniboar"))
                {
                    SetTesting(54);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(54);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("55 Shadow Knight"))
                {
                    SetTesting(55);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(55);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("56 Cobra Demon"))
                {
                    SetTesting(56);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(56);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("57 Molten Destroyer"))
                {
                    SetTesting(57);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(57);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("58 Brutal Minotaur"))
                {
                    SetTesting(58);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(58);
                }
                GUILayout.EndHorizontal();
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("59 Valnotec Tracker"))
                {
                    SetTesting(59);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(59);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("60 Ogloth the Glutton"))
                {
                    SetTesting(60);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(60);
                }
                GUILayout.EndHorizontal();
                GUILayout.EndVertical();
                
                
                // Right column of Expansion cards, pushed down by the flexible space like on page
                // 11.
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("16 Rotling"))
                {
                    SetTesting(16, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(16, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("17 Twisted Familiar"))
                {
                    SetTesting(17, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(17, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("18 Ironhide Karash"))
                {
                    SetTesting(18, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(18, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("19 Bloodstained Marauder"))
                {
                    SetTesting(19, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(19, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("20 Valnotec Predator"))
                {
                    SetTesting(20, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(20, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("21 Krugal Trapper"))
                {
                    SetTesting(21, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(21, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("22 Rust Weevil"))
                {
                    SetTesting(22, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(22, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("23 Brimstone Devourer"))
                {
                    SetTesting(23, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(23, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("24 Morbid Acolyte"))
                {
                    SetTesting(24, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(24, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("25 Darkwood Wraith"))
                {
                    SetTesting(25, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(25, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("26 Death Collector"))
                {
                    SetTesting(26, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(26, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("27 Valnotec Savage"))
                {
                    SetTesting(27, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(27, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("28 Furrion Terror"))
                {
                    SetTesting(28, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(28, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("29 Io Void Leviathon"))
                {
                    SetTesting(29, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(29, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("30 Scourge Colossus"))
                {
                    SetTesting(30, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(30, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                
                GUILayout.BeginHorizontal();
                if (GUILayout.Button("152"))
                {
                    SetTesting(152, CardSet.Expansion);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(152, CardSet.Expansion);
                }
                GUILayout.EndHorizontal();
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 13)
            {
                if (testingSet == CardSet.Crystals)
                {

                    // Crystals numbers 131 to 140.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("131 Cover of Night"))
                    {
                        SetTesting(131);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(131);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("132 Retreat!"))
                    {
                        SetTesting(132);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(132);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("133 Reinforced Armor"))
                    {
                        SetTesting(133);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(133);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("134 Special Delivery"))
                    {
                        SetTesting(134);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(134);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("135 Campfire Stories"))
                    {
                        SetTesting(135);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(135);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("136 Good Ascendant"))
                    {
                        SetTesting(136);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(136);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("137 Radiant Sunlight"))
                    {
                        SetTesting(137);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(137);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("138 Misplaced"))
                    {
                        SetTesting(138);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(138);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("139 Poor Quality"))
                    {
                        SetTesting(139);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(139);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("140 Honored Dead"))
                    {
                        SetTesting(140);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(140);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
                else if (testingSet == CardSet.Expansion)
                {
                    // Expansion numbers 101 to 110, passed with the Expansion set.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("101"))
                    {
                        SetTesting(101, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(101, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("102"))
                    {
                        SetTesting(102, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(102, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("103"))
                    {
                        SetTesting(103, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(103, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("104"))
                    {
                        SetTesting(104, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(104, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("105"))
                    {
                        SetTesting(105, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(105, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("106"))
                    {
                        SetTesting(106, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(106, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("107"))
                    {
                        SetTesting(107, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(107, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("108"))
                    {
                        SetTesting(108, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(108, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("109"))
                    {
                        SetTesting(109, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(109, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("110"))
                    {
                        SetTesting(110, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(110, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
            }
            else if (testingClass == 14)
            {
                // Page 14 does not branch on testingSet: it always lists Crystals numbers 141 to
                // 150.
                GUILayout.BeginVertical();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("141 Bloodlust"))
                {
                    SetTesting(141);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(141);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("142 Here Be Monsters"))
                {
                    SetTesting(142);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(142);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("143 Shadowspawn"))
                {
                    SetTesting(143);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(143);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("144 Shriek of Vengeance"))
                {
                    SetTesting(144);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(144);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("145 Evil Ascendant"))
                {
                    SetTesting(145);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(145);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("146 Pleasure From Pain"))
                {
                    SetTesting(146);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(146);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("147 Selfishness"))
                {
                    SetTesting(147);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(147);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("148 Acid Jet"))
                {
                    SetTesting(148);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(148);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("149 Shadow Font"))
                {
                    SetTesting(149);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(149);
                }
                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();
                if (GUILayout.Button("150 Sacrificial Lamb"))
                {
                    SetTesting(150);
                }
                if (GUILayout.Button("AI"))
                {
                    SetTestingAI(150);
                }
                GUILayout.EndHorizontal();

                if (GUILayout.Button("<< Back"))
                {
                    testingClass = 0;
                }

                GUILayout.EndVertical();
            }
            else if (testingClass == 15)
            {
                if (testingSet == CardSet.Crystals)
                {
                    // Crystals numbers 151 to 160.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("151 Rain Delay"))
                    {
                        SetTesting(151);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(151);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("152 Sever Ties"))
                    {
                        SetTesting(152);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(152);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("153 Urgent Business"))
                    {
                        SetTesting(153);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(153);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("154 Extra Sharp"))
                    {
                        SetTesting(154);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(154);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("155 Bazaar"))
                    {
                        SetTesting(155);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(155);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("156 Drain Power"))
                    {
                        SetTesting(156);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(156);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("157 Bad Santa"))
                    {
                        SetTesting(157);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(157);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("158 Master Smith"))
                    {
                        SetTesting(158);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(158);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("159 Melt Down"))
                    {
                        SetTesting(159);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(159);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("160 Ley Line Nexus"))
                    {
                        SetTesting(160);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(160);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
                else if (testingSet == CardSet.Expansion)
                {
                    // Expansion numbers 121 to 130, passed with the Expansion set.
                    GUILayout.BeginVertical();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("121 Night Watch"))
                    {
                        SetTesting(121, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(121, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("122 Change of Fortune"))
                    {
                        SetTesting(122, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(122, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("123 Assumed Command"))
                    {
                        SetTesting(123, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(123, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("124 Sanctuary"))
                    {
                        SetTesting(124, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(124, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("125 Darklight Market"))
                    {
                        SetTesting(125, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(125, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("126 Elixir of Protection"))
                    {
                        SetTesting(126, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(126, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("127 Toll Bridge"))
                    {
                        SetTesting(127, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(127, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("128 Dream Lock"))
                    {
                        SetTesting(128, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(128, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("129 Thoughtful Investment"))
                    {
                        SetTesting(129, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(129, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("130 Scythe of Fate"))
                    {
                        SetTesting(130, CardSet.Expansion);
                    }
                    if (GUILayout.Button("AI"))
                    {
                        SetTestingAI(130, CardSet.Expansion);
                    }
                    GUILayout.EndHorizontal();

                    if (GUILayout.Button("<< Back"))
                    {
                        testingClass = 0;
                    }

                    GUILayout.EndVertical();
                }
            }
           
            // Puts back the skin saved before the test menu, so later IMGUI drawing uses the
            // game's own look again.
            GUI.skin = skin;
        }
    }

    /// <summary>
    /// Crystals shortcut for SetTesting.
    /// </summary>
    private void SetTesting(int cardNo)
    {
        SetTesting(cardNo, CardSet.Crystals);
    }

    /// <summary>
    /// Test helper for side 0. It turns the first hand card, if any, and every deck card into the
    /// chosen card, resetting each one's flag to Normal first, so every draw from the deck gives
    /// that card. It then re-enters the action state.
    /// </summary>
    private void SetTesting(int cardNo, CardSet setName)
    {
        if (GameModel.HandCount() > 0)
        {
            GameModel.GetHand(0).cardFlag = CardFlag.Normal;
            GameModel.GetHand(0).SetCard(cardNo, setName, 0);
        }
        for (int i = 0; i < GameModel.DeckCount(); i++)
        {
            GameModel.GetDeck(i).cardFlag = CardFlag.Normal;
            GameModel.GetDeck(i).SetCard(cardNo, setName, 0);
        }

        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }

    /// <summary>
    /// Crystals shortcut for SetTestingAI.
    /// </summary>
    private void SetTestingAI(int cardNo)
    {
        SetTestingAI(cardNo, CardSet.Crystals);
    }

    /// <summary>
    /// Test helper for side 1. It turns every enemy hand and deck card into the chosen card,
    /// leaving their flags unchanged, then re-enters the action state.
    /// </summary>
    private void SetTestingAI(int cardNo, CardSet setName)
    {
        for (int i = 0; i < GameModel.EnemyHandCount(); i++)
        {
            GameModel.GetEnemyHand(i).SetCard(cardNo, setName, 1);
        }
        for (int i = 0; i < GameModel.EnemyDeckCount(); i++)
        {
            GameModel.GetEnemyDeck(i).SetCard(cardNo, setName, 1);
        }

        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }

    /// <summary>
    /// Begins an attack with the given card. It records it as attacker, expects one target, lays
    /// out the current side, moves the camera to the other side's view, enters the target state and
    /// asks the model for attack targets.
    /// </summary>
    public void StartAttack(ShadowEraCard card)
    {
        int originalSide = GameModel.CurSide();
        GameModel.attacker = card;

        // Cleared without HideCard. The UpdateHand call below detaches every card of that side and
        // sends it to its slot, unless UpdateHand returns early.
        clickedCard = null;

        GameModel.targetsNeeded = 1;
        GameModel.targetsPicked = 0;
        UpdateHand(originalSide, 0.0f, false);

        // The camera faces whichever side is not attacking.
        if (originalSide == 0)
            CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
        else
            CameraControl.MoveCamera(CameraControl.CameraPosition.Player);

        // The target state is active before GetAttackTargets runs.
        GameModel.GameStateActivate(GameModel.GameStateType.target);

        GameModel.GetAttackTargets(card, true);
    }

    /// <summary>
    /// Untimed block: stays until BlockInput(false), OnHelpOK or the end of a running countdown
    /// clears it.
    /// </summary>
    public void BlockInput(bool block)
    {
        blockedInput = block;
    }

    /// <summary>
    /// Timed block that only ever lengthens. With 2.0 s left, a 1.0 s request is ignored and a 3.0
    /// s request sets the countdown to 3.0. An untimed block has a countdown of 0, so any positive
    /// request sets one.
    /// </summary>
    public void BlockInput(float timeToBlock)
    {
        if(blockedInput && blockedInputCountdown >= timeToBlock)
        {
            return;
        }
        else
        {
            blockedInput = true;
            blockedInputCountdown = timeToBlock;
        }
    }

    /// <summary>
    /// Callback type run by DoEffect once the effect has played.
    /// </summary>
    public delegate void CallbackFunction();

    /// <summary>
    /// Plays an effect without a callback and without rotation.
    /// </summary>
    public void DoEffect(string sfxName, ShadowEraCard target, float time)
    {
        DoEffect(sfxName, target, time, null, false);
    }

    /// <summary>
    /// While simulating, no visuals run: hands are laid out, the callback runs at once and action
    /// is re-entered. Otherwise the layout is forced, input is blocked for time plus 0.5 s, and
    /// _DoEffect plays the effect.
    /// </summary>
    public void DoEffect(string sfxName, ShadowEraCard target, float time, CallbackFunction callback, bool isRotated)
    {
        if(GameModel.isSimulating)
        {
            UpdateHand();
            if(callback != null)
                callback();
            GameModel.GameStateActivate(GameModel.GameStateType.action);
            return;
        }

        UpdateHand(true);
        // The extra 0.5 s matches the wait at the start of _DoEffect; an effect of 1.0 s blocks
        // input for 1.5 s.
        BlockInput(time + 0.5f);
        StartCoroutine(_DoEffect(sfxName, target, time, callback, isRotated));
    }

    /// <summary>
    /// Waits half a second, spawns the named effect prefab on the target (or in the open if target
    /// is null), and optionally applies the game speed. After time seconds it restores normal
    /// speed, runs the callback and re-enters action.
    /// </summary>
    IEnumerator _DoEffect(string sfxName, ShadowEraCard target, float time, CallbackFunction callback, bool isRotated)
    {
        // The half-second pause lets the forced layout tweens, which last 0.5 s, finish first.
        yield return new WaitForSeconds(0.5f);

        GameObject obj = null;
        // A non-default game speed is applied only for the effect. WaitForSeconds counts scaled
        // time, so at speed 2 a 1.0 s effect takes 0.5 real seconds.
        if(GameManager.Instance.gameSpeed != 1.0f)
            Time.timeScale = GameManager.Instance.gameSpeed;

        
        if(target != null)
        {
            if(target.gameObject != null)
            {
                Vector3 pos = target.gameObject.transform.position;
                // The effect is placed 0.05 above the target, with the target's rotation, and
                // parented to it so it follows the card.
                pos.y += 0.05f;
                obj = (GameObject)Instantiate(Resources.Load(sfxName), pos, target.gameObject.transform.rotation);
                obj.transform.parent = target.gameObject.transform;
                obj.transform.localScale = Vector3.one;
            }

        }
        else
        {
            // Without a target, the prefab spawns at its own stored position and rotation. A
            // target whose object is missing spawns nothing.
            obj = (GameObject)Instantiate(Resources.Load(sfxName));
        }

        if(isRotated && obj != null)
        {
            Debug.Log("DoEffect: rotating...");
            // Rotated 180 degrees about its local up axis when isRotated is set.
            obj.transform.RotateAroundLocal(Vector3.up, 180.0f);
        }

        // The effect object outlives the wait by one second before it is destroyed.
        if (obj != null)
            Destroy(obj, time + 1.0f);

        yield return new WaitForSeconds(time);

        // Normal speed is restored only if it was changed above.
        if(GameManager.Instance.gameSpeed != 1.0f)
            Time.timeScale = 1.0f;
		if (callback != null) 
		{
			callback ();
		}

        // Action is re-entered after the callback, as in the simulation path.
        GameModel.GameStateActivate(GameModel.GameStateType.action);
    }

    /// <summary>
    /// Asks HeaderMenu to show a help entry and blocks input until it calls OnHelpOK back. Skipped
    /// while simulating.
    /// </summary>
    public void ShowHelp(HeaderMenu.HelpID helpID)
    {
        if(GameModel.isSimulating)
            return;

        blockedInput = true;
        showingHelp = true;
        HeaderMenu.ShowHelp(helpID, OnHelpOK);
    }

    /// <summary>
    /// Help dismissed: clears the block that ShowHelp set, including any untimed block set before
    /// it.
    /// </summary>
    public void OnHelpOK()
    {
        blockedInput = false;
        showingHelp = false;
    }

    /// <summary>
    /// Swipe to the next hand card, wrapping around; it needs side 0's turn, no block, a shown hand
    /// card and at least two cards. handIndex ends at the shown card's index plus 1. In a four-card
    /// hand, showing index 3 gives 4, which wraps to 0.
    /// </summary>
    public void OnSwipeLeft(float y)
    {
        if(blockedInput || GameModel.CurSide() != 0 || clickedCard == null || !GameModel.HandContains(clickedCard) || GameModel.HandCount() <= 1)
            return;

        int handIndex = 1;
        for(int i = 0; i < GameModel.HandCount(); i++)
        {
            if(clickedCard == GameModel.GetHand(i))
                break;
            handIndex++;
        }
        if(handIndex == GameModel.HandCount())
            handIndex = 0;

        ShowCard(GameModel.GetHand(handIndex));
    }

    /// <summary>
    /// Swipe to the previous hand card, wrapping around, with the same preconditions. Counting down
    /// from the end leaves handIndex at the shown card's index minus 1. In a four-card hand,
    /// showing index 0 gives -1, which wraps to 3.
    /// </summary>
    public void OnSwipeRight(float y)
    {
        if(blockedInput || GameModel.CurSide() != 0 || clickedCard == null || !GameModel.HandContains(clickedCard) || GameModel.HandCount() <= 1)
            return;

        int handIndex = GameModel.HandCount() - 2;
        for(int i = GameModel.HandCount() - 1; i >= 0; i--)
        {
            if(clickedCard == GameModel.GetHand(i))
                break;
            handIndex--;
        }
        if(handIndex == -1)
            handIndex = GameModel.HandCount() - 1;

        ShowCard(GameModel.GetHand(handIndex));
    }
    #endregion
}
