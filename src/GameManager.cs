/*
 * Keeps one persistent GameManager that holds the player's account state (starter decks, card
 * library, merchant stock and prices, money, crystals, level, rating), turns raw touches into
 * swipe and mouse-style messages, and runs the server exchanges as coroutines. Most requests are
 * built as newline-separated key=value text. DoPost puts the login and platform fields from
 * GetFormData in front of that text, AES-encrypts the result into a URL query, and leaves the
 * decrypted reply in postMessage for the calling coroutine to parse line by line. A successful
 * login replaces the default encryption key with a session key and token sent by the server, and
 * Update refreshes that session every five minutes. Multiplayer, tournament and draft flows share
 * static fields such as mid, tid, mpHistory and tournamentInfo. Scene changes requested through
 * LoadScene are delayed by a countdown that Update runs down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System;
using System.Text.RegularExpressions;

/// <summary>
/// One instance is created on demand by Instance and kept across scene loads; per-account data
/// lives in instance fields, while session, match and tournament data are mostly static fields
/// shared by every caller.
/// </summary>
public class GameManager : MonoBehaviour {
    /// <summary>
    /// Parameterless callback kept in the single callbackFunction slot; OnMessageOK and _ChooseHero
    /// invoke it and then set the slot back to null.
    /// </summary>
    public delegate void CallbackFunction();
    /// <summary>
    /// RecordMove turns each value into a history prefix: sacrifice S, cast C, attack A and target
    /// T, each followed by a card code, and endTurn the two letters ET.
    /// </summary>
    public enum MoveTypeEnum {
        sacrifice,
        cast,
        attack,
        target,
        endTurn
    }

    private static GameManager _instance;
    /// <summary>
    /// _instance is assigned only in this getter, so the first access builds a new GameObject with
    /// this component and runs Init. Init runs after _instance is set, so the Instance calls made
    /// during Init (such as SetDefaultStore) get this object and do not create a second one.
    /// </summary>
    public static GameManager Instance {
        get {
            if (_instance == null) {
                Debug.Log("Creating new GameManager object...");
                GameObject gameObject = new GameObject("GameManager");
                _instance = gameObject.AddComponent<GameManager>();
                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Static flags for the session. isOffline starts true, and while it is true Login,
    /// LoginRefresh, the EndGame methods and GetStatus return at once, and deck saves write only to
    /// PlayerPrefs. DoPost sets wasKickedOut when a KO reply forces the player back to Login.
    /// </summary>
    public static bool showedTapJoyFeatured = false;
    public static int showTapJoyFeaturedDelay = 0;
    public static bool showingTapJoyBanner = false;
    public static bool wasKickedOut = false;
    public static bool isOffline = true;
    
    // memory of card assets
    public static AssetBundle cardAssetBundle = null;

    /// <summary>
    /// Card lists hold card numbers, and a repeated number means several copies. Public getters
    /// hand out copies of these lists, while login, refresh, purchases and sales edit them in
    /// place.
    /// </summary>
    private List<int> enemyDeck;
    private List<int> playerDeck;
    private List<int> library;
    /// <summary>
    /// Both tables map a boxed int card number to a boxed int count or price. Readers cast the
    /// value back to int, so every value stored here must be an int.
    /// </summary>
    private Hashtable merchantInventory;
    private Hashtable merchantPrice;

    /// <summary>
    /// Screen rectangles in GUI coordinates (origin at the top left) that CheckTaps treats as menu
    /// buttons. A touch inside one skips the raycast, and the list is cut back to its 30 newest
    /// entries after each CheckTaps pass.
    /// </summary>
    public static List<Rect> buttons = new List<Rect>();

    /// <summary>
    /// Starting account values. They stay in use only until _Login, _LoginRefresh, PlayOffline or
    /// _EndGame write the values from the server or from PlayerPrefs.
    /// </summary>
    public int playerMoney = 520;
    public int playerShadowCrystals = 90;
    public int playerExp;
    public int playerLevel = 1;
    public int playerRating;
    public bool loggedOn;
    
    // ** DRAW AND WAIT **
    public DateTime lastLogin;
    /// <summary>
    /// lastLogin, on the line above, is the time base for the five-minute session refresh in
    /// Update; _Login and _LoginRefresh also reset it.
    /// </summary>
    public DateTime lastTapjoy;
    // ** DRAW AND WAIT END **
    
    private GameObject callbackObject;
    /// <summary>
    /// A single slot shared by all flows, so starting a new flow overwrites or clears the callback
    /// of an earlier one. callbackObject is the GameObject that _Login sends OnLogin to.
    /// </summary>
    private CallbackFunction callbackFunction;
    public static UserRankingInfo rankingInfo;
    public static bool isServerProcessing;
    /// <summary>
    /// deckID and deckName are read by the parameterless UpdateServerDeck, which stores both in
    /// PlayerPrefs, and deckID is also read by DeleteDeckOnServer.
    /// </summary>
    public static int deckID;
    public static string deckName;

    /// <summary>
    /// login and password go into every DoPost request through GetFormData, and _Login replaces
    /// them only after a successful login. The password field is sent as given, under the md key.
    /// </summary>
    public string login = "beta";
    public string playerName = string.Empty;
    public string playerId = "1";
    public string password = "<DEFAULT_PASSWORD_MD5>";
    /// <summary>
    /// loginToken is empty until _Login succeeds and is added in clear text to every request URL.
    /// loginKey is the AES key text; Init and _Login set it to defaultKey. Its UTF-8 bytes become
    /// the key, so the string must encode to 16, 24 or 32 bytes.
    /// </summary>
    private string loginToken = string.Empty;
    private string loginKey = string.Empty;
    private string defaultKey = "<DEFAULT_AES_KEY_32_CHARACTERS_>";

    /// <summary>
    /// DoPost writes its final result here, and each caller reads it right after its yield on
    /// DoPost. A second request that finishes in between replaces the text, because every request
    /// shares this one field.
    /// </summary>
    public string postMessage = string.Empty;
    /// <summary>
    /// Init overwrites gameSpeed from PlayerPrefs key "speed" (default 2) and chatEnabled from
    /// "chat" (default 1). A chatEnabled value of 1 lets _LobbyPing show incoming chat lines as
    /// notifications.
    /// </summary>
    public float gameSpeed = 1f;
    public string gameRecord = string.Empty;
    public int chatEnabled = 1;
    public string friend_name = string.Empty;

    /// <summary>
    /// Swipe thresholds in pixels at base scale. CheckTaps doubles them when the screen is exactly
    /// 960 wide, so a horizontal swipe there needs more than 200 pixels of travel.
    /// </summary>
    private int swipeLength = 100;
    private int swipeVariance = 30;
    /// <summary>
    /// Drag state shared with the card objects. While isCardDraging is set, CheckTaps skips swipe
    /// detection and forwards end and move events to cardDragingObj. touchIndex records which touch
    /// last hit a collider. LoadScene resets all three.
    /// </summary>
    public static GameObject cardDragingObj;
    public static bool  isCardDraging = false;
    public static int touchIndex = -1;

    /// <summary>
    /// Start position and start time of one finger's current touch, written when the touch begins
    /// and compared when it ends.
    /// </summary>
    public class TouchInfo {
        public Vector2 touchPosition;
        public bool swipeComplete;
        public float timeSwipeStarted;
    }

    /// <summary>
    /// Indexed by fingerId, so only fingers 0 to 4 are tracked and CheckTaps skips higher ids. Each
    /// slot is created the first time its finger appears.
    /// </summary>
    private TouchInfo[] touchInfoArray = new TouchInfo[5];

    // ***** MULTIPLAYER VARIABLES *****
    public static int mid = 0;
    /// <summary>
    /// mid (above) is the current match id, qid is sent with end-of-game reports, and tid is the
    /// tournament id. Zero means none. A non-zero mid makes RecordMove post moves, makes LobbyChat
    /// go through the server, and lets EndGame* fill mpVictor.
    /// </summary>
    public static int qid = 0;
    public static int tid = 0;
    
    /// <summary>
    /// _LobbyPing and a confirmed _LobbyRecordMove set lastMpPing to the current time.
    /// </summary>
    public static DateTime lastMpPing;
    public static DateTime lastMpMove;
    /// <summary>
    /// Counts the draw prompts shown by _LobbyPing, which stops asking after three; nothing in this
    /// class resets it.
    /// </summary>
    public static int drawOffers;
    /// <summary>
    /// _LobbyList rebuilds mpGames, and LobbyJoinGame and the join coroutines index into it, so a
    /// gameIndex must refer to the list as last loaded.
    /// </summary>
    public static List<MPGameInfo> mpGames = new List<MPGameInfo>();
    /// <summary>
    /// _LoadAllFriend clears and rebuilds this list, giving each entry the state "friend",
    /// "waiting" or "confirm".
    /// </summary>
    public static List<FriendInfo> friends = new List<FriendInfo>();
    /// <summary>
    /// Set when the server answers a join with anything other than "joined". Observers do not
    /// report game ends or react to draw offers.
    /// </summary>
    public static bool mpIsObserving = false;
    /// <summary>
    /// Match snapshot copied from each successful _LobbyPing. Every method that starts or joins a
    /// match resets these fields first, so a new match begins with no history, no chat and no
    /// victor.
    /// </summary>
    public static string mpState = string.Empty;
    public static string mpName1 = string.Empty;
    public static string mpDeck1 = string.Empty;
    public static string mpName2 = string.Empty;
    public static string mpDeck2 = string.Empty;
    public static string mpTurn = string.Empty;
    public static string mpHistory = string.Empty;
    /// <summary>
    /// RecordMove adds 2 for each move it records, whatever the move type.
    /// </summary>
    public static int mpTurnIndex = 0;
    public static string mpVictor = string.Empty;
    /// <summary>
    /// mpChatLines is the number of chat lines already taken from the server. It is sent with pings
    /// and chat posts, and _LobbyPing raises it by the number of lines it reads. mpChatText keeps
    /// every line received or posted locally.
    /// </summary>
    public static int mpChatLines = 0;
    public static List<string> mpChatText = new List<string>();

    /// <summary>
    /// _Login and _LoginRefresh set the counts. The showed flags make each popup appear at most
    /// once while the app runs.
    /// </summary>
    public static int unreadMessages = 0;
    public static int friendRequests = 0;
    public static bool showedUnreadMessages = false;
    public static bool showedFriendRequests = false;

    // ***** DECK REVIEW VARIABLES *****
    public static List<string> savedDecks = new List<string>();
    /// <summary>
    /// _LoadDeck clears all three lists but fills only savedDecks, with one raw reply line per
    /// deck.
    /// </summary>
    public static List<string> savedDecksName = new List<string>();
    public static List<int> savedDecksID = new List<int>();

    // ***** SCREEN MANAGER OBJECT *****
    public static GameObject screenManagerObject = null;

    // ***** TOURNAMENT VARIABLES *****
    public static TournamentInfo tournamentInfo = new TournamentInfo();
    /// <summary>
    /// tournamentInfo is overwritten field by field by _TournamentUpdate. While
    /// stopUpdateTournament is true, TournamentUpdate starts no new update; _LobbyStartTournament
    /// sets it for the length of the start request.
    /// </summary>
    public static int mpTurnTime = 60;
    private static bool stopUpdateTournament = false;
    public static bool isTourObserving = false;
    public static bool enableTournament = true;

    /// <summary>
    /// LoadScene stores the target here and starts the countdown that Update runs down before
    /// loading. _LobbyPing also uses nextSceneName to decide whether to read chat lines.
    /// </summary>
    public static string nextSceneName = string.Empty;
    public float loadSceneCountdown;

    /// <summary>
    /// GetStatus resets this text, and _GetStatus replaces it with the whole status.php reply and
    /// saves it to PlayerPrefs.
    /// </summary>
    public static string statusText = "Contacting server...";

    /// <summary>
    /// GetGUISkin loads these skins the first time it needs them and keeps them for the rest of the
    /// run.
    /// </summary>
    public static GUISkin guiSkin = null;
    public static GUISkin guiSkin960 = null;
    public static GUISkin guiSkin2048 = null;

    /// <summary>
    /// Left empty: setup happens in Init, which the Instance getter calls right after adding the
    /// component.
    /// </summary>
    public void Awake() {
    }

    /// <summary>
    /// Encrypts with whatever loginKey is current, so the same text gives different output before
    /// and after a successful login.
    /// </summary>
    public static string Encrypt(string s) {
        return Instance.aes_encrypt(s);
    }
    /// <summary>
    /// AES through RijndaelManaged with its default 128-bit block, CBC mode and PKCS7 padding. The
    /// key is the UTF-8 bytes of loginKey and the IV the UTF-8 bytes of a constant string, which
    /// must come to 16 bytes.
    /// </summary>
    private string aes_encrypt(string s)
    {
        Encoding encoding = Encoding.UTF8;
        byte[] key = encoding.GetBytes(loginKey);
        byte[] iv = encoding.GetBytes("<AES_IV_16BYTES>");

        string result;

        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Mode = CipherMode.CBC;
        rijndaelManaged.Padding = PaddingMode.PKCS7;

        using (MemoryStream memStr = new MemoryStream())
        {
            // The nested usings dispose StreamWriter, then CryptoStream, then the encryptor.
            // Disposing the CryptoStream writes the final padded block, so reading memStr before
            // these usings close would return short ciphertext.
            using (ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor(key, iv))
            using (CryptoStream cryptStr = new CryptoStream(memStr, encryptor, CryptoStreamMode.Write))
            using (StreamWriter stmWriter = new StreamWriter(cryptStr))
                stmWriter.Write(s);

            // Base64 of the ciphertext. For example, the 5-byte text "hello" pads to one 16-byte
            // block, which gives 24 Base64 characters.
            result = Convert.ToBase64String(memStr.ToArray());
        }

        // Clear the RijndaelManaged class.
        rijndaelManaged.Clear();
        return result;
    }

    /// <summary>
    /// Decrypts with the current loginKey, so it reads only data encrypted under that same key.
    /// </summary>
    public static string Decrypt(string s) {
        return Instance.aes_decrypt(s);
    }
    /// <summary>
    /// Reverses aes_encrypt: Base64-decodes, then decrypts with the same key, IV, mode and padding.
    /// Bad Base64, a wrong key and bad padding all land in the catch, so callers get the fixed
    /// error text instead of an exception.
    /// </summary>
    private string aes_decrypt(string s)
    {
        Encoding encoding = Encoding.UTF8;
        byte[] key = encoding.GetBytes(loginKey);
        byte[] iv = encoding.GetBytes("<AES_IV_16BYTES>");

        string result;

        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        rijndaelManaged.Mode = CipherMode.CBC;
        rijndaelManaged.Padding = PaddingMode.PKCS7;

        try {
            using (MemoryStream memStr = new MemoryStream(Convert.FromBase64String(s)))
            using (ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor(key, iv))
            using (CryptoStream cryptStr = new CryptoStream(memStr, decryptor, CryptoStreamMode.Read))
            using (StreamReader stmReader = new StreamReader(cryptStr))
                result = stmReader.ReadToEnd();
        }
        catch (Exception) {
            // This text starts with "Error", which _PurchasePack and _ValidateIPhoneIAP test for.
            // Other callers treat it as a non-OK reply and usually show it to the player.
            result = "Error: bad server response";
            Debug.Log("*** BAD RESPONSE " + s);
        }

        // Clear the RijndaelManaged class.
        rijndaelManaged.Clear();
        return result;
    }

    /// <summary>
    /// Returns an empty string until _Login succeeds, so requests sent before login carry an empty
    /// token parameter.
    /// </summary>
    public static  string GetToken() {
        return  Instance.loginToken;
    }

    // check if tab touch Menu buttons 
	private bool IsButtonTap(Vector2 tap) {
   
        // Touch positions have their origin at the bottom left and GUI rectangles at the top left,
        // so y is flipped first. For example, with a 640-pixel-high screen a touch at y=600 is
        // tested at y=40.
        for (int i = 0; i < buttons.Count; i++) {
            Vector2 changeTap = tap;
            changeTap.y = Screen.height - tap.y;
            if (buttons[i].Contains(changeTap)) {
                return true;
            }
        }
        return false;
    }
		
    /// <summary>
    /// Called from LateUpdate. For each touch it records the start, checks for a swipe when the
    /// touch ends, skips touches over menu buttons, and otherwise raycasts from the main camera to
    /// send OnMouseDown on touch-down and OnMouseUp on a short tap. While a card is being dragged
    /// it forwards end and move events to the dragged card.
    /// </summary>
    public void CheckTaps() {

        // Scale 2 only when the width is exactly 960; other large screens keep the base thresholds
        // here.
        int screenScale = 1;
        if (Screen.width == 960) {
            screenScale = 2;
        }
        int scale = GetGUIScale();

        // These locals hide the fields of the same name. swipeVariance is recomputed from each
        // touch below, so only swipeLength keeps its scaled value.
        int swipeLength = this.swipeLength * screenScale;
        float swipeVariance = this.swipeVariance * screenScale;

        for (int i = 0; i < Input.touchCount; i++) {
            Touch T = Input.GetTouch(i);

            // Fingers above 4 have no slot in touchInfoArray and are ignored completely.
            if (T.fingerId > 4) {
                continue;
            }

            // lazy allocation of touch information
            if (touchInfoArray[T.fingerId] == null)
                touchInfoArray[T.fingerId] = new TouchInfo();

            // By default we haven't done a swipe
            bool swipeChecked = false;

            // If a touch has just started...
            if (T.phase == TouchPhase.Began) {
                // The start position is what the swipe and tap tests below measure from.
                // timeSwipeStarted is stored here but not read in this class.
                touchInfoArray[T.fingerId].touchPosition = T.position;
                touchInfoArray[T.fingerId].timeSwipeStarted = Time.time;
            }
            else if (T.phase == TouchPhase.Ended || T.phase == TouchPhase.Canceled) {
                // Swipes are not checked during a card drag, so a long drag does not also fire a
                // screen swipe.
                if (!isCardDraging) {
                    // ...compare the current touch position to the original, taking smallest axis into account...
                    float deltaX = T.position.x - touchInfoArray[T.fingerId].touchPosition.x;
                    float deltaY = T.position.y - touchInfoArray[T.fingerId].touchPosition.y;
                    float deltaXAbs = System.Math.Abs(deltaX);
                    float deltaYAbs = System.Math.Abs(deltaY);

                    // The allowed cross-axis drift is half the larger movement. Example: dx=150,
                    // dy=60 gives a variance of 75; 150 > 100 and 60 < 75, so it is a horizontal
                    // swipe. With dy=80 the test 80 < 75 fails and no swipe is reported.
                    if (deltaXAbs > deltaYAbs) {
                        swipeVariance = deltaXAbs/2;
                    }
                    else {
                        swipeVariance = deltaYAbs/2;
                    }

                    // A positive deltaX means the finger moved right. The argument sent is the end
                    // y converted to GUI coordinates, and DontRequireReceiver means no error if
                    // the screen manager has no handler.
                    if (deltaXAbs > swipeLength && deltaYAbs < swipeVariance) {
                        if (deltaX > 0) {
                            if (screenManagerObject) {
                                screenManagerObject.SendMessage("OnSwipeRight", Screen.height - T.position.y, SendMessageOptions.DontRequireReceiver);
                            }
                        }
                        else {
                            if (screenManagerObject) {
                                screenManagerObject.SendMessage("OnSwipeLeft", Screen.height - T.position.y, SendMessageOptions.DontRequireReceiver);
                            }
                        }
                        swipeChecked = true;
                    }
                    else if (deltaYAbs > swipeLength && deltaXAbs < swipeVariance) {
                        // A vertical swipe sends no message. It only marks the touch as swiped so
                        // the tap check below does not also send OnMouseUp.
                        swipeChecked = true;
                    }
                }
            }

            // Touches over registered menu buttons stop here, after any swipe message has already
            // been sent, so they never reach the scene raycasts.
            if (IsButtonTap(T.position)) {
                continue;
            }

            // On touch-down, the first collider under the finger gets OnMouseDown. touchIndex
            // stores the loop index i, not the fingerId.
            if (T.phase == TouchPhase.Began) {
                Ray ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(i).position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit)) {
                    touchIndex = i;
                    hit.transform.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (T.phase == TouchPhase.Ended && !swipeChecked && !isCardDraging) {
                // ...compare the current touch position to the original, taking smallest axis into account...
                float deltaX = T.position.x - touchInfoArray[T.fingerId].touchPosition.x;
                float deltaY = T.position.y - touchInfoArray[T.fingerId].touchPosition.y;
                float deltaXAbs = System.Math.Abs(deltaX);;
                float deltaYAbs = System.Math.Abs(deltaY);;
                
                // A tap is a touch that moved less than 40 pixels on both axes. This fixed limit
                // is not scaled for 960-wide screens. Example: a touch that moved 30 by 10 sends
                // OnMouseUp to whatever the raycast hits.
                swipeVariance = 40;

                if (deltaXAbs < swipeVariance && deltaYAbs < swipeVariance) {
                    Ray ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(i).position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit)) {
                        hit.transform.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            else if (T.phase == TouchPhase.Ended || T.phase == TouchPhase.Canceled) {
                // This branch is reached for touches that ended as swipes or during a drag, and
                // for cancelled touches. Only touch index 0 ends a drag, by sending OnMouseUp to
                // the dragged card.
                if (i == 0) {
                    if (isCardDraging) {
                        cardDragingObj.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                    }
                }
            } 
            else if (T.phase == TouchPhase.Moved && isCardDraging) {
                // While a drag is active, each frame with movement sends OnMouseEnter to the
                // dragged card, which is how it learns about drag motion from touches.
                cardDragingObj.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
            }            
             
        }

        // refresh the buttons array
        if (buttons.Count>30) {
            // Keeps the 30 most recent rectangles by removing from the front. For example, 45
            // entries drop the oldest 15.
            int removeCount = buttons.Count - 30;
            buttons.RemoveRange(0,removeCount);
        }
    }

    /// <summary>
    /// Taps are handled in LateUpdate, after the frame's Update calls have run.
    /// </summary>
    public void LateUpdate() {
        CheckTaps();
    
    }

    // Draw and Wait - Login refresh every 5 minutes
    public void Update() {
        // While logged on, a refresh starts once five minutes have passed since lastLogin. For
        // example, a login at 10:00 refreshes on the first frame after 10:05. lastLogin is reset
        // before the call so the next frame does not start a second refresh.
        if (loggedOn) {
            DateTime refreshTime = lastLogin.AddMinutes(5);
            if (DateTime.Now.CompareTo(refreshTime) > 0) {
                lastLogin = DateTime.Now;
                LoginRefresh();
            }
        }

        // LoadScene sets the countdown to 1.1 seconds. When it reaches zero the stored scene is
        // loaded, and going to "Login" also destroys the persistent HeaderMenu object.
        if (loadSceneCountdown > 0.0f) {
            loadSceneCountdown -= Time.deltaTime;
            if (loadSceneCountdown <= 0.0f) {
                Application.LoadLevel(nextSceneName);
                if (nextSceneName == "Login") {
                    Destroy(HeaderMenu.Instance.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Clears the static reference when the application quits.
    /// </summary>
    public void OnApplicationQuit() {
        _instance = null;
    }

    /// <summary>
    /// Runs once per created instance, from the Instance getter. It keeps the object alive across
    /// scene loads, sets the default encryption key, builds offline starter lists for the player
    /// deck, enemy deck and library, sets up the default store, and reads the saved speed and chat
    /// settings.
    /// </summary>
    private void Init() {
        Debug.Log("GameManager Init()");
		// Make the object kacking around in Hierarchy all the time. 
        DontDestroyOnLoad(base.gameObject);
        this.loginKey = this.defaultKey;

        // C# has no octal literals, so leading zeros do not change the value: 0091 is card 91.
        // Repeated numbers are extra copies of a card.
        int[] tempDeck = new int[] {
            0008, // SWORD OF JUSTICE
            0021, // ASH GOLEM
            0022, // ASH GOLEM
            0023, // ASH GOLEM
            0026, // FOREST KROGAN
            0030, // H2O GALEM
            0031, // H2O GOLEM
            0032, // H2O GOLEM
            0021, // ASH GOLEM
            0022, // ASH GOLEM
            0023, // ASH GOLEM
            0026, // FOREST KROGAN
            0030, // H2O GALEM
            0031, // H2O GOLEM
            0032, // H2O GOLEM
            0040, // GUST
            0091, // ALBINO WOLF
            0092, // ALBINO WOLF
            0093, // ALBINO WOLF
            0094, // ALBINO WOLF
            0095, // ALBINO WOLF
            0096, // ALBINO WOLF
            0097, // ALBINO WOLF
            0098, // ALBINO WOLF
            0099, // ALBINO WOLF
            0100, // ALBINO WOLF
            0091, // ALBINO WOLF
            0092, // ALBINO WOLF
            0093, // ALBINO WOLF
            0094, // ALBINO WOLF
            0095, // ALBINO WOLF
            0096, // ALBINO WOLF
            0097, // ALBINO WOLF
            0098, // ALBINO WOLF
            0099, // ALBINO WOLF
            0100, // ALBINO WOLF
            0131, // SPELLBOOK
            0132, // SPELLBOOK
            0133, // SPELLBOOK
            0134, // SPELLBOOK
            0135, // SPELLBOOK
            0151, // DOOM BINDING
            0152, // DOOM BINDING
            0153, // DOOM BINDING
            0154, // DOOM BINDING
            0155, // DOOM BINDING
            0157, // DRAGON HUNTER
        };
        // Each list copies its array, so reusing tempDeck for the next array does not affect lists
        // already built.
        playerDeck = new List<int>(tempDeck);

        tempDeck = new int[] {
            0015, // PIRANHA
            0041, // RICKY THE SAILOR
            0042, // RICKY THE SAILOR
            0043, // RICKY THE SAILOR
            0044, // RICKY THE SAILOR
            0045, // RICKY THE SAILOR
            0047, // SANTA HALEY
            0048, // SANTA HALEY
            0049, // SANTA HALEY
            0041, // RICKY THE SAILOR
            0042, // RICKY THE SAILOR
            0043, // RICKY THE SAILOR
            0044, // RICKY THE SAILOR
            0045, // RICKY THE SAILOR
            0047, // SANTA HALEY
            0048, // SANTA HALEY
            0049, // SANTA HALEY
            0071, // RATLING
            0072, // RATLING
            0073, // RATLING
            0074, // RATLING
            0075, // RATLING
            0077, // WITCH OF LOST WILLCOCK
            0078, // WITCH OF LOST WILLCOCK
            0079, // WITCH OF LOST WILLCOCK
            0080, // WITCH OF LOST WILLCOCK
            0071, // RATLING
            0072, // RATLING
            0073, // RATLING
            0074, // RATLING
            0075, // RATLING
            0077, // WITCH OF LOST WILLCOCK
            0078, // WITCH OF LOST WILLCOCK
            0079, // WITCH OF LOST WILLCOCK
            0080, // WITCH OF LOST WILLCOCK
            0141, // CULTIST
            0142, // CULTIST
            0151, // DOOM BINDING
            0152, // DOOM BINDING
            0153, // DOOM BINDING
            0154, // DOOM BINDING
            0155, // DOOM BINDING
        };
        enemyDeck = new List<int>(tempDeck);

        tempDeck = new int[] {
            0005, // HYPNOTIC FINGERS X2
            0005,
            0008, // SWORD OF JUSTICE
            0015, // PIRANHA
            0021, // ASH GOLEM X3
            0022,
            0023,
            0026, // FOREST KROGAN
            0030, // H2O GOLEM
            0032, // EARTH GOLEM

            0021, // ASH GOLEM X3
            0022,
            0023,
            0026, // FOREST KROGAN
            0030, // H2O GOLEM
            0032, // EARTH GOLEM

            0021, // ASH GOLEM X3
            0022,
            0023,
            0026, // FOREST KROGAN
            0030, // H2O GOLEM
            0032, // EARTH GOLEM

            0041, // RICKY THE SAILOR X6
            0042,
            0043,
            0044,
            0045,
            0047,
            0048,
            0049, // SANTA HALEY

            0071, // RATLING X10
            0072,
            0073,
            0074,
            0075,
            0076,
            0077,
            0078,
            0079,
            0080, // WITCH OF LOST WILLCOCK


            0091, // ALBINO WOLF X10
            0092,
            0093,
            0094,
            0095,
            0096,
            0097,
            0098,
            0099,
            0100, // DHAL

            0141, // TAURUS CULTIST
            0142, // CENTAUR CULTIST
            0157, // DRAGON HUNTER
        };
        library = new List<int>(tempDeck);

        // Must run after _instance is set, because SetDefaultStore goes through Instance; the
        // getter assigns _instance before calling Init.
        SetDefaultStore();
        // Saved settings replace the field defaults; a missing "speed" key gives 2, not the
        // field's 1.
        this.gameSpeed = PlayerPrefs.GetFloat("speed", 2);
        this.chatEnabled = PlayerPrefs.GetInt("chat", 1);
    }

    /// <summary>
    /// Returns a copy, so changes by the caller do not touch the stored deck; SetPlayerDeck is the
    /// way to change it.
    /// </summary>
    public static List<int> GetPlayerDeck() {
        return new List<int>(Instance.playerDeck);
    }

    /// <summary>
    /// Picks the deck string of the seat whose name matches playerName, falling back to seat 1 for
    /// an observer. Entries that are not numbers are skipped, so "12,abc,,40" gives [12, 40] and an
    /// empty string gives an empty list.
    /// </summary>
    public static List<int> GetMPPlayerDeck() {
        string deckCSV = string.Empty;
        if (mpName1 == Instance.playerName) {
            deckCSV = mpDeck1;
        }
        else if (mpName2 == Instance.playerName) {
            deckCSV = mpDeck2;
        }
        else {
            deckCSV = mpDeck1;
        }

        string[] tempDeck = deckCSV.Split(',');
        List<int> cards = new List<int>();
        for (int i = 0; i < tempDeck.Length; i++) {
            int card;
            if (Int32.TryParse(tempDeck[i], out card)) {
                cards.Add(card);
            }
        }
        return cards;
    }

    /// <summary>
    /// Mirror of GetMPPlayerDeck: returns the other seat's deck, and an observer gets seat 2.
    /// </summary>
    public static List<int> GetMPEnemyDeck() {
        string deckCSV = string.Empty;
        if (mpName1 == Instance.playerName) {
            deckCSV = mpDeck2;
        }
        else if (mpName2 == Instance.playerName) {
            deckCSV = mpDeck1;
        }
        else {
            deckCSV = mpDeck2;
        }

        string[] tempDeck = deckCSV.Split(',');
        List<int> cards = new List<int>();
        for (int i = 0; i < tempDeck.Length; i++) {
            int card;
            if (Int32.TryParse(tempDeck[i], out card)) {
                cards.Add(card);
            }
        }
        return cards;
    }

    /// <summary>
    /// Replaces the deck with a copy and saves it through the parameterless UpdateServerDeck, which
    /// also stores the static deckID and deckName. The callback runs once the save message is
    /// answered.
    /// </summary>
    public static void SetPlayerDeck(List<int> deck, CallbackFunction callback) {
        Instance.playerDeck = new List<int>(deck);
        Instance.callbackFunction = callback;
        Instance.StartCoroutine(Instance.UpdateServerDeck());
    }

    /// <summary>
    /// Saves under an explicit deck id and sends no deck name.
    /// </summary>
    public static void SetPlayerDeck(List<int> deck, int deckId, CallbackFunction callback) {
        Instance.playerDeck = new List<int>(deck);
        Instance.callbackFunction = callback;
        Instance.StartCoroutine(Instance.UpdateServerDeck(deckId, string.Empty));
    }

    /// <summary>
    /// An id of -1 makes UpdateServerDeck leave out the deckID field and keep the stored id, while
    /// the name is sent and stored.
    /// </summary>
    public static void InsertExtraDeck(List<int> deck, string deckName, CallbackFunction callback) {
        Instance.playerDeck = new List<int> (deck);
        Instance.callbackFunction = callback;
        Instance.StartCoroutine (Instance.UpdateServerDeck(-1, deckName));
    }
    
    /// <summary>
    /// Writes the deck to PlayerPrefs, then, when online, posts it to update_deck.php with a
    /// checksum. Offline it only shows a saved message. The callback stored by the public wrappers
    /// is run through OnMessageOK.
    /// </summary>
    private IEnumerator UpdateServerDeck(int deckIDInput, string deckName)
    {
        StringBuilder builder = new StringBuilder();
        // Joins card numbers with commas and no trailing comma; for example [8, 21, 22] becomes
        // "8,21,22", and an empty deck becomes "".
        for (int i=0; i<playerDeck.Count; i++) {
            builder.Append(playerDeck[i]);
            if (i != playerDeck.Count-1) {
                builder.Append(",");
            }
        }
        string deckCSV = builder.ToString();

        PlayerPrefs.SetString("deck",deckCSV);
       
        // A negative id leaves the stored "deckID" key as it was, and an empty name leaves
        // "deckName" as it was.
        if (deckIDInput >= 0) {
            PlayerPrefs.SetString("deckID",deckIDInput.ToString());
        }
        if (!string.IsNullOrEmpty(deckName)) {
            PlayerPrefs.SetString ("deckName",deckName.ToString());
        }

        Debug.Log("UpdateServerDeck with "+deckCSV);
        
        // The spinner is shown only for the server path and hidden again once DoPost finishes.
        if (!isOffline) {
            HeaderMenu.DisplayServerMessage(true);
            
            string formData = "deck="+deckCSV+"\n";
            if (deckIDInput >= 0) {
                formData = formData+"deckID="+deckIDInput+"\n";
            }
            if (!string.IsNullOrEmpty (deckName)) {
                formData = formData+"deckName="+deckName+"\n";
            }
      
            
            // The checksum is the MD5 of "shadowera" followed by the experience value and the deck
            // text. For example, exp 150 and deck "8,21" hash "shadowera1508,21". There is no
            // newline after this last field.
            formData = formData + "data="+Md5Sum("shadowera"+playerExp+deckCSV);
            yield return StartCoroutine(DoPost("update_deck.php",formData));
            string message = Instance.postMessage;

            HeaderMenu.DisplayServerMessage(false);
                    
            // On KO, DoPost has already logged the player out and scheduled the Login scene, so
            // nothing else is done here.
            if (message.StartsWith("KO")) {
                // server is dead - handled in DoPost()
            }
            else {
                OnMessageOK ();
                Debug.Log("GameManager.UpdateServerDeck: "+message);
                if (message.StartsWith("OK")) {
                    OnMessageOK();
                }
                else {
                    HeaderMenu.ShowMessageOK(message, OnMessageOK);
                }
            }
        }
        else {
            // Offline, only PlayerPrefs changed; the callback runs when the player dismisses this
            // message.
            HeaderMenu.ShowMessageOK("Your deck has been saved for offline play.",OnMessageOK);
        }
    }

    /// <summary>
    /// Deletes the deck whose id is in the static deckID; playerDeck is used only for the checksum.
    /// </summary>
    public static void DeleteDeckOnServer(CallbackFunction callback) {
        Instance.callbackFunction = callback;
        Instance.StartCoroutine (Instance._DeleteDeckOnServer(deckID));
    }

    /// <summary>
    /// Removes the saved deck from PlayerPrefs and, when online, sends deckID and a checksum with
    /// no deck field. The checksum is built from playerDeck exactly as UpdateServerDeck builds it.
    /// </summary>
    private IEnumerator _DeleteDeckOnServer(int deckIDInput)
    {
        string formData = string.Empty;

        StringBuilder builder = new StringBuilder();
        for (int i=0; i<playerDeck.Count; i++) {
            builder.Append(playerDeck[i]);
            if (i != playerDeck.Count-1) {
                builder.Append(",");
            }
        }
        string deckCSV = builder.ToString();
        // "deck" is always removed, but "deckID" only when the id is zero or more.
        PlayerPrefs.DeleteKey("deck");
        if ( deckIDInput >= 0) {
            PlayerPrefs.DeleteKey("deckID");
        }
        Debug.Log("Delete current deck (DeckID: "+deckID+")");
        
        if (!isOffline) {
            HeaderMenu.DisplayServerMessage(true);
            
            if (deckIDInput >= 0) {
                formData = formData + "deckID="+deckIDInput+"\n";
            }
            
            
            formData = formData + "data="+Md5Sum("shadowera"+playerExp+deckCSV);
            Debug.Log ("formData: "+formData);
            yield return StartCoroutine(DoPost("update_deck.php",formData));
            string message = Instance.postMessage;

            HeaderMenu.DisplayServerMessage(false);
                    
            if (message.StartsWith("KO")) {
                // server is dead - handled in DoPost()
            }
            else {
                OnMessageOK ();
                if (message.StartsWith("OK")) {
                    OnMessageOK();
                }
                else {
                    HeaderMenu.ShowMessageOK(message, OnMessageOK);
                }
            }
        }
        else {
            HeaderMenu.ShowMessageOK("Your deck has been saved for offline play.",OnMessageOK);
        }
    }

    public static void InsertAIDeck(string deck) {
        Instance.StartCoroutine(Instance._InsertAIDeck(deck));
    }

    public static void GetAIDeck() {
        Instance.StartCoroutine(Instance._GetAIDeck());
    }

    /// <summary>
    /// Common fields that DoPost puts before every request's own fields. Each ends with a newline,
    /// so the caller's fields follow directly. The platform is taken from the first matching
    /// branch, with "unknown" when none match.
    /// </summary>
    public static string GetFormData()
    {
        string formData = "login="+Instance.login+"\n";
        formData = formData + "md="+Instance.password+"\n";
        formData = formData + "v="+BuildConfig.version+"\n";
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            formData = formData + "platform=iPhone\n";
        }
        else if (Application.platform == RuntimePlatform.Android) {
            formData = formData + "platform=Android\n";
        }
        else if (Application.isWebPlayer ||
            Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.WindowsWebPlayer ) {
            formData = formData + "platform=Web\n";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer ) {
            formData = formData + "platform=PC\n";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer ) {
            formData = formData + "platform=Mac\n";
        }
        else {
            formData = formData + "platform=unknown\n";
        }

        formData = formData + "width="+Screen.width+"\n";
        formData = formData + "height="+Screen.height+"\n";
        // Random.Range with int arguments excludes the maximum, so rand is between 0 and 99998.
        formData = formData + "rand="+UnityEngine.Random.Range(0, 99999)+"\n"; // Added to make every request unique.
        return formData;
    }

    /// <summary>
    /// Builds the GET URL used by _Login. edatasize is the Base64 length before escaping, and
    /// EscapeURL is needed because Base64 can contain '+', '/' and '='.
    /// </summary>
    public static string GetPostURL(string phpFile, string formData) {
        string edata = Encrypt(formData);
        int edatasize = edata.Length;
        string postUrl = BuildConfig.url+"/"+phpFile+"?edatasize="+edatasize+"&token="+GetToken()+"&edata="+WWW.EscapeURL(edata);
        return postUrl;
    }

    /// <summary>
    /// Saves the deck together with the static deckID and deckName into PlayerPrefs, but sends only
    /// the deck and checksum to the server. Its reply handling is the same as the two-argument
    /// overload.
    /// </summary>
    private IEnumerator UpdateServerDeck()
    {
        string formData = string.Empty;

        StringBuilder builder = new StringBuilder();
        for (int i=0; i<playerDeck.Count; i++) {
            builder.Append(playerDeck[i]);
            if (i != playerDeck.Count-1) {
                builder.Append(",");
            }
        }
        string deckCSV = builder.ToString();
        // deckName.ToString() throws if deckName is still null, which stops the coroutine before
        // anything is sent.
        PlayerPrefs.SetString("deck",deckCSV);
        PlayerPrefs.SetString("deckID",deckID.ToString());
        PlayerPrefs.SetString ("deckName",deckName.ToString());

        Debug.Log("UpdateServerDeck with "+deckCSV);

        if (!isOffline) {
            HeaderMenu.DisplayServerMessage(true);

            formData = formData + "deck="+deckCSV+"\n";

            formData = formData + "data="+Md5Sum("shadowera"+playerExp+deckCSV);
            yield return StartCoroutine(DoPost("update_deck.php",formData));
            string message = Instance.postMessage;

            HeaderMenu.DisplayServerMessage(false);
                    
            if (message.StartsWith("KO")) {
                // server is dead - handled in DoPost()
            }
            else {
                OnMessageOK ();
                Debug.Log("GameManager.UpdateServerDeck: "+message);
                if (message.StartsWith("OK")) {
                    OnMessageOK();
                }
                else {
                    HeaderMenu.ShowMessageOK(message, OnMessageOK);
                }
            }
        }
        else {
            HeaderMenu.ShowMessageOK("Your deck has been saved for offline play.",OnMessageOK);
        }
    }

    // ***** ENEMY DECKS *****
    public static List<int> GetEnemyDeck() {
        // Returns a copy of the enemy deck chosen by SetEnemyDeck or built by Init.
        return new List<int>(Instance.enemyDeck);
    }

    /// <summary>
    /// Picks a preset deck by hero number (5, 6, 7, 8, 15, 16, 19 or 20). Any other number keeps
    /// the empty array, so the enemy deck becomes empty.
    /// </summary>
    public static void SetEnemyDeck(int heroNumber) {
        int[] tempDeck = new int[] {};
        switch(heroNumber) {
            case 5:
                tempDeck = new int[] {
                    0005, // HYPNOTIC FINGERS
                    0021, // ASH GOLEM X2
                    0022,
                    0022, // ASH GOLEM X2
                    0023,
                    0023, // FOREST KROGAN X2
                    0026,
                    0026, // WOLVERIAN LANCERS X2
                    0029,
                    0030, // H2O GOLEM X2
                    0030,
                    0031, // EARTH GOLEM
                    0032, // AIR GOLEM

                    0071, // RATLING X2
                    0071,
                    0072, // RATLING X3
                    0073,
                    0073, // RATLING X3
                    0074,
                    0074, // RATLING X3
                    0075,
                    0075, // RATLING X3
                    0076,
                    0076, // WITCH OF LOST WILLCOCK X3
                    0077,
                    0079, // WITCH OF LOST WILLCOCK X2
                    0079,
                    0080, // GRAVEYARD PORTAL

                    0131, // SPELLBOOK
                    0133, // SPELLBOOK
                    0134, // SPELLBOOK
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;

            case 6:
                tempDeck = new int[] {
                    0006, // LIGHTNING BOLT
                    0021, // ASH GOLEM X2
                    0022,
                    0022, // ASH GOLEM X2
                    0023,
                    0023, // FOREST KROGAN X2
                    0026,
                    0026, // WOLVERIAN LANCERS X2
                    0029,
                    0030, // H2O GOLEM X2
                    0030,
                    0031, // EARTH GOLEM
                    0032, // AIR GOLEM

                    0071, // RATLING X2
                    0071,
                    0072, // RATLING X4
                    0072,
                    0072,
                    0072,
                    0073, // RATLING X2
                    0073,
                    0074, // RATLING X2
                    0074,
                    0075, // RATLING X2
                    0075,
                    0076, // RATLING X2
                    0076,
                    0077, // WITCH OF LOST WILLCOCK
                    0079, // WITCH OF LOST WILLCOCK X2
                    0079,

                    0131, // SPELLBOOK
                    0133, // SPELLBOOK
                    0134, // SPELLBOOK
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;

            case 7:
                tempDeck = new int[] {
                    0007, // SILVER ARCHER'S ARROW
                    0021, // ASH GOLEM X2
                    0022,
                    0022, // ASH GOLEM X3
                    0022,
                    0023, // ASH GOLEM X2
                    0023,
                    0026, // FOREST KROGAN X3
                    0026,
                    0026,
                    0029, // WOLVERIAN LANCERS X2
                    0030, // H2O GOLEM X2
                    0030,
                    0031, // EARTH GOLEM
                    0032, // AIR GOLEM

                    0091, // ALBINO WOLF
                    0091,
                    0092,
                    0092,
                    0092,
                    0093,
                    0094,
                    0094,
                    0099,
                    0099,
                    0100,

                    0131, // SPELLBOOK
                    0133, // SPELLBOOK
                    0134, // SPELLBOOK
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;

            case 8:
                tempDeck = new int[] {
                    0008, // SWORD OF JUSTICE
                    0022, // ASH GOLEM X3
                    0022,
                    0022,
                    0023, // ASH GOLEM X4
                    0023,
                    0023,
                    0023,
                    0026, // FOREST KROGAN X3
                    0026,
                    0026,
                    0030,
                    0030,
                    0032,
                    0032,
                    0040, // GUST

                    0092, // ALBINO WOLF X4
                    0092,
                    0092,
                    0092,
                    0093, // ALBINO WOLF X2
                    0093,
                    0094, // ALBINO WOLF X3
                    0094,
                    0094,
                    0098, // ALBINO WOLF X2
                    0098,
                    0099, // ALBINO WOLF X4
                    0099,
                    0099,
                    0099,
                    0100, // ALBINO WOLF

                    0131, // SPELLBOOK
                    0133, // SPELLBOOK
                    0134, // SPELLBOOK
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;

            case 15:
                tempDeck = new int[] {
                    0015, // PIRANHA
                    0043, // RICKY THE SAILOR X2
                    0043,
                    0045, // RICKY THE SAILOR X2
                    0045,
                    0047, // SANTA HALEY X3
                    0047,
                    0047,
                    0048, // SANTA HALEY X3
                    0048,
                    0048,
                    0049, // SANTA HALEY X2
                    0049,
                    0050, // PALATINE X2
                    0050,

                    0071, // RATLING X2
                    0072,
                    0072, // RATLING X2
                    0073,
                    0073, // RATLING X2
                    0074,
                    0075, // RATLING X2
                    0075,
                    0077, // WITCH OF LOST WILLCOCK X2
                    0077,
                    0078, // WITCH OF LOST WILLCOCK X2
                    0078,
                    0079, // WITCH OF LOST WILLCOCK
                    0080, // WITCH OF LOST WILLCOCK X2
                    0080,

                    0141, // TAURUS CULTIST
                    0142, // CENTAUR CULTIST
                    0151, // DOOM BINDING
                    0152, // DOOM BINDING
                    0153, // SLAM
                    0154, // INFERNO
                    0155, // DOOM BINDING
                };
            break;

            case 16:
                tempDeck = new int[] {
                    0016, // FIREFLY
                    0041, // RICKY THE SAILOR X4
                    0041,
                    0041,
                    0041,
                    0042, // RICKY THE SAILOR X4
                    0042,
                    0042,
                    0042,
                    0043, // RICKY THE SAILOR X2
                    0043,
                    0044, // RICKY THE SAILOR X2
                    0044,
                    0049, // SANTA HALEY X2
                    0049,

                    0071, // RATLING X4
                    0071,
                    0071,
                    0071,
                    0074, // RATLING X4
                    0074,
                    0074,
                    0074,
                    0076, // RATLING
                    0077, // WITCH OF LOST WILLCOCK X2
                    0077,
                    0078, // WITCH OF LOST WILLCOCK X2
                    0078,
                    0079, // WITCH OF LOST WILLCOCK X3
                    0079,
                    0079,

                    0141, // TAURUS CULTIST
                    0142, // CENTAUR CULTIST
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;

            case 19:
                tempDeck = new int[] {
                    0019, // PIRANHA
                    0041, // RICKY THE SAILOR X4
                    0041,
                    0041,
                    0041,
                    0042, // RICKY THE SAILOR X4
                    0042,
                    0042,
                    0042,
                    0043, // RICKY THE SAILOR X2
                    0043,
                    0044, // RICKY THE SAILOR X2
                    0044,
                    0049, // SANTA HALEY X2
                    0049,

                    0121, // STAR FALTI
                    0122, // STAR FALTI
                    0123, // STAR FALTI
                    0124, // STAR FALTI X4
                    0124,
                    0124,
                    0124,
                    0125, // STAR FALTI X4
                    0125,
                    0125,
                    0125,
                    0126, // STAR FALTI
                    0127, // STAR FALTI
                    0128, // STAR FALTI
                    0129, // STAR FALTI X4
                    0129,
                    0129,
                    0129,
                    0130, // STAR FALTI

                    0141, // TAURUS CULTIST
                    0142, // CENTAUR CULTIST
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;

            case 20:
                tempDeck = new int[] {
                    0020, // SUN ORB
                    0041, // RICKY THE SAILOR X4
                    0041,
                    0041,
                    0041,
                    0042, // RICKY THE SAILOR X4
                    0042,
                    0042,
                    0042,
                    0043, // RICKY THE SAILOR X2
                    0043,
                    0044, // RICKY THE SAILOR X2
                    0044,
                    0049, // SANTA HALEY X2
                    0049,

                    0121, // STAR FALTI
                    0122, // STAR FALTI
                    0123, // STAR FALTI
                    0124, // STAR FALTI X4
                    0124,
                    0124,
                    0124,
                    0125, // STAR FALTI X4
                    0125,
                    0125,
                    0125,
                    0126, // STAR FALTI
                    0127, // STAR FALTI
                    0128, // STAR FALTI
                    0129, // STAR FALTI X4
                    0129,
                    0129,
                    0129,
                    0130, // STAR FALTI

                    0141, // TAURUS CULTIST
                    0142, // CENTAUR CULTIST
                    0151, // DOOM BINDING
                    0154, // DOOM BINDING X2
                    0154,
                    0155, // DOOM BINDING
                };
            break;
        }
        // The preset is copied into a new list, so later changes to the enemy deck do not affect
        // the arrays.
        Instance.enemyDeck = new List<int>(tempDeck);
    }

    /// <summary>
    /// Replaces the enemy deck with the numbers parsed from a comma-separated string, skipping
    /// entries that are not numbers; "5,x,21" gives [5, 21].
    /// </summary>
    public static void SetEnemyDeck(string deck) {
        Instance.enemyDeck = new List<int>();
        string[] tempDeck = deck.Split(',');
        Instance.enemyDeck.Clear();
        for (int i = 0; i < tempDeck.Length; i++) {
            int card;
            if (Int32.TryParse(tempDeck[i], out card)) {
                Instance.enemyDeck.Add(card);
            }
        }
    }

    /// <summary>
    /// Experience needed for the next level: 50·n² + 200·n + 100 with n = curLevel − 1, truncated
    /// down to a multiple of 100. Level 1 needs 100, level 3 gives 700, and level 4 gives 1150,
    /// which becomes 1100.
    /// </summary>
    public static int ExpForNextLevel(int curLevel) {
        int level = curLevel-1;
        int retVal = (50*level*level+200*level+100);
        retVal = (int)(retVal/100.0f)*100;
        return retVal;
    }

    /// <summary>
    /// Returns a copy of the library; purchases, sales, login and refresh change the stored list
    /// itself.
    /// </summary>
    public static List<int> GetPlayerLibrary() {
        return new List<int>(Instance.library);
    }

    /// <summary>
    /// Counts the copies of one card number in the library, for example 3 when it appears three
    /// times; 0 when it is absent.
    /// </summary>
    public static int GetLibraryCount(int cardNumber) {
        int retVal = 0;
        for (int i = 0; i < Instance.library.Count; i++) {
            if (Instance.library[i] == cardNumber) {
                retVal = retVal + 1;
            }

        }
        return retVal;

    }

    // ***** LOGIN/AUTHENTICATION *****
    public static void Login(string name, string password, GameObject callback) {
        // Does nothing offline. Otherwise it stores the GameObject that will receive OnLogin with
        // either "OK" or an error text.
        if (isOffline) return;

        Instance.callbackObject = callback;
        Instance.StartCoroutine(Instance._Login(name, password));
    }

    public static void LoginRefresh() {
        // Called by Update every five minutes while logged on; does nothing offline.
        if (isOffline) return;

        Instance.StartCoroutine(Instance._LoginRefresh());
    }

    /// <summary>
    /// Re-reads the account state through DoPost with no extra fields. On OK the reply lines are: 1
    /// library, 2 deck, 3 merchant stock, 4 merchant prices, 5 money, 6 crystals, 7 exp, 8 level, 9
    /// rating, 10 name, 11 player id, 12 unread messages, 13 friend requests, 14 resources version.
    /// Most values are also saved to PlayerPrefs for PlayOffline.
    /// </summary>
    private IEnumerator _LoginRefresh() {
     
        lastLogin = DateTime.Now;

        yield return StartCoroutine(DoPost("login_refresh.php", string.Empty));

        string message = postMessage;

        // On KO, DoPost has already logged out; other non-OK replies are ignored by a refresh.
        if (postMessage.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (postMessage.StartsWith("OK")) {
            string[] lines = message.Split('\n');
               
            Debug.Log("*** Login refresh OK");
            string[] libraryStr = lines[1].Split(',');
            library.Clear();
            for (int i = 0; i < libraryStr.Length; i++) {
                int val;
                if (Int32.TryParse(libraryStr[i], out val)) {
                    library.Add(val);
                }
            }
            PlayerPrefs.SetString("library",lines[1]);

            string[] deckStr = lines[2].Split(',');
            playerDeck.Clear();
            for (int i = 0; i < deckStr.Length; i++) {
                int val;
                if (Int32.TryParse(deckStr[i], out val)) {
                    playerDeck.Add(val);
                }
            }
            PlayerPrefs.SetString("deck",lines[2]);

            string[] invStr = lines[3].Split(',');
            for (int i = 0; i < invStr.Length; i++) {
                int cardNo = i;
                // Position i in the list is the card number, but positions from 201 up are moved
                // up by 9800. Position 201 becomes card 10001 and 350 becomes 10150, matching the
                // second range that GetMerchantStore scans. Entries that are not numbers leave the
                // old value.
                if (cardNo >= 201) cardNo += 9800;
                int val;
                if (Int32.TryParse(invStr[i], out val)) {
                    merchantInventory[cardNo] = val;
                }
            }

            string[] priceStr = lines[4].Split(',');
            for (int i = 0; i < priceStr.Length; i++) {
                int cardNo = i;
                if (cardNo >= 201) cardNo += 9800;
                int val;
                if (Int32.TryParse(priceStr[i], out val)) {
                    merchantPrice[cardNo] = val;
                }
            }

            int money;
            if (Int32.TryParse(lines[5], out money)) {
                playerMoney = money;
            }
            PlayerPrefs.SetString("money",lines[5]);

            int crystals;
            if (Int32.TryParse(lines[6], out crystals)) {
                playerShadowCrystals = crystals;
            }
            PlayerPrefs.SetString("crystals",lines[6]);
   
            int exp;
            if (Int32.TryParse(lines[7], out exp)) {
                playerExp = exp;
            }
            PlayerPrefs.SetString("exp",lines[7]);

            int level;
            if (Int32.TryParse(lines[8], out level)) {
                playerLevel = level;
            }
            PlayerPrefs.SetString("level",lines[8]);

            int rating;
            if (Int32.TryParse(lines[9], out rating)) {
                playerRating = rating;
            }
            PlayerPrefs.SetString("rating",lines[9]);

            playerName = lines[10];
            PlayerPrefs.SetString("name",lines[10]);

            playerId = lines[11];

            // These use int.Parse, unlike the TryParse calls above. Text that is not a number
            // throws and ends the coroutine, so later lines in the reply are not applied.
            unreadMessages = int.Parse(lines[12]);
            friendRequests = int.Parse(lines[13]);

            // At most one popup per refresh, and unread messages come before friend requests. For
            // example, 1 gives "You have 1 new unread message." and 3 gives "messages".
            if (unreadMessages > 0 && !showedUnreadMessages) {
                showedUnreadMessages = true;
                string msg = "You have "+unreadMessages+" new unread message";
                if (unreadMessages > 1) {
                    msg = msg + "s";
                }
                msg = msg + ".";
                HeaderMenu.ShowMessageOK(msg,null);
            }
            else if (friendRequests > 0 && !showedFriendRequests) {
                showedFriendRequests = true;
                string msg = "You have "+friendRequests+" new friend request";
                if (friendRequests > 1) {
                    msg = msg + "s";
                }
                msg = msg + ".";
                HeaderMenu.ShowMessageOK(msg,null);
            }

            // When the server reports a different resources version, the player is logged out and
            // sent to Login. Unlike a KO in DoPost, wasKickedOut is set to false here.
            int newResourcesVersion = int.Parse(lines[14]);
            if (newResourcesVersion != BuildConfig.resourcesVersion) {

                loggedOn = false;
                LoadScene("Login");
                wasKickedOut = false;
            }
        }
    }

    /// <summary>
    /// Do the Post to the server and handle response. Should only be called from a co-routine.
    /// <remarks>
    /// Results of call are stored in the postMessage property of the GameManager instance.
    /// 
    /// Calling this function assumes that the caller will check postMessage.
    /// 
    /// There are three different server responses that are handled within this method:
    /// 1. KO - Postmessage will simply be returned
    /// 2. RT - This will retry the DoPost call before returning an error
    /// 3. OK - When server returns an OK, the response will be decrypted by this call and the postMessage will be set to the decrypted value.
    /// 
    /// If the server is returning an error code, then the caller should not expect the server response to have been decrypted.
    /// </remarks>
    /// </summary>
    /// <param name="phpFile">PHP file to call</param>
    /// <param name="formData">Form data to use in the call</param>
    public IEnumerator DoPost(string phpFile, string formData)
    {
        // Request text is the common fields followed by the caller's fields, so GetFormData's
        // trailing newline separates them.
        string fullFormData = GetFormData();
        fullFormData = fullFormData += formData;
        
        
        string edata = aes_encrypt(fullFormData);
        int edatasize = edata.Length;
        // The URL, including its random rand value, is built once, so every retry sends the same
        // ciphertext.
        string postUrl = BuildConfig.url+"/"+phpFile+"?edatasize="+edatasize+"&token="+GetToken()+"&edata=";
        postUrl = postUrl + WWW.EscapeURL(edata);
        int retries = 0;
        bool done = false;
        // At most four attempts (retries 0 to 3). A network error, a timeout or an RT reply counts
        // as one retry. KO and any other reply set done and end the loop.
        while (retries <= 3) {
            WWW www = new WWW(postUrl);
            // Each attempt may wait up to 20 seconds, checking every 0.1 seconds. A request still
            // running at the deadline is counted as failed below.
            DateTime timeout = DateTime.Now.AddSeconds(20);
            while (!www.isDone) {
                if (DateTime.Now.CompareTo(timeout) > 0) {
                    break;
                }
                yield return new WaitForSeconds (0.1f);
            }
            
            // A timed-out or failed request puts a readable error into postMessage. If it was the
            // last attempt, callers see that text, and it starts with "Error".
            if (!www.isDone || www.error != null) {
                postMessage = "Error contacting server. Please try again.";
                retries++;
            }
            else {
                postMessage = www.text;
                // KO replies are not decrypted, so callers test the raw "KO" prefix. Outside the
                // Login scene this logs the player out and schedules Login; in the Login scene it
                // only stops.
                if (postMessage.StartsWith("KO")) {
                    if (Application.loadedLevelName.ToLower () != "login") {
                        loggedOn = false;
                        LoadScene("Login");
                        done = true;
                        wasKickedOut = true;
                    }
                    else {
                        done = true;
                    }
                }
                else if (postMessage.StartsWith("RT")) {
                    // RT asks for another attempt; if every attempt gets RT, the check after the
                    // loop turns it into the error text.
                    Debug.Log ("*** Server wants a retry (RT)");
                    retries ++;
                }
                else {
                    // treat everything as done
                    done = true;
                    // Only replies that are neither KO nor RT are decrypted, so OK and server
                    // error texts reach callers as plain text. A reply that does not decrypt
                    // becomes the "Error: bad server response" text.
                    postMessage = aes_decrypt(www.text);
                }
            }
            
            // The WWW object of every attempt is disposed before the loop decides whether to try
            // again.
            www.Dispose ();
            if (done) {
                break;
            }
        }
        if (postMessage.StartsWith("RT")) {
            postMessage = "Error contacting server. Please try again.";
        }
    }
    private IEnumerator _Login(string name, string pwd) {
        // The login request is always encrypted with the default key, because the session key
        // arrives only in this reply. A failed login therefore also leaves the default key in
        // place.
        loginKey = defaultKey;
        lastLogin = DateTime.Now;

        // Builds the same fields as GetFormData, but with the typed name and password instead of
        // the stored login. It is sent with one direct WWW request, without DoPost's retry and KO
        // handling.
        string formData = "login="+name+"\n";
        formData = formData + "md="+pwd+"\n";
        formData = formData + "v="+BuildConfig.version+"\n";
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            formData = formData + "platform=iPhone\n";
        }
        else if (Application.platform == RuntimePlatform.Android) {
            formData = formData + "platform=Android\n";
        }
        else if (Application.isWebPlayer ||
            Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.WindowsWebPlayer ) {
            formData = formData + "platform=Web\n";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer ) {
            formData = formData + "platform=PC\n";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer ) {
            formData = formData + "platform=Mac\n";
        }
        else {
            formData = formData + "platform=unknown\n";
        }
        
        formData = formData + "width="+Screen.width+"\n";
        formData = formData + "height="+Screen.height+"\n";
        formData = formData + "rand="+UnityEngine.Random.Range(0, 99999)+"\n"; // Added to make every request unique to combat replay attacks

        // The token part of this URL is the current loginToken, which is empty on the first login.
        string postUrl = GetPostURL("login.php",formData);

     
        WWW www = new WWW(postUrl);
        // The 20-second limit counts from lastLogin, set at the start of this coroutine.
        DateTime timeout = lastLogin.AddSeconds(20);
        while (!www.isDone) {
            if (DateTime.Now.CompareTo(timeout) > 0 ) {
                break;
            }
            yield return new WaitForSeconds (0.1f);
        }

        string message;
        // On a network error or timeout, the receiver still gets OnLogin with the error text, so
        // the login screen can react either way.
        if (!www.isDone || www.error != null) {
            Debug.Log("*** Login error: "+www.error);
            if (!www.isDone) {
                Debug.Log("*** isDone == false");
            }
            else {
                Debug.Log("*** isDone == true");
            }
            message = "Error contacting server. Please try again.";
            if (callbackObject != null) {
                callbackObject.SendMessage("OnLogin",message);
            }
        }
        else {
            // The reply is decrypted with the default key. A wrong key or bad data gives the
            // "Error" text, which fails the OK test and goes to the error branch.
            message = aes_decrypt(www.text);
            if (message.StartsWith("OK")) {
                // The credentials are kept only after an OK, so later DoPost requests send the
                // name and password that succeeded.
                login = name;
                password = pwd;
                string[] lines = message.Split('\n');
               
                Debug.Log("*** Login OK");
                string[] libraryStr = lines[1].Split(',');
                library.Clear();
                for (int i = 0; i < libraryStr.Length; i++) {
                    int val;
                    if (Int32.TryParse(libraryStr[i], out val)) {
                        library.Add(val);
                    }
                }
                PlayerPrefs.SetString("library",lines[1]);

                string[] deckStr = lines[2].Split(',');
                playerDeck.Clear();
                for (int i = 0; i < deckStr.Length; i++) {
                    int val;
                    if (Int32.TryParse(deckStr[i], out val)) {
                        playerDeck.Add(val);
                    }
                }
                PlayerPrefs.SetString("deck",lines[2]);

                string[] invStr = lines[3].Split(',');
                for (int i = 0; i < invStr.Length; i++) {
                    int cardNo = i;
                    if (cardNo >= 201) cardNo += 9800;
                    int val;
                    if (Int32.TryParse(invStr[i], out val)) {
                        merchantInventory[cardNo] = val;
                    }
                }

                string[] priceStr = lines[4].Split(',');
                for (int i = 0; i < priceStr.Length; i++) {
                    int cardNo = i;
                    if (cardNo >= 201) cardNo += 9800;
                    int val;
                    if (Int32.TryParse(priceStr[i], out val)) {
                        merchantPrice[cardNo] = val;
                    }
                }

                int money;
                if (Int32.TryParse(lines[5], out money)) {
                    playerMoney = money;
                }
                PlayerPrefs.SetString("money",lines[5]);

                int crystals;
                if (Int32.TryParse(lines[6], out crystals)) {
                    playerShadowCrystals = crystals;
                }
                PlayerPrefs.SetString("crystals",lines[6]);
   
                int exp;
                if (Int32.TryParse(lines[7], out exp)) {
                    playerExp = exp;
                }
                PlayerPrefs.SetString("exp",lines[7]);

                int level;
                if (Int32.TryParse(lines[8], out level)) {
                    playerLevel = level;
                }
                PlayerPrefs.SetString("level",lines[8]);

                int rating;
                if (Int32.TryParse(lines[9], out rating)) {
                    playerRating = rating;
                }
                PlayerPrefs.SetString("rating",lines[9]);

                playerName = lines[10];
                PlayerPrefs.SetString("name",lines[10]);

                playerId = lines[11];
                BuildConfig.latestVersion = lines[12];

                // From here on, every DoPost request carries this token and is encrypted and
                // decrypted with this key, until the next login resets it.
                loginToken = lines[13];
                loginKey = lines[14];
                
                int temp;
                if (int.TryParse(lines[15], out temp)) {
                    unreadMessages = temp;
                }
                if (int.TryParse(lines[16], out temp)) {
                    friendRequests = temp;
                }
                if (int.TryParse(lines[17], out temp)) {
                    BuildConfig.resourcesVersion = temp;
                }
                
                // Setting loggedOn starts the five-minute refresh in Update.
                loggedOn = true;

                // The receiver gets just "OK" on success, not the whole reply.
                message = "OK";
                if (callbackObject != null) {
                    callbackObject.SendMessage("OnLogin",message);
                }
            }
            else {
                Debug.Log("Login error: "+message);
                if (callbackObject != null) {
                    callbackObject.SendMessage("OnLogin",message);
                }
            }
            www.Dispose ();
        }
        // The receiver is dropped after this single login attempt.
        callbackObject = null;
    }

    // ***** OFFLINE DECK SUPPORT *****
    public void PlayOffline() {
        // Restores what _Login and _LoginRefresh saved to PlayerPrefs. A missing key returns "",
        // which splits into one empty entry that fails TryParse, so the list comes out empty.
        // Missing number keys leave the current values. The merchant tables are not touched.
        string[] libraryStr = PlayerPrefs.GetString("library").Split(',');
        library.Clear();
        for (int i = 0; i < libraryStr.Length; i++) {
            int val;
            if (Int32.TryParse(libraryStr[i], out val)) {
                library.Add(val);
            }
        }
        string[] deckStr = PlayerPrefs.GetString("deck").Split(',');
        playerDeck.Clear();
        for (int i = 0; i < deckStr.Length; i++) {
            int val;
            if (Int32.TryParse(deckStr[i], out val)) {
                playerDeck.Add(val);
            }
        }
        int money;
        if (Int32.TryParse(PlayerPrefs.GetString("money"), out money)) {
            playerMoney = money;
        }
        int crystals;
        if (Int32.TryParse(PlayerPrefs.GetString("crystals"), out crystals)) {
            playerShadowCrystals = crystals;
        }
        int exp;
        if (Int32.TryParse(PlayerPrefs.GetString("exp"), out exp)) {
            playerExp = exp;
        }
        int level;
        if (Int32.TryParse(PlayerPrefs.GetString("level"), out level)) {
            playerLevel = level;
        }
        int rating;
        if (Int32.TryParse(PlayerPrefs.GetString("rating"), out rating)) {
            playerRating = rating;
        }
        playerName = PlayerPrefs.GetString("name");
        // Marks the session as logged on without a token or session key.
        loggedOn = true;
    }

    // Choose hero.
    public static  void ChooseHero(string name, int hero, CallbackFunction callback) {
        // The callback runs after the server reply unless the reply was KO.
        Instance.callbackFunction = callback;
        Instance.StartCoroutine(Instance._ChooseHero(name,hero));
    } 

    private IEnumerator _ChooseHero(string name, int hero) {
        string formData = string.Empty;
        formData = formData + "name="+name+"\n";
        formData = formData + "hero="+hero+"\n";
        yield return StartCoroutine(DoPost("create.php",formData));
        string serverResult = Instance.postMessage;
        if (serverResult.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else {
            if (serverResult.StartsWith("OK")) {
                string[] lines = serverResult.Split('\n');
                for (int i = 0; i < lines.Length; i++) {
                    Debug.Log(lines[i]);
                }
                   
                string[] libraryStr = lines[1].Split(',');

                playerName = name;
                library.Clear();
                playerDeck.Clear();
                for (int i = 0; i < libraryStr.Length; i++) {
                    int val;
                    if (Int32.TryParse(libraryStr[i], out val)) {
                        library.Add(val);
                        playerDeck.Add(val);
                    }
                    }
            }
            else {
                Debug.Log("Create error: "+serverResult);
            }

            // Runs for OK and for error replies, so the caller must check the account state
            // itself. Both callback slots are cleared afterwards.
            if (callbackFunction != null) {
                callbackFunction();
            }
        }
        callbackFunction = null;
        callbackObject = null;
    }

    // ***** MERCHANT *****    

    // ***** BUY PACKS *****
    public static  void PurchasePack(int cardNumber, CallbackFunction cbf) {
        // The callback is stored but not run by this flow; the result dialogs call
        // DoneServerProcessing instead.
        Instance.callbackFunction = cbf;
        Instance.StartCoroutine(Instance._PurchasePack(cardNumber));
    } 

    private IEnumerator _PurchasePack(int cardNumber) {
        string product = string.Empty;

        // Numbers 500 and 501 to 510 map to store product identifiers. Any other number is sent as
        // cardNumber − 600, so 612 sends product "12".
        if (cardNumber == 500) {
            product = "com.valnotec.shadowera.booster";
        }
        else if (cardNumber == 501) {
            product = "com.valnotec.shadowera.deck01";
        }
        else if (cardNumber == 502) {
            product = "com.valnotec.shadowera.deck02";
        }
        else if (cardNumber == 503) {
            product = "com.valnotec.shadowera.deck03";
        }
        else if (cardNumber == 504) {
            product = "com.valnotec.shadowera.deck04";
        }
        else if (cardNumber == 505) {
            product = "com.valnotec.shadowera.deck05";
        }
        else if (cardNumber == 506) {
            product = "com.valnotec.shadowera.deck06";
        }
        else if (cardNumber == 507) {
            product = "com.valnotec.shadowera.deck07";
        }
        else if (cardNumber == 508) {
            product = "com.valnotec.shadowera.deck08";
        }
        else if (cardNumber == 509) {
            product = "com.valnotec.shadowera.deck09";
        }
        else if (cardNumber == 510) {
            product = "com.valnotec.shadowera.deck10";
        }
        else {
            product = (cardNumber-600).ToString();
            
        }

        // Stays true until the player dismisses one of the dialogs below, which call
        // DoneServerProcessing. On KO no dialog is shown here.
        isServerProcessing = true;
        HeaderMenu.DisplayServerMessage(true);
        
            
        string formData = string.Empty;
        formData = formData + "product="+product+"\n";
        yield return StartCoroutine(DoPost("iap.php",formData));
        string serverResult = Instance.postMessage;

        HeaderMenu.DisplayServerMessage(false);        

        if (serverResult.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (serverResult.StartsWith("Error")) {
            // Covers both DoPost's network error and a failed decryption, since both texts start
            // with "Error".
            serverResult = "Error contacting server. Please try again";
            HeaderMenu.ShowMessageOK(serverResult,DoneServerProcessing);
        }

        else if (serverResult.StartsWith("OK")) {
            string[] lines = serverResult.Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }

            Merchant.SetOpenPackCards(lines[1]);
            Merchant.SwitchScene(MERCHANT_STATE.OPEN);
            HeaderMenu.ShowMessageOK("Thank you for your purchase! Your new cards will be revealed below.",DoneServerProcessing);
            LoginRefresh();
        }
        else {
            Debug.Log("Validation error: "+serverResult);
            HeaderMenu.ShowMessageOK(serverResult,DoneServerProcessing);
        }

        HeaderMenu.DisplayServerMessage(false);        
    }

    // ***** VALIDATE PURCHASE *****
    public static void ValidateIPhoneIAP(string receipt) {
        // Sends a purchase receipt to the server and grants the crystals it confirms.
        Instance.StartCoroutine(Instance._ValidateIPhoneIAP(receipt));
    }

    private IEnumerator _ValidateIPhoneIAP(string receipt) {
        isServerProcessing = true;
        HeaderMenu.DisplayServerMessage(true);
        string formData = string.Empty;
        formData = formData + "receipt="+receipt+"\n";
        // The check field is the MD5 of "shadowera" plus the current crystal count; with 90
        // crystals it hashes "shadowera90".
        formData = formData + "check="+Md5Sum("shadowera"+Instance.playerShadowCrystals)+"\n";

        yield return StartCoroutine(DoPost("iap.php",formData));
        string serverResult = Instance.postMessage;

        if (serverResult.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (serverResult.StartsWith("Error")) {
            serverResult = "Error contacting server. Please email your store receipt to support@cardgame-support.example";
            HeaderMenu.ShowMessageOK(serverResult,DoneServerProcessing);
        }

        else if (serverResult.StartsWith("OK")) {
            string[] lines = serverResult.Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }

            int val;
            if (Int32.TryParse(lines[1], out val)) {
                playerShadowCrystals += val;
            }
            
            HeaderMenu.ShowMessageOK("Thank you for your purchase! You have been granted "+lines[1]+" Shadow Crystals.",DoneServerProcessing);
        }
        else {
            Debug.Log("Validation error: "+serverResult);
            HeaderMenu.ShowMessageOK(serverResult,DoneServerProcessing);
        }

        HeaderMenu.DisplayServerMessage(false);
    }

    public static void DoneServerProcessing() {

        // Passed as the dismiss callback of the purchase dialogs so the processing flag clears
        // when the player closes them.
        isServerProcessing = false;
    }

    // ***** SERVER UTILITIES *****
    public static string Md5Sum(string strToEncrypt)
    {
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        // The input is lower-cased before hashing, so "ShadowEra…" in _EndGame hashes the same as
        // "shadowera…".
        byte[] bytes = ue.GetBytes(strToEncrypt.ToLower());
        
        // encrypt bytes
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);
        
        // Convert the encrypted bytes back to a string (base 16)
        string hashString = "";
        
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two lower-case hex digits; for example 0x0A becomes "0a". MD5's 16
            // bytes give 32 characters.
            hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }
        
        return hashString.PadLeft(32, '0');
    }

    // ***** CARD EXCHANGE *****
    public static int MerchantPrice(int cardNumber) {
        // Casts the stored object to int. A card number with no price entry has a null value, and
        // the cast throws. The default store prices cards 0 to 200, and login adds prices from the
        // server list.
        return (int)Instance.merchantPrice[cardNumber];
    }

    public static int MerchantInventory(int cardNumber) {
        // Returns 0 for card numbers with no stock entry instead of throwing.
        return Instance.merchantInventory.ContainsKey(cardNumber) ? (int)Instance.merchantInventory[cardNumber] : 0;
    }

    // get cards available for purchase
    public static List<int> GetMerchantStore() {
        List<int> cards = new List<int>();
        // Lists stocked cards in ascending order from the two ranges 1–200 and 10001–10150. Card 0
        // and numbers outside these ranges are never listed even when stocked.
        for (int i = 1; i <= 200; i++) {
            if (MerchantInventory(i) > 0) {
                cards.Add (i);
            }
        }
			
        for (int i = 10001; i <= 10150; i++) {
            if (MerchantInventory(i) > 0) {
                cards.Add (i);
            }
        }
        return cards;
    }

    // set default card exchange (for offline play)
    public static void SetDefaultStore() {
        // New tables replace whatever login loaded. Every card from 0 to 200 costs 100, and only
        // card 22 has stock, one copy.
        Instance.merchantInventory = new Hashtable();
        Instance.merchantPrice = new Hashtable();
        for (int i = 0; i < 201; i++) {
            Instance.merchantPrice[i]= 100;
        }
        Instance.merchantInventory[22] = 1; // start with only 1 Ash Golem
    }

    // get possets of the player
    public static int GetPlayerMoney() {
        // Simple getters for the current balance and crystals; login, refresh, trades and game
        // ends change them.
        return Instance.playerMoney;
    }

    public static int GetPlayerShadowCrystals() {
        return Instance.playerShadowCrystals;
    }

    // Buy card.
    public static void MerchantBuyCard(int cardNumber, int qty, CallbackFunction callback) {
        // The callback runs when the player dismisses the result message; on KO it is not called.
        Instance.callbackFunction = callback;
        Instance.StartCoroutine(Instance._BuyCard(cardNumber, qty));
    }
 
    /// <summary>
    /// Posts card and qty to buycard.php. On OK it updates local state the same way: money goes
    /// down by qty × price, the library gains qty copies, and stock goes down by qty. For example,
    /// 3 cards at 100 cost 300.
    /// </summary>
    private IEnumerator _BuyCard(int cardNumber, int qty) {

        HeaderMenu.DisplayServerMessage(true);
        
        string formData = string.Empty;
        
        Debug.Log("BuyCard " + cardNumber);
        formData = formData + "card="+cardNumber+"\n";
        formData = formData + "qty="+qty+"\n";
        yield return StartCoroutine(DoPost("buycard.php", formData));
        
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {              
            playerMoney = playerMoney - qty* MerchantPrice(cardNumber);
            for (int i = 0; i< qty; i++) {

                library.Add(cardNumber);
            }
            // Casts the stored stock value, so the card must already have a stock entry.
            merchantInventory[cardNumber] = (int)merchantInventory[cardNumber] - qty;
            if (qty == 1) {
                HeaderMenu.ShowMessageOK("The merchant grins as he hands you the card, and quickly pockets the gold.",OnMessageOK);
                }
            else {
                HeaderMenu.ShowMessageOK("The merchant grins as he hands you the cards, and quickly pockets the gold.",OnMessageOK);
                }

            }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
            }
    }

    /// <summary>
    /// Shared dismiss handler: runs the stored callback once and clears it, so a second call does
    /// nothing.
    /// </summary>
    public void OnMessageOK() {
        if (callbackFunction != null) {
            callbackFunction();
        }
        callbackFunction = null;
    }

    /// <summary>
    /// Called when the player accepts an opponent's draw offer from the _LobbyPing dialog; it moves
    /// the game to the tie state.
    /// </summary>
    public void OnOfferDrawOK() {
        Debug.Log("OnOfferDrawOK");
        GameModel.GameStateActivate(GameModel.GameStateType.tie);
    }

    public void OnOfferDrawCancel() {
        // Declining posts a chat line prefixed with the player's name, sent through the server
        // when a match is active.
        LobbyChat("Draw offer declined.");
        Debug.Log("OnOfferDrawCancel");
    }

    // Sell card.
    public static void MerchantSellCard(int cardNumber, int qty, CallbackFunction callback) {
        // The callback runs when the player dismisses the result message; on KO it is not called.
        Instance.callbackFunction = callback;
        Instance.StartCoroutine(Instance._SellCard(cardNumber, qty));
    }
 
    /// <summary>
    /// Posts card and qty to sellcard.php. On OK it credits half the price per card, removes copies
    /// from the library and returns them to the merchant's stock.
    /// </summary>
    private IEnumerator _SellCard(int cardNumber, int qty) {
        HeaderMenu.DisplayServerMessage(true);
        
        string formData = string.Empty;
        
        Debug.Log("SellCard " + cardNumber);
        formData = formData + "card="+cardNumber+"\n";
        formData = formData + "qty="+qty+"\n";
        yield return StartCoroutine(DoPost("sellcard.php", formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {              
            // Integer math: qty × price is computed first, then halved and rounded down; 3 cards
            // at 75 give 225 / 2 = 112.
            playerMoney = playerMoney + qty * MerchantPrice(cardNumber)/2;
            for (int i = 0; i< qty; i++) {
                // Each Remove takes out one copy; if the library holds fewer copies than qty, the
                // extra calls change nothing.
                library.Remove(cardNumber);
            }
            // Casts the stored stock value, so the card must already have a stock entry.
            merchantInventory[cardNumber] = (int)merchantInventory[cardNumber] + qty;
            if (qty == 1) {
                HeaderMenu.ShowMessageOK("The merchant eagerly grabs the card, and tosses you some gold.",OnMessageOK);
            }
            else {
                HeaderMenu.ShowMessageOK("The merchant eagerly grabs the cards, and tosses you some gold.",OnMessageOK);
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    // ***** LOAD SCENE *****
    public static void LoadScene(string sceneName) {
        // Does not load right away: it sets up the transition and leaves the load to the Update
        // countdown. Game time is set back to normal speed first.
        Time.timeScale = 1.0f;

        if (Application.loadedLevelName.ToLower() == "gameplay") {
            HeaderMenu.ClearNotifications();
        }

        // The current scene is compared in lower case, while the target name is compared exactly.
        // Music stops on moves into or out of Gameplay or Login, or out of Loading, except when
        // the target is Loading.
        if (Application.loadedLevelName.ToLower() == "gameplay" || Application.loadedLevelName.ToLower() == "login" || Application.loadedLevelName.ToLower() == "loading" || sceneName=="Gameplay" || sceneName=="Login") {
            // stop music
            if (sceneName != "Loading") {
                AudioManager.Instance.Stop();
            }
        }
        // For scenes other than login, choose and loading, the header is shown with a 2-second
        // loading countdown.
        if (Application.loadedLevelName.ToLower() != "login" && 
            Application.loadedLevelName.ToLower() != "choose" &&
            Application.loadedLevelName.ToLower() != "loading") {
            HeaderMenu.loadingCountdown = 2.0f;
            HeaderMenu.Instance.ShowHeader();
        }
        nextSceneName = sceneName;
        // 1.1 seconds before Update loads nextSceneName; calling again restarts the countdown and
        // replaces the target.
        Instance.loadSceneCountdown = 1.1f;
        isCardDraging = false;
        cardDragingObj = null;
        touchIndex = -1;
        
        
    }
    /// <summary>
    /// Coroutine version of the delayed load: waits the same 1.1 seconds, loads, destroys the
    /// header when going to Login, and clears drag state.
    /// </summary>
    public IEnumerator _LoadScene() {
        yield return new WaitForSeconds (1.1f);
        Application.LoadLevel(nextSceneName);
        if (nextSceneName == "Login") {
            Destroy (HeaderMenu.Instance.gameObject);
            }
        isCardDraging = false;
        cardDragingObj = null;
        touchIndex = -1;
    }
    
    // ***** GAME END *****
    public static void EndGameVictory() {
        // Offline games are not reported. In a match, the victor is set to this player only if no
        // victor is known yet.
        if (isOffline) return;

        Instance.callbackFunction = null;
        if (mid != 0 && mpVictor == string.Empty) {
            mpVictor = Instance.playerName;
        }
        Instance.StartCoroutine(Instance._EndGame("1"));
    }

    public static void EndGameLoss() {
        if (isOffline) return;

        Instance.callbackFunction = null;
        // "Somebody" stands for the unnamed winner. A tournament player who loses becomes an
        // observer.
        if (mid != 0 && mpVictor == string.Empty) {
            mpVictor = "Somebody";
        }
        if (!isTourObserving && tid != 0) {
            isTourObserving = true;
        }
        Instance.StartCoroutine(Instance._EndGame("0"));
    }

    public static void EndGameDraw() {
        if (isOffline) return;

        Instance.callbackFunction = null;
        // Marks the match as drawn when no victor is known yet, then reports result "2".
        if (mid != 0 && mpVictor == string.Empty) {
            mpVictor = "DRAW";
        }

        Instance.StartCoroutine(Instance._EndGame("2"));
    }

    /// <summary>
    /// Reports the result ("1" win, "0" loss, "2" draw) to endgame.php unless the player is only
    /// watching a match. On OK the reply lines are: 1 notification, 2 money, 3 exp, 4 level, 5
    /// rating, 6 crystals.
    /// </summary>
    private IEnumerator _EndGame(string result) {

        if (mid != 0 && mpIsObserving) {
            // DON'T send EndGame when observer says the game is over
        }
        else {
            string formData = string.Empty;
            formData = formData + "mid="+mid+"\n";
            formData = formData + "qid="+qid+"\n";
            formData = formData + "res="+result+"\n";
            formData = formData + "tid="+tid+"\n";
            formData = formData + "opponentInfo="+tournamentInfo.opponentInfo+"\n";
            // Md5Sum lower-cases the text first. With exp 150, result "1", mid 42 and qid 0 it
            // hashes "shadowera1501420".
            string data = Md5Sum("ShadowEra"+playerExp+result+mid+qid);
            HeaderMenu.DisplayServerMessage(true);
            
            formData = formData + "data="+data+"\n";
            yield return StartCoroutine(DoPost("endgame.php",formData));
            
            string message = Instance.postMessage;
            
            HeaderMenu.DisplayServerMessage(false);
            
            if (message.StartsWith("KO")) {
                // server is dead - handled in DoPost()
            }
            else if (message.StartsWith("OK")) {
                
                Debug.Log("*** EndGame OK");
                string[] lines = message.Split('\n');
                for (int i = 0; i < lines.Length; i++) {
                    Debug.Log(lines[i]);
                }

                // adjust player vars
                HeaderMenu.ShowNotification(lines[1]);
                int parsedInt;
                if (Int32.TryParse(lines[2], out parsedInt)) {
                    playerMoney = parsedInt;
                }
                if (Int32.TryParse(lines[3], out parsedInt)) {
                    playerExp = parsedInt;
                }
                if (Int32.TryParse(lines[4], out parsedInt)) {
                    int newLevel = parsedInt;
                    // The level-up notice appears only when the level goes up; the new level is
                    // stored either way.
                    if (newLevel > playerLevel) {
                        HeaderMenu.ShowNotification("You've Reached\nLevel "+newLevel);
                    }
                    playerLevel = newLevel;
                }
                if (Int32.TryParse(lines[5], out parsedInt)) {
                    // The rating notice appears only when the value changed.
                    if (playerRating != parsedInt) {
                        playerRating = parsedInt;
                        HeaderMenu.ShowNotification("New Rating: "+playerRating);
                    }
                }
                if (Int32.TryParse(lines[6], out parsedInt)) {
                    playerShadowCrystals = parsedInt;
                }

                // Level, rating and gold are reported to GameCenterBinding only when it is
                // available and the player is signed in.
                if (GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated()) {
                    GameCenterBinding.reportScore(playerLevel, "level");
                    GameCenterBinding.reportScore(playerRating, "rating");
                    GameCenterBinding.reportScore(playerMoney, "gold");
                }
            }
            else {
                HeaderMenu.ShowMessageOK(message,OnMessageOK);
                
            }
        }
    }

    // ***** MULTIPLAYER *****
    public static void RecordMove(MoveTypeEnum moveType, ShadowEraCard card) {
        // Each move is a prefix plus a card code, added to mpHistory. For example, casting the
        // card at index 3 and ending the turn adds "C3ET". With a match id the whole history is
        // then posted.
        string moveStr = string.Empty;
        switch(moveType) {
        case MoveTypeEnum.sacrifice:
            moveStr = "S" + Instance.CardToString(card);
            break;
        case MoveTypeEnum.target:
            moveStr = "T" + Instance.CardToString(card);
            break;
        case MoveTypeEnum.cast:
            moveStr = "C" + Instance.CardToString(card);
            break;
        case MoveTypeEnum.attack:
            moveStr = "A" + Instance.CardToString(card);
            break;
        case MoveTypeEnum.endTurn:
            moveStr = "ET";
            break;
        }
        mpHistory = mpHistory + moveStr;
        // Adds 2 for every move, including end of turn.
        mpTurnIndex += 2;

        if (mid != 0) {
            LobbyRecordMove();
        }
    }

    private string CardToString(ShadowEraCard card) {
        // Position of the card in GameModel.highlightedCards: 0–9 give a digit, 10 and up give
        // letters from 'A' (10 → A, 12 → C), and a missing card gives "-". Index 36 and above go
        // past 'Z' to other characters.
        int index = GameModel.highlightedCards.IndexOf(card);
        if (index >= 0 && index <= 9) {
            return string.Empty+index;
        }
        else if (index == -1) {
            return "-";
        }
        else {
            char c = (char)(65+(index-10));
            return string.Empty+c;
        }
    }

    public static void LobbyList(string searchString) {
        // Lists open games, or searches them when searchString is not empty, and refills mpGames.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LobbyList(searchString));
    }
 
    private IEnumerator _LobbyList(string searchString) {
        string formData = string.Empty;
        // Only an exactly empty string lists all games; any other text, even spaces, is sent as a
        // search.
        if (searchString == string.Empty) {
            formData = formData + "a=list\n";
        }
        else {
            formData = formData + "a=search\n";
            formData = formData + "search="+searchString+"\n";
        }
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            Debug.Log("*** Lobby List");
            List<string> _lines = new List<string>();
            // The last piece of the split is left out; it is empty when the reply ends with a
            // newline.
            for (int i=0; i<lines.Length-1;i++) {
                _lines.Add(lines[i]);
                    Debug.Log(lines[i].ToString());
            }

            int curLine = 1;
            int parsedInt;
            // If the count is not a number, mpGames keeps its old contents.
            if (Int32.TryParse(_lines[curLine++], out parsedInt)) {
                int count = parsedInt;
                mpGames.Clear();
                for (int i = 0; i < count; i++) { 
                    MPGameInfo mpgi = new MPGameInfo();
                    if (Int32.TryParse(_lines[curLine++], out parsedInt)) {
                        mpgi.id = parsedInt;
                    }
                    mpgi.state = _lines[curLine++];
                    mpgi.player1 = _lines[curLine++];
                    mpgi.rating1 = _lines[curLine++];
                    mpgi.player2 = _lines[curLine++];
                    mpgi.rating2 = _lines[curLine++];
                    mpgi.victor = _lines[curLine++];
                    mpgi.created = _lines[curLine++];
                    
                    // Version "1.25" gets no needPw or type lines and uses no password and a
                    // "normal" type by default.
                    if (BuildConfig.version != "1.25") {
                        mpgi.needPw = _lines[curLine++];
                        mpgi.type = _lines[curLine++];
                    }
                    else {
                        mpgi.needPw = "0";
                        mpgi.type = "normal";
                    }
                    mpGames.Add(mpgi);
                }
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Clears the match snapshot and chat before asking for a quick match, so nothing from an
    /// earlier match carries over.
    /// </summary>
    public static void LobbyQuickGame() {
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        Instance.StartCoroutine(Instance._LobbyQuickGame());
    }
 
    private IEnumerator _LobbyQuickGame() {
        string formData = string.Empty;
        formData = formData + "a=quick\n";
        
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            Debug.Log("*** Lobby Quick Game");
            Debug.Log (message);
            int parsedInt;
            if (Int32.TryParse(lines[1], out parsedInt)) {
                qid = 0;
                mid = parsedInt;
                mpIsObserving = false;
                LoadScene("Gameplay");
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }


    /// <summary>
    /// Same reset as LobbyQuickGame, and also leaves tournament observing.
    /// </summary>
    public static void LobbyCreateGame(string password) {
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        isTourObserving = false;
        Instance.StartCoroutine(Instance._LobbyCreateGame(password));


    }
 
    private IEnumerator _LobbyCreateGame(string password) {
        string formData = string.Empty;
        // The password goes into the p field. It is not stripped of newlines, so a newline in it
        // would start a new field.
        formData = formData + "a=create\np=";
        formData = formData + password + "\n";
        
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            Debug.Log("*** Lobby Quick Game");
            int parsedInt;
            if (Int32.TryParse(lines[1], out parsedInt)) {
                qid = 0;
                mid = parsedInt;
                mpIsObserving = false;
                LoadScene("Gameplay");
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Chooses the join request by game type. Normal or empty types, and any finished game, use the
    /// plain join. Types starting with "tournament" go to the tournament join, and "meltdown" to
    /// the meltdown join. Other types start nothing.
    /// </summary>
    public static void LobbyJoinGame(int gameIndex, string pw, string type) {
        Debug.Log ("LobbyJoinGame gameIndex "+gameIndex+" type '"+type+"'");
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        isTourObserving = false;
        if (type == "normal" || type == string.Empty || mpGames[gameIndex].state == "finished") {
            Instance.StartCoroutine(Instance._LobbyJoinGame(gameIndex,pw));
        }
        else if (type.StartsWith("tournament")) {
            Instance.StartCoroutine(Instance._LobbyJoinTournament(gameIndex,pw));
        }
        else if (type == "meltdown") {
            Instance.StartCoroutine(Instance._LobbyJoinMeltdown(gameIndex,pw));
        }
    }
 
    private IEnumerator _LobbyJoinGame(int gameIndex, string pw) {
        string formData = string.Empty;
        formData = formData + "a=join\n";
        formData = formData + "game_id="+mpGames[gameIndex].id+"\n";
        formData = formData + "p="+pw+"\n";
        
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        Debug.Log("*** Lobby Join Game: "+message);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }

            qid = 0;
            mid = mpGames[gameIndex].id;
            mpIsObserving = true;
            int curLine = 1;
            if (lines[curLine++] == "joined" ) {
                mpIsObserving = false;
            }
            LoadScene("Gameplay");
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Tournament join: on OK, the game id becomes both mid and tid, and the Tournaments scene
    /// opens at frame 0.
    /// </summary>
    private IEnumerator _LobbyJoinTournament(int gameIndex, string pw) {
        string formData = string.Empty;
        formData = formData + "a=join_tour\n";
        formData = formData + "game_id="+mpGames[gameIndex].id+"\n";
        formData = formData + "p="+pw+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {

            string[] lines = message.Split('\n');
            Debug.Log("*** Lobby Join Tournament");

            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }

            qid = 0;
            mid = mpGames[gameIndex].id;
            tid = mid;
            mpIsObserving = true;
            int curLine = 1;
            if (lines[curLine++] == "joined" ) {
                mpIsObserving = false;
            }
            Tournament.currentFrame = 0.0f;
            LoadScene("Tournaments");
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Meltdown join: a seated player goes to DraftMode to build a deck first, while an observer
    /// goes straight to Gameplay.
    /// </summary>
    private IEnumerator _LobbyJoinMeltdown(int gameIndex, string pw) {
        string formData = string.Empty;
        formData = formData + "a=join_meltdown\n";
        formData = formData + "game_id="+mpGames[gameIndex].id+"\n";
        formData = formData + "p="+pw+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        Debug.Log("*** LobbyJoinMeltdown Game");
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            
            string[] lines = message.Split('\n');
            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }
            qid = 0;
            mid = mpGames[gameIndex].id;
            mpIsObserving = true;
            int curLine = 1;
            if (lines[curLine++] == "joined" ) {
                mpIsObserving = false;
            }
            if (!mpIsObserving) {
                LoadScene("DraftMode");
            }
            else {
                LoadScene("Gameplay");
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    public static void LobbyPing() {
        // Polls the current match: state, names, decks, turn, history, victor and new chat lines.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LobbyPing());
    }
 
    /// <summary>
    /// On OK the reply lines are: 1 state, 2 name 1, 3 deck 1, 4 name 2, 5 deck 2, 6 turn, 7
    /// history, 8 victor, 9 new chat line count, then that many chat lines. mpChatLines tells the
    /// server which lines are new.
    /// </summary>
    private IEnumerator _LobbyPing() {
        string formData = "a=ping\n";
        formData = formData + "game_id="+mid+"\n";
        formData = formData + "chatlines="+mpChatLines+"\n";
        
      
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = postMessage;
        string[] lines = message.Split('\n');
        Debug.Log("*** Lobby Ping");
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            int curLine = 1;

            mpState = lines[curLine++];
            mpName1 = lines[curLine++];
            mpDeck1 = lines[curLine++];
            mpName2 = lines[curLine++];
            mpDeck2 = lines[curLine++];
            mpTurn = lines[curLine++];
            string givenHistory = lines[curLine++];
            // The local history is replaced only by a longer one from the server. Moves recorded
            // here and not yet confirmed stay when the server copy is shorter: local "C3ET" stays
            // against server "C3".
            if (givenHistory.Length > mpHistory.Length) {
                mpHistory = givenHistory;
            }
            mpVictor = lines[curLine++];
            
            // find out if we're in the Gameplay scene or loading into it
            lastMpPing = DateTime.Now;
            // Chat is read only in Gameplay or while loading into it. Otherwise mpChatLines is not
            // advanced, so the same lines come back on a later ping.
            if (nextSceneName == "Gameplay" || nextSceneName == string.Empty) {
                int newLines = int.Parse(lines[curLine++]);
                for (int i = 0; i < newLines; i++) {
                    string chatLine = lines[curLine++];
                    if (chatEnabled == 1 && mpState != "finished") {
                        HeaderMenu.ShowNotification(chatLine);
                    }

                    mpChatText.Add(chatLine);
                    // A line counts as a draw offer when it ends with ": offer draw" in any case,
                    // the player is seated, and fewer than three offers have been shown.
                    if (!mpIsObserving && chatLine.ToLower().EndsWith(": offer draw") && drawOffers < 3) {
                        // The line must start with the other seat's name, so the player's own
                        // offer does not prompt them.
                        if ((chatLine.StartsWith(mpName1) && playerName != mpName1) || (chatLine.StartsWith(mpName2) && playerName != mpName2)) {
                            HeaderMenu.ShowMessageOKCancel("Your opponent is offering you a draw. Accept?",OnOfferDrawOK,OnOfferDrawCancel,3.0f);
                            drawOffers++;
                        }
                    }
                }
                // Counts the lines read so the next ping asks only for newer ones.
                mpChatLines += newLines;
            }
        }
        else if (message.StartsWith("Unknown game id")) {
            // When the server no longer knows the match, everyone except the seat-1 player gets
            // the message and goes back to the lobby.
            if (Instance.playerName != mpName1) {
                HeaderMenu.ShowMessageOK(message,OnMessageOK);
                LoadScene("Lobby");
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        } 
    }

    public static void LobbyRecordMove() {
        // Posts the full move history for the current match.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LobbyRecordMove());
    }
 
    /// <summary>
    /// Sends the whole mpHistory, not just the last move, with an MD5 check of "shadowera" plus mid
    /// plus the history. For mid 42 and history "C3ET" it hashes "shadowera42c3et".
    /// </summary>
    private IEnumerator _LobbyRecordMove() {
        string formData = string.Empty;
        formData = formData + "a=cmd\n";
        formData = formData + "game_id="+mid+"\n";
        formData = formData + "cmd="+mpHistory+"\n";
        
        string checkStr = "shadowera"+mid+mpHistory;

        formData = formData + "data="+Md5Sum(checkStr)+"\n";

        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = postMessage;
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            Debug.Log("*** Lobby Record Move");
            lastMpPing = DateTime.Now;
        }
        else {
            // Any reply other than OK or KO shows the message, waits 2 seconds and starts a new
            // post. This repeats until OK or KO, and each new post sends mpHistory as it is at
            // that time.
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
            
            yield return new WaitForSeconds (2.0f);         
            LobbyRecordMove();
        } 
    }


    // ***** LOBBY CHAT *****
    public static void LobbyChat(string chatText) {
        Instance.callbackFunction = null;
        // Newlines are removed because form fields are separated by newlines; the sender's name is
        // then put in front.
        chatText = chatText.Replace("\n",string.Empty);
        chatText = Instance.playerName+": "+chatText;
        // With no match the line is shown and stored only here; in a match it goes to the server
        // and comes back through _LobbyPing.
        if (mid == 0) {
            HeaderMenu.ShowNotification(chatText);
            mpChatText.Add (chatText);
        }
        else {
            Instance.StartCoroutine(Instance._LobbyChat(chatText));
        }
    }
 
    private IEnumerator _LobbyChat(string chatText) {
        string formData = string.Empty;
        formData = formData + "a=chat\n";
        formData = formData + "game_id="+mid+"\n";
        formData = formData + "chattext="+chatText+"\n";
        formData = formData + "chatlines="+mpChatLines+"\n";
        
        // The reply is not checked; new chat arrives through the next ping.
        yield return StartCoroutine(DoPost("lobby.php",formData));
    }



    public static void LobbyLeaveGame() {
        // Leaves the current match and returns to the lobby on success.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LobbyLeaveGame());
    }
 
    private IEnumerator _LobbyLeaveGame() {
        string formData = string.Empty;
        formData = formData + "a=leave\n";
        formData = formData + "game_id="+mid+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        string message = postMessage;
        HeaderMenu.DisplayServerMessage(false);

        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            Debug.Log("*** Lobby Leave Game");
            LoadScene("Lobby");
        }
        else {
            // Any reply other than OK or KO shows this fixed text instead of the server's message.
            HeaderMenu.ShowMessageOK("The game has already started.",OnMessageOK);
        }
    }

    public static void LoadDeck() {
        // Loads the player's saved decks from load.php into savedDecks.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LoadDeck());
    }
 
    private IEnumerator _LoadDeck() {
        string formData = string.Empty;
        savedDecks.Clear();
        savedDecksID.Clear();
        savedDecksName.Clear(); 
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("load.php",formData));
        
        string message = postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            Debug.Log (message);
            int curLine = 1;
            int count = int.Parse(lines[curLine++]);
            for (int i = 0; i < count; i++) { 
                savedDecks.Add (lines[curLine++]);
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,null);
        }
    }

    public static bool CanBuyCard(int cardNumber) {
        // Card numbers up to 20 can always be bought.
        if (cardNumber <= 20) {
            // any base token can merchant any other base token
            return true;
        }
        for (int i=0; i<Instance.library.Count; i++) {
            // Any other card needs a library card numbered up to 20 or from 1001 to 1020 for which
            // ShadowEraCard.CheckCard accepts it. An empty library gives false.
            if (Instance.library[i] <= 20 || (Instance.library[i] >= 1001 && Instance.library[i] <= 1020)) {
                if (ShadowEraCard.CheckCard(Instance.library[i],cardNumber)) {
                    return true;
                }
            }
        }
        return false;
    }

    // ***** AI DECK LIMITATIONS *****
    public IEnumerator _InsertAIDeck(string AIdeck) {
        // Online, the deck is posted and the reply is not checked. PlayerPrefs gets the deck
        // either way, so the local copy is updated even when the post fails.
        if (!isOffline) {
            string formData = string.Empty;
            formData = formData + "action=Insert_AI_Deck\n";
            formData = formData + "deck=" + AIdeck + "\n";

            HeaderMenu.DisplayServerMessage(true);
            yield return StartCoroutine(DoPost("update_ai_deck.php", formData));
            HeaderMenu.DisplayServerMessage(false);
        }
        // Keeps the AI deck for _GetAIDeck to use offline.
        PlayerPrefs.SetString("AIDeck", AIdeck);
}


    /// <summary>
    /// Online it fetches the AI deck, and any reply except KO opens AIDeckBuilder. Only an OK reply
    /// sets deckAI and the saved copy, so other replies open the builder with an empty deck.
    /// Offline it opens the builder with the saved deck.
    /// </summary>
    public IEnumerator _GetAIDeck() {
        string deckCSV = PlayerPrefs.GetString("AIDeck", string.Empty);

        if (!isOffline) {
            string formData = string.Empty;
            formData += "action=Get_AI_Deck\n";
            // Cleared before the request so a failed fetch does not leave the previous deck
            // showing.
            AIDeckBuilder.deckAI = string.Empty;
            HeaderMenu.DisplayServerMessage(true);
            yield return StartCoroutine(DoPost("update_ai_deck.php",formData));
            string message = postMessage;
            HeaderMenu.DisplayServerMessage(false);

            if (message.StartsWith("KO")) {
                // server is dead - handled in DoPost()
            }
            else {
                string[] lines = message.Split('\n');
        
                Debug.Log("*** GetAIDeck");
                if (message.StartsWith("OK")) {
                    Debug.Log (lines[1]);
                    AIDeckBuilder.deckAI = lines[1];
                    PlayerPrefs.SetString("AIDeck", lines[1]);
                }
                LoadScene("AIDeckBuilder");
            }
        }
        else {
            AIDeckBuilder.deckAI = deckCSV;
            LoadScene("AIDeckBuilder");
        }
    }

    // ***** FRIEND MANAGER *****
    public static void AddFriend(string playerId, string friendName) {
        // The friend methods below each post one action (add, accept, deny, remove, cancel) to
        // friend.php with the player id and friend name.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._AddFriend(playerId,friendName));
    }

    /// <summary>
    /// OK is silent, KO has already been handled in DoPost, and any other reply is shown to the
    /// player. The friend list is not reloaded here; LoadAllFriend does that.
    /// </summary>
    private IEnumerator _AddFriend(string playerId, string friendName) {
        string formData = string.Empty;
        formData = formData + "a=add\n";
        formData = formData + "player_id="+playerId+"\n";
        formData = formData + "friend_name="+friendName+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("friend.php",formData));
        string message = postMessage;
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    public static void AcceptFriend(string playerId, string friendName) {
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._AcceptFriend(playerId,friendName));
    }

    /// <summary>
    /// Same pattern as _AddFriend with action "accept".
    /// </summary>
    private IEnumerator _AcceptFriend(string playerId, string friendName) {
        string formData = string.Empty;
        formData = formData + "a=accept\n";
        formData = formData + "player_id="+playerId+"\n";
        formData = formData + "friend_name="+friendName+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("friend.php",formData));
        string message = postMessage;
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    public static void DenyFriend(string playerId, string friendName) {
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._DenyFriend(playerId,friendName));
    }

    /// <summary>
    /// Same pattern as _AddFriend with action "deny".
    /// </summary>
    private IEnumerator _DenyFriend(string playerId, string friendName) {
        string formData = string.Empty;
        formData = formData + "a=deny\n";
        formData = formData + "player_id="+playerId+"\n";
        formData = formData + "friend_name="+friendName+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("friend.php",formData));
        string message = postMessage;
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    public static void RemoveFriend(string playerId, string friendName) {
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._RemoveFriend(playerId,friendName));
    }

    /// <summary>
    /// Same pattern as _AddFriend with action "remove".
    /// </summary>
    private IEnumerator _RemoveFriend(string playerId, string friendName) {
        string formData = string.Empty;
        formData = formData + "a=remove\n";
        formData = formData + "player_id="+playerId+"\n";
        formData = formData + "friend_name="+friendName+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("friend.php",formData));
        string message = postMessage;
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    public static void CancelFriend(string playerId, string friendName) {
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._CancelFriend(playerId,friendName));
    }

    /// <summary>
    /// Same pattern as _AddFriend with action "cancel".
    /// </summary>
    private IEnumerator _CancelFriend(string playerId, string friendName) {
        string formData = string.Empty;
        formData = formData + "a=cancel\n";
        formData = formData + "player_id="+playerId+"\n";
        formData = formData + "friend_name="+friendName+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("friend.php",formData));
        string message = postMessage;
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Rebuilds the friends list from the server.
    /// </summary>
    public static void LoadAllFriend(string playerId) {
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LoadAllFriend(playerId));
    }

    private IEnumerator _LoadAllFriend(string playerId) {
        string formData = string.Empty;
        formData = formData + "a=list\n";
        // The last field has no trailing newline, which is fine because nothing follows it.
        formData = formData + "player_id="+playerId;

        yield return StartCoroutine(DoPost("friend.php",formData));
        string message = postMessage;
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            Debug.Log("*** Friend List:"+ message);
            friends.Clear();
            
            // Expected reply: "OK###friends###waiting###confirm", each part a comma-separated list
            // of names. Newlines and NUL characters are removed before splitting.
            message = message.Replace("OK###",string.Empty);
            message = message.Replace("\n", string.Empty);
            message = message.Replace(Convert.ToChar(0).ToString(),string.Empty);
            
            // Example: "OK###ann,bob###cy###" becomes ["ann,bob", "cy", ""], giving two friends,
            // one waiting and no confirms. A reply with fewer than three parts makes the indexing
            // below throw.
            string[] listStrings = message.Split(new string[] { "###" }, StringSplitOptions.None);
            
            Debug.Log (listStrings.Length);
            Debug.Log(listStrings[0].ToString()); //Friends
            Debug.Log(listStrings[1].ToString()); //Waiting
            Debug.Log(listStrings[2].ToString()); //Confirm
            
            //Add Frinds
            if (listStrings[0].Trim() != string.Empty) {
                // Empty and blank names are skipped, but names are stored untrimmed, so spaces
                // around a name stay.
                string[] listName = listStrings[0].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < listName.Length; i++) {
                    if (listName[i].Trim() != string.Empty) {
                        Debug.Log(listName[i]);
                        FriendInfo friendInfo = new FriendInfo();
                        friendInfo.name = listName[i];
                        friendInfo.state = "friend";
                        friends.Add(friendInfo);
                    }
                }
            }
            
            //Add Waiting
            if (listStrings[1].Trim() != string.Empty) {
                string[] listName = listStrings[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < listName.Length; i++) {
                    if (listName[i].Trim() != string.Empty) {
                        Debug.Log(listName[i]);
                        FriendInfo friendInfo = new FriendInfo();
                        friendInfo.name = listName[i];
                        friendInfo.state = "waiting";
                        friends.Add(friendInfo);
                    }
                }
            }
            
            //Add Confirm
            if (listStrings[2].Trim() != string.Empty)
            {
                string[] listName = listStrings[2].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < listName.Length; i++) {
                    if (listName[i].Trim() != string.Empty) {
                        Debug.Log(listName[i]);
                        FriendInfo friendInfo = new FriendInfo();
                        friendInfo.name = listName[i];
                        friendInfo.state = "confirm";
                        friends.Add(friendInfo);
                    }
                }
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Returns 4 only for exactly 2048×1536, 2 when the width is at least 960 and the height at
    /// least 600, and 1 otherwise. Examples: 1024×768 gives 2, 960×640 gives 2, 480×320 gives 1.
    /// </summary>
    public static int GetGUIScale() {
        if (Screen.width == 2048 && Screen.height == 1536) {
            return 4;
        } else if (Screen.width >= 960 && Screen.height >= 600) {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// Also sets GUI.skin as a side effect, so calling it inside OnGUI switches the active skin.
    /// </summary>
    public static GUISkin GetGUISkin() {
        if (GetGUIScale() == 4) {
            // Each skin is loaded from Resources the first time it is needed.
            if (guiSkin2048 == null) {
                guiSkin2048 = (GUISkin)Resources.Load("GUI/GUISkin2048");
            }
            
            GUI.skin = guiSkin2048;
        }
        else if (GetGUIScale() == 2) {
            if (guiSkin960 == null) {
                guiSkin960 = (GUISkin)Resources.Load("GUI/GUISkin960");
            }
            
            GUI.skin = guiSkin960;
        }
        else {
            if (guiSkin == null) {
                guiSkin = (GUISkin)Resources.Load("GUI/GUISkin");
            }
            
            GUI.skin = guiSkin;
        }
        return GUI.skin;
    }

    /// <summary>
    /// Same match reset as the other lobby entry points, then asks the server to create a
    /// tournament of the given size and type.
    /// </summary>
    public static void LobbyCreateTournament(int size, string type) {
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        Instance.StartCoroutine(Instance._LobbyCreateTournament(size, type));
    }
 
        private IEnumerator _LobbyCreateTournament(int size, string type) {

        Debug.Log("type : "+ type);
        string formData = string.Empty;
        formData = formData + "a=tournament\n"+"size="+size+"\n"+"type="+type+"\n";


        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {

            string[] lines = message.Split('\n');
            Debug.Log("*** Lobby Tournament");

            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }

            int parsedInt;
            if (Int32.TryParse(lines[1], out parsedInt)) {
                qid = 0;
                mid = parsedInt;
                tid = mid;
                mpIsObserving = false;
                Tournament.currentFrame = 0.0f;
                LoadScene("Tournaments");
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Skipped while a tournament start is in progress, so an update does not overlap the start
    /// request.
    /// </summary>
    public static void TournamentUpdate(bool isPingOnly) {
        if (!stopUpdateTournament) {
            Instance.callbackFunction = null;
            Instance.StartCoroutine(Instance._TournamentUpdate(isPingOnly));
        }
    }

    private IEnumerator _TournamentUpdate(bool isPingOnly) {
        // Waits one frame before building the request.
        yield return 0;
        string formData = string.Empty;
        formData += "a=tour_update\ngame_id="+tid+"\n";
        // The bool is written as "True" or "False".
        formData += "tour_ping="+isPingOnly+"\n";

        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            // Replies are ignored while the "draftpickmode" scene is loaded.
            if(Application.loadedLevelName.ToLower() != "draftpickmode"){
                string[] lines = message.Split('\n');
                int curIndex = 1;
                // Reply lines after OK: id, lobby id, wait list, state, round, the 16-, 8-, 4- and
                // 2-player lists, champion, match password, size, current size, chat text, match
                // list. Numbers use int.Parse and throw on bad text.
                tournamentInfo.id = int.Parse(lines[curIndex++]);
                tournamentInfo.lobby_id = int.Parse(lines[curIndex++]);
                // Lists are split on '#'; an empty line still gives one empty entry.
                string[] list = lines[curIndex++].Split('#');
                tournamentInfo.waitList.Clear();
                for (int i = 0; i < list.Length; i++) {
                    tournamentInfo.waitList.Add(list[i]);
                }
                tournamentInfo.state = lines[curIndex++];
                tournamentInfo.round = int.Parse(lines[curIndex++]);
                list = lines[curIndex++].Split('#');
                tournamentInfo.round16List.Clear();
                for (int i = 0; i < list.Length; i++) {
                    tournamentInfo.round16List.Add(list[i]);
                }
                list = lines[curIndex++].Split('#');
                tournamentInfo.round8List.Clear();
                for (int i = 0; i < list.Length; i++) {
                    tournamentInfo.round8List.Add(list[i]);
                }
                list = lines[curIndex++].Split('#');
                tournamentInfo.round4List.Clear();
                for (int i = 0; i < list.Length; i++) {
                    tournamentInfo.round4List.Add(list[i]);
                }
                list = lines[curIndex++].Split('#');
                tournamentInfo.round2List.Clear();
                for (int i = 0; i < list.Length; i++) {
                    tournamentInfo.round2List.Add(list[i]);
                }
                tournamentInfo.champion = lines[curIndex++];
                tournamentInfo.matchPass = lines[curIndex++];
                tournamentInfo.size = int.Parse (lines[curIndex++]);
                tournamentInfo.cursize = int.Parse (lines[curIndex++]);
                tournamentInfo.chatText = lines[curIndex++];
                tournamentInfo.matchesList = lines[curIndex++];
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
            // Only replies whose text contains "ERROR" send the player back to the lobby; other
            // errors are just shown.
            if(message.Contains ("ERROR")){
                LoadScene("Lobby");
            }
        }
    }

    /// <summary>
    /// Newlines are removed because form fields are separated by newlines.
    /// </summary>
    public static void TournamentChat(string chatText) {
        Instance.callbackFunction = null;
        chatText = chatText.Replace("\n",string.Empty);
        Instance.StartCoroutine(Instance._TournamentChat(chatText));
    }
 
    /// <summary>
    /// The reply is read but not used; tournament chat arrives through the chatText field of
    /// _TournamentUpdate.
    /// </summary>
    private IEnumerator _TournamentChat(string chatText) {
        string formData = string.Empty;
        formData = formData + "a=chat_tour\n";
        formData = formData + "tour_id="+tid+"\n";
        formData = formData + "chattext="+chatText+"\n";
        
        yield return StartCoroutine(DoPost("lobby.php",formData));
        string message = Instance.postMessage;
    }


    public static void TournamentLeave() {
        // Leaves the current tournament.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._TournamentLeave());
    }
 
    /// <summary>
    /// Waits one frame, then sends the tournament id, the player id and the current round. On OK,
    /// tid and the observer flag are cleared and the player returns to the lobby.
    /// </summary>
    private IEnumerator _TournamentLeave() {
        yield return 0;
        string formData = string.Empty;
        formData = formData + "a=leave_tour\ngame_id="+tid+"\nplayer_id="+playerId+"\n";
        formData = formData + "cur_round="+tournamentInfo.round+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);

        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            Debug.Log("*** Tournament Leave");
            Debug.Log (message);
            string[] lines = message.Split('\n');
            isTourObserving = false;
            tid = 0;

            LoadScene("Lobby");
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }


    // set in order to organize the game flow
    public static void LobbyStartTournament() {
        // The flag stays set until the start coroutine reaches its end, which blocks
        // TournamentUpdate in the meantime.
        stopUpdateTournament = true;
        isTourObserving = false;
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._LobbyStartTournament());
    }
 
    /// <summary>
    /// First asks the server for the game mode, then sends start_tour. Normal and meltdown
    /// tournaments send only the size. Any other mode first collects one random pack set per player
    /// and sends them as random_packs. Meltdown and draft modes then go to DraftMode.
    /// </summary>
    private IEnumerator _LobbyStartTournament() {

        string typeData = "a=game_mode\ngame_id="+mid+"\n";
        yield return Instance.StartCoroutine(Instance.DoPost("lobby.php", typeData));
        string type = Instance.postMessage;
        string formData = string.Empty;

        
        // Only the normal mode also moves the Tournaments display to frame 1.
        if (type.StartsWith("tournament/normal")) {
            Tournament.currentFrame = 1.0f;
            formData += "a=start_tour\ngame_id="+tid+"\nsize="+tournamentInfo.cursize+"\n";
        }
        else if (type.StartsWith("tournament/meltdown")) {
            formData += "a=start_tour\ngame_id="+tid+"\nsize="+tournamentInfo.cursize+"\n";
        }
        else {
            List<string> playerPacks = new List<string>();
            int size = tournamentInfo.cursize;
            for (int i=0; i<size; i++) {
                string data = string.Empty;
                // Each player's packs come from one iap.php request with size 6.
                data += "randompacks=abc\n" + "size=6\n";
                yield return Instance.StartCoroutine(Instance.DoPost("iap.php", data));
                // The reply is split on '#' into packs, each pack loses its last comma-separated
                // field, and packs are joined with ':'. For example "1,2,3,x#4,5,y" becomes
                // "1,2,3:4,5". A pack with no comma makes Substring throw.
                string[] info = Instance.postMessage.Split('#');
                string cards = string.Empty;

                for (int j=0; j<info.Length; j++) {
                    int index = info[j].LastIndexOf(',');
                    if (j == 0) {
                        cards += info[j].Substring(0, index);
                    }
                    else {
                        cards += ":"+info[j].Substring(0, index);
                    }
                }
                
                playerPacks.Add(cards);
            }


            // Players' pack strings are joined with '#'. This needs at least one player: a current
            // size of 0 leaves playerPacks empty, and reading index 0 throws.
            string randomPacks = playerPacks[0];
            for (int i=1; i<size; i++) {
                randomPacks += "#" + playerPacks[i];
            }

            formData += "a=start_tour\ngame_id="+tid+"\nsize="+size+"\nrandom_packs="+randomPacks+"\n";
        }

        // The mode reply is sent back as the type, without a trailing newline.
        formData += "type="+type;
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            Debug.Log ("*** Tournament Start");
            Debug.Log (message);
            string[] lines = message.Split('\n');
                              
            if (type.StartsWith("tournament/meltdown") || type.StartsWith("tournament/draft")) {
                LoadScene("DraftMode");
            } 
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
        // Lets TournamentUpdate run again, whatever the start reply was.
        stopUpdateTournament = false;
    }

    // recapture game deck
    public static void TournamentStartMatch(int opponentId, int curRoundInfo) {
        // Resets match state as other lobby entries do, then requests the tournament match against
        // the given opponent.
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        Instance.StartCoroutine(Instance._LobbyStartTourMatch(opponentId, curRoundInfo));
    }
 
    /// <summary>
    /// Fetches the game mode for tid, then asks for a tournament match with the stored match
    /// password, opponent and round.
    /// </summary>
    private IEnumerator _LobbyStartTourMatch(int opponentId, int curRoundInfo) {

        string data = "a=game_mode\ngame_id="+tid+"\n";
        yield return StartCoroutine(Instance.DoPost("lobby.php", data));
        string mode = Instance.postMessage;		
        string formData = string.Empty;
		
        formData = "a=tour_match\n"+"game_id="+tid+"\ntype="+mode+"\np="+tournamentInfo.matchPass+"\nopponent_id="+opponentId+"\n";
        
        formData += "tour_round=" + curRoundInfo + "\n";
        formData += "tour_id=" + tid + "\n";
        HeaderMenu.DisplayServerMessage (true);
        yield return StartCoroutine (DoPost ("lobby.php", formData));
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage (false);
        
        if (message.StartsWith ("KO")) {
            // server is dead - handled in DoPost()
        } else if (message.StartsWith ("OK")) {
            string[] lines = message.Split ('\n');
            Debug.Log ("*** Lobby Tournament Match");
            for (int i = 0; i < lines.Length; i++) {
                Debug.Log (lines[i]);
            }
            HeaderMenu.DisplayServerMessage (false);
            
            int parsedInt;
            if (Int32.TryParse (lines [2], out parsedInt)) {
                qid = 0;
                mid = parsedInt;
                LoadScene ("Gameplay");
            }
        } else {
            HeaderMenu.ShowMessageOK (message, OnMessageOK);
        }
	}

    // check if player is still logging in game
    public static void TournamentCheckMatchState(List<int> matchList) {
        // Joins the match ids with commas and no trailing comma; [4, 7, 9] becomes "4,7,9".
        Instance.callbackFunction = null;
        string matchArray = string.Empty;
        for (int i = 0; i < matchList.Count; i++)
        {
            matchArray += matchList[i].ToString();
            if (i != matchList.Count-1)
            {
                matchArray += ",";
            }
        }
        Instance.StartCoroutine(Instance._TournamentCheckMatchState(matchArray));
    }
 
    private IEnumerator _TournamentCheckMatchState(string matchList) {

        string formData = "a=tour_match_state\n";
        formData = formData + "match_list="+matchList+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead 
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            Debug.Log("*** Check Tournament Match State");
            for (int i = 0; i < lines.Length; i++) {
                Debug.Log(lines[i]);
            }
            if (lines[1] == "false") {
                tournamentInfo.isOpponentInProgress = false;
            	}
            else {
                tournamentInfo.isOpponentInProgress = true;
            	}
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    // ***** DRAFT MODE FOR TOURNAMENT *****
    public static void LobbyCreateDraftModeGame(string password, string deck) {
        // Resets match state, then creates a meltdown game with a password and the chosen deck.
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        Instance.StartCoroutine(Instance._LobbyCreateDraftModeGame(password, deck));
    }

    private IEnumerator _LobbyCreateDraftModeGame(string password, string deck) {
        string formData = string.Empty;
        // The password and deck go into separate fields; neither is stripped of newlines.
        formData = formData + "a=meltdown\np=";
        formData = formData + password + "\n" + "d="+deck+"\n";
        
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            int parsedInt;
            if (Int32.TryParse(lines[1], out parsedInt)) {
                qid = 0;
                mid = parsedInt;
                mpIsObserving = false;
                LoadScene("Gameplay");
            }
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    /// <summary>
    /// Resets match state, then sends a drafted deck for the given game.
    /// </summary>
    public static void LobbySendDraftDeck(int gameId, string deck) {
        Instance.callbackFunction = null;
        mpHistory = string.Empty;
        mpState = string.Empty;
        mpName1 = string.Empty;             
        mpName2 = string.Empty;
        mpVictor = string.Empty;
        mpTurn = string.Empty;
        mpTurnIndex = 0;
        mpChatText.Clear();
        mpChatLines = 0;
        Instance.StartCoroutine(Instance._LobbySendDraftDeck(gameId, deck));
    }
 
    /// <summary>
    /// On OK, Gameplay opens whatever the rest of the reply contains; the game id is not copied
    /// into mid here.
    /// </summary>
    private IEnumerator _LobbySendDraftDeck(int gameId, string deck) {
        string formData = string.Empty;
        formData = formData + "a=meltdown_deck\ngame_id="+gameId+"\n";
        formData = formData + "d="+deck+"\n";
        Debug.Log ("game id : "+gameId +"  deck: "+deck);
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        
        if (message.StartsWith("KO")) {
            // server is dead - handled in DoPost()
        }
        else if (message.StartsWith("OK")) {
            string[] lines = message.Split('\n');
            Debug.Log("*** Lobby Send Draft Deck");
            Debug.Log ("************ "+lines[0] + ":" + lines[1]);
            LoadScene("Gameplay");
        }
        else {
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }


    // ***** DRAFT MODE FOR TOURNAMENT *****
    public IEnumerator CheckExistGame(int gameId) {
        // Public coroutine that callers start themselves. Any reply but OK, including KO,
        // schedules the lobby and shows the reply text. The scene change waits 1.1 seconds, so the
        // dialog opens first.
        string formData = string.Empty;
        formData = formData + "a=exist_game\ngame_id="+gameId+"\n";
        HeaderMenu.DisplayServerMessage(true);
        yield return StartCoroutine(DoPost("lobby.php",formData));
        
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        if (!message.StartsWith("OK")) {
            LoadScene("Lobby");
            HeaderMenu.ShowMessageOK(message,OnMessageOK);
        }
    }

    public static void CheckStartDarftTourDeck(int gameId) {
        Instance.callbackFunction = null;
        // Asks whether the draft deck phase has started.
        Instance.StartCoroutine(Instance._CheckStartDarftTourDeck(gameId));
    }

    /// <summary>
    /// On OK it goes to DraftMode; any other reply leaves the current scene, and nothing is shown.
    /// </summary>
    public IEnumerator _CheckStartDarftTourDeck(int gameId) {
        string formData = "a=start_draft_tour_deck\ngame_id="+gameId+"\n";
        yield return StartCoroutine(DoPost("lobby.php",formData));
        string message = Instance.postMessage;
        
        HeaderMenu.DisplayServerMessage(false);
        if (message.StartsWith("OK")) {
            LoadScene("DraftMode");
        }
    }

    public static void ChooseTourLibraryCard(int gameId, int ownIndex, int cardNum, int currentPackIndex, int currentCardIndex) {
        // Reports one drafted card pick; the reply is not checked.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._ChooseTourLibraryCard(gameId, ownIndex, cardNum, currentPackIndex, currentCardIndex));
    }
 
    /// <summary>
    /// Sends which card was picked from which pack position; the next state is read later by
    /// _GetLibraryCard.
    /// </summary>
    public IEnumerator _ChooseTourLibraryCard(int gameId, int ownIndex, int cardNum, int currentPackIndex, int currentCardIndex) {
        string formData = "a=choose_library_card\ngame_id="+gameId+"\n";
        formData =  formData + "own_index="+ownIndex+"\n";
        formData =  formData + "card_number="+cardNum+"\n";
        formData =  formData + "cur_pack_index="+currentPackIndex+"\n";
        formData =  formData + "cur_card_index="+currentCardIndex+"\n";
        yield return StartCoroutine(DoPost("lobby.php",formData));
    }

    public static void ChooseTourDeck(int gameId, int ownIndex, string deckString) {
        // Submits a drafted tournament deck, then returns to the tournament screen.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._ChooseTourDeck(gameId, ownIndex, deckString));
    }

    /// <summary>
    /// The Tournaments scene opens at frame 1 whatever the server replied.
    /// </summary>
    public IEnumerator _ChooseTourDeck(int gameId, int ownIndex, string deckString) {
        string formData = "a=choose_tour_deck\ngame_id="+gameId+"\n";
        formData =  formData + "own_index="+ownIndex+"\n";
        formData = formData + "d="+deckString+"\n";
        yield return StartCoroutine(DoPost("lobby.php",formData));
        Tournament.currentFrame = 1.0f;
        LoadScene("Tournaments");
    }

    public static void GetLibraryCard(int curCard) {
        // Polls the draft state for the current match.
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._GetLibraryCard(curCard));
    }

    public IEnumerator _GetLibraryCard(int curCard) {
        string formData = "a=get_library_card\n"+"game_id="+mid+"\n";
        yield return Instance.StartCoroutine(Instance.DoPost("lobby.php", formData));

        if (!Instance.postMessage.StartsWith("KO")) { 
            string[] info = Instance.postMessage.Split('\n');

            string choseCards = info[0];
            int nextPack = int.Parse(info[1]);
            int nextCard = int.Parse(info[2]);

            // Moves the draft on only when the server's next card index differs from the one
            // shown.
            if (curCard != nextCard) {
                DraftMode.Instance.tournamentDraft.GoToNextTurn(choseCards, nextPack, nextCard);
            }
        }
    }

    /// <summary>
    /// Does nothing offline. Otherwise it shows the contacting text until _GetStatus replaces it.
    /// </summary>
    public static void GetStatus() {
        if (isOffline) return;

        statusText = "Contacting server...";
        Instance.callbackFunction = null;
        Instance.StartCoroutine(Instance._GetStatus());
    }

    /// <summary>
    /// The whole status.php reply is stored and saved to PlayerPrefs as it is, including KO or
    /// error text.
    /// </summary>
    public IEnumerator _GetStatus() {
        string formData = string.Empty;

        yield return Instance.StartCoroutine(Instance.DoPost("status.php", formData));

        statusText = Instance.postMessage;
        PlayerPrefs.SetString("statusText",statusText);
        Debug.Log ("status.php:\n" + statusText);
    }
}
