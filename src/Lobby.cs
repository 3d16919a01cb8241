/*
 * Runs a lobby screen in Unity's immediate-mode GUI. It lists the multiplayer games held in
 * GameManager.mpGames and lets the player filter, search, join, quick-match or set up a custom
 * game, with a password prompt when a game needs one. A friends panel reads GameManager.friends.
 * Start stores the player id, starts the menu music, requests the first game and friend lists, and
 * resets GameManager's match and tournament ids. Update re-requests both lists on 30-second
 * timers. OnGUI redraws every pass from boolean flags that choose the page and overlays, and all
 * server requests go through GameManager statics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A MonoBehaviour whose flags persist between OnGUI passes, so which dialog is open survives from
/// one frame to the next. Any new overlay flag also has to join the guards that disable the game
/// list buttons and the action row.
/// </summary>
public class Lobby : MonoBehaviour {

    // constant define
    private const float REFRESH_TIME = 30f;
    /// <summary>
    /// Seconds between automatic friend list reloads. The friend actions shorten the current wait
    /// by writing 1 or 3 into refreshFriendListCountDown, and this value applies again after each
    /// reload.
    /// </summary>
    private const float REFRESH_FRIEND_TIME = 30f;

    // public info
    public Vector2 scrollPosition;

    // texture
    public Texture2D frameTexture;

    // local fields
    private float refreshCountdown = REFRESH_TIME;
    private float refreshFriendListCountDown = REFRESH_FRIEND_TIME;
    private string pw = string.Empty;
    /// <summary>
    /// Game type of the password-protected game picked in the State column. It is kept here so the
    /// Submit button can pass it to LobbyJoinGame together with showPWIndex.
    /// </summary>
    private string type = "normal";
    /// <summary>
    /// Counts OnGUI passes since Quick Game or Start Game was pressed. The request is sent only on
    /// the pass where it reaches 2, and while it is non-zero the lobby action buttons are not
    /// drawn.
    /// </summary>
    private int exitCount = 0;
    private string playerId;
    /// <summary>
    /// Order matters: choosenGameType indexes this list. Index 0 is a normal game, index 1 is
    /// meltdown, and every index above 1 is a tournament whose name is sent as its type.
    /// </summary>
    private List<String> gameType = new List<string>{ "normal", "meltdown", "tournament/normal", "tournament/meltdown", "tournament/draft" };
    private bool showCreate;
    private string tourSizeStr = "4";
    /// <summary>
    /// Index into the full, unfiltered GameManager.mpGames list, not into the rows shown under the
    /// current type filter.
    /// </summary>
    private int showPWIndex;
    private bool showPW;
    private string searchString = string.Empty;
    private bool showSearchBox ;
    private string showText = "Show Friends";
    private bool showFriendListBox ;
    private bool showConfirmWaitingBox;
    private string friendName = string.Empty;
    /// <summary>
    /// friendName holds whatever is typed in the Add field. _friendName holds the name that the
    /// pending Remove, Cancel or Accept/Deny confirmation will act on.
    /// </summary>
    private string _friendName = string.Empty;
    private Vector2 listFriendScrollPosition;
    /// <summary>
    /// Lobby filter. "all" shows every game; any other value is compared with each game's type
    /// lowercased.
    /// </summary>
    public string selectedGameType = "all";
    /// <summary>
    /// Opens the type dropdown on the custom game page. showGameType does the same for the lobby's
    /// Type filter column.
    /// </summary>
    private bool showGameTypeList;
    private int choosenGameType;
    public bool showGameType;
    // initialization
    public IEnumerator Start() {
        selectedGameType = "all";

        // Every friend request below sends this id, so it has to be set before GetFriendsList runs
        // at the end of Start.
        playerId = GameManager.Instance.playerId;

        AudioManager am = AudioManager.Instance;
        am.ClearPlayList();
        am.AddSongToPlayList("Menu2");
        am.AddSongToPlayList("MenuTheme");
        am.Play();

        HeaderMenu header = HeaderMenu.Instance;
        // Start is a coroutine. This yield moves the header hiding to the following frame, and the
        // rest of Start then continues in that frame.
        yield return 0;
        header.HideHeader();

        // contact server to get data
        GameManager.LobbyList(searchString);
        GameManager.screenManagerObject = gameObject;

        // rest tournement Id
        GameManager.mid = 0;
        // The tournament id is kept only while an object named "TourObject" exists in the scene;
        // otherwise it is cleared along with the match id.
        if (GameObject.Find("TourObject") == null) {
            GameManager.tid = 0;
        }

        GetFriendsList();
    }

    // Refresh every time
    public void Update() {
        // While the search box or password dialog is open, both refresh timers pause. This keeps a
        // half-typed name from being sent as the filter, and the game list from moving under the
        // password's game. The timers resume from where they stopped.
        if (!showSearchBox && !showPW) {
            refreshCountdown -= Time.deltaTime;

            if (refreshCountdown <= 0) {
                // The timer is reset to the full 30 seconds rather than having 30 added, so any
                // overshoot below zero is dropped.
                refreshCountdown = REFRESH_TIME;
                GameManager.LobbyList(searchString);
            }

            // refresh friend list
            refreshFriendListCountDown -= Time.deltaTime;
            // This timer may have been set to 1 or 3 by a friend action. The friend list then
            // reloads that many seconds later, and the timer goes back to 30.
            if (refreshFriendListCountDown <= 0) {
                refreshFriendListCountDown = REFRESH_FRIEND_TIME;
                GetFriendsList();
            }
        }
    }

    //called to draw screen
    public void OnGUI() {
        // An integer multiplier applied to every fixed pixel size below. With a scale of 2, a
        // 22-pixel row becomes 44 pixels.
        int guiScale = GameManager.GetGUIScale();
        GameManager.GetGUISkin();

        // showCreate switches the whole screen between the lobby, with its dialogs and friends
        // panel, and the custom game page. The two are never drawn together.
        if (!showCreate) {

            // draw lobby
            GUILayout.BeginArea(new Rect(0f, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();

            // draw game list
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("Player 1", GUILayout.Height(22*guiScale));
            for (int j = 0; j < GameManager.mpGames.Count; j++) {
                if (selectedGameType == "all" || GameManager.mpGames[j].type.ToLower() == selectedGameType) {
                    // The winning player's name is tinted green. GUI.color is set back to white
                    // straight after, because GUI.color tints every control drawn later.
                    if (GameManager.mpGames[j].victor == GameManager.mpGames[j].player1) {
                        GUI.color = new Color(0f, 1f, 0f, 1f);
                    }
                    GUILayout.Label(GameManager.mpGames[j].player1 + " (" + GameManager.mpGames[j].rating1 + ")", GUILayout.Height(22*guiScale));
                    if (GameManager.mpGames[j].victor == GameManager.mpGames[j].player1) {
                        GUI.color = new Color(1f, 1f, 1f, 1f);
                    }
                }
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("Player 2", GUILayout.Height(22*guiScale));
            for (int j = 0; j < GameManager.mpGames.Count; j++) {
                if (selectedGameType == "all" || GameManager.mpGames[j].type.ToLower() == selectedGameType) {
                    // A game with no second player still gets an empty label of the same height,
                    // so the Player 2 column stays level with the others.
                    if (GameManager.mpGames[j].player2 == string.Empty)
                        GUILayout.Label(string.Empty, GUILayout.Height(22*guiScale));
                    else {
                        if (GameManager.mpGames[j].victor == GameManager.mpGames[j].player2) {
                            GUI.color = new Color(0f, 1f, 0f, 1f);
                        }
                        GUILayout.Label(GameManager.mpGames[j].player2 + " (" + GameManager.mpGames[j].rating2 + ")", GUILayout.Height(22*guiScale));
                        if (GameManager.mpGames[j].victor == GameManager.mpGames[j].player2) {
                            GUI.color = new Color(1f, 1f, 1f, 1f);
                        }
                    }
                }
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("State", GUILayout.Height(22*guiScale));
            for (int j = 0; j < GameManager.mpGames.Count; j++) {
                if (selectedGameType == "all" || GameManager.mpGames[j].type.ToLower() == selectedGameType) {
                    string state = GameManager.mpGames[j].state;
                    // A waiting game that needs a password is shown as "waiting (pw)", and only
                    // that case opens the password dialog when clicked.
                    if (GameManager.mpGames[j].needPw == "1" && GameManager.mpGames[j].state == "waiting") {
                        state = "waiting (pw)";
                    }
                    // State cells are clickable only when no dialog, dropdown, friends panel or
                    // header message is showing; otherwise they are drawn as plain labels. This
                    // stops a click from joining a game behind an overlay.
                    if (!showPW && !showSearchBox && !showFriendListBox && !showConfirmWaitingBox && !HeaderMenu.IsShowingMessage() && !showGameType) {
                        if (GUILayout.Button(state, "button_box", GUILayout.Height(22*guiScale))) {
                            if (GameManager.mpGames[j].needPw == "1" && GameManager.mpGames[j].state == "waiting") {
                                // The dialog needs the clicked game's index and type, and it
                                // starts with an empty password field.
                                showPWIndex = j;
                                showPW = true;
                                pw = string.Empty;
                                type = GameManager.mpGames[j].type;
                            }
                            else {
                                // Games without a password, and password games that are no longer
                                // waiting, are joined at once with an empty password.
                                GameManager.LobbyJoinGame(j, string.Empty, GameManager.mpGames[j].type);
                            }
                        }
                    } else {
                        GUILayout.Label(state, GUILayout.Height(22*guiScale));	
                    }
                }
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            // The column header works as a button that opens or closes the filter dropdown. The
            // dropdown buttons are drawn above the type labels in the same column.
            if (GUILayout.Button("Type", "button_box", GUILayout.Height(22*guiScale))) {
                showGameType = !showGameType;
            } 
            // The tournament filters are offered only when GameManager.enableTournament is set.
            // Choosing any option also closes the dropdown.
            string[] gameTypes = new string[] { "all", "normal", "meltdown" };
            if (GameManager.enableTournament) {
                gameTypes = new string[] { "all", "normal", "meltdown", "tournament/normal", "tournament/meltdown", "tournament/draft" };
            }
            if (showGameType) {
                for (int j = 0; j < gameTypes.Length; j++) {
                    if (GUILayout.Button(gameTypes[j], "button_box")) {
                        selectedGameType = gameTypes[j];
                        showGameType = !showGameType;
                    }
                }
            }

            for (int j = 0; j < GameManager.mpGames.Count; j++) {
                if (selectedGameType == "all" || GameManager.mpGames[j].type.ToLower() == selectedGameType) {
                    GUILayout.Label(GameManager.mpGames[j].type, GUILayout.Height(22*guiScale));
                }
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("Created", GUILayout.Height(22*guiScale));
            for (int j = 0; j < GameManager.mpGames.Count; j++) {
                if (selectedGameType == "all" || GameManager.mpGames[j].type.ToLower() == selectedGameType) {
                    GUILayout.Label(GameManager.mpGames[j].created, GUILayout.Height(22*guiScale));
                }
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.EndScrollView();
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();

            // The action row is hidden while any dialog or dropdown is open, so a second dialog
            // cannot be opened on top of one.
            if (!showPW && !showSearchBox && !showFriendListBox && !showGameType) {
                // action buttons
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                if (exitCount == 0 && GUILayout.Button("Search")) {
                    showSearchBox = true;
                    searchString = string.Empty;
                }
                GUILayout.FlexibleSpace();
                if (exitCount == 0 && GUILayout.Button("Create Game")) {
                    showCreate = true;
                    pw = string.Empty;
                }
                GUILayout.FlexibleSpace();
                // Trace: the click sets exitCount to 1, and the block below raises it to 2 in the
                // same pass and sends the quick game request. Later passes keep counting past 2,
                // so the request is not sent again and the buttons stay hidden.
                if (exitCount == 0 && GUILayout.Button("Quick Game")) {
                    exitCount++;
                }
                
                if (exitCount != 0) {
                    exitCount++;
                    if (exitCount == 2) {
                        GameManager.LobbyQuickGame();
                    }
                }
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
            }
            // While exitCount is non-zero the button row is gone, and this space takes its place
            // so the layout does not jump.
            if (exitCount != 0) {
                GUILayout.Space(46*guiScale);
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();

            // draw password page
            if (showPW) {
                // Each dialog is drawn as two areas covering the same rect. The first holds only
                // an empty 400x200 box as a backdrop, and the second lays the centred text and
                // buttons on top of it.
                GUILayout.BeginArea(new Rect(0f, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Box(string.Empty, GUILayout.Width(400*guiScale), GUILayout.Height(200*guiScale));
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();

                GUILayout.BeginArea(new Rect(0f, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("This game requires a password.");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.Space(20);
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("Password: ");
                GUI.SetNextControlName("TextField");
                // Passwords are limited to 16 characters. Refocusing the named field on every pass
                // keeps keys going into it while the dialog is open.
                pw = GUILayout.TextField(pw, 16, GUILayout.Width(200*guiScale));
                GUI.FocusControl("TextField");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.Space(20*guiScale);
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                if (GUILayout.Button("Cancel")) {
                    pw = string.Empty;
                    showPW = false;
                }
                GUILayout.Space(20*guiScale);
                if (GUILayout.Button("Submit")) {
                    // The dialog closes before the join request goes out, which lets Update's
                    // refresh timers run again.
                    showPW = false;
                    GameManager.LobbyJoinGame(showPWIndex, pw, type);
                }
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }

            // draw searching page
            if (showSearchBox) {
                // Same two-layer layout as the password dialog. Only one of the two can be open,
                // because the buttons that open them are disabled while the other is showing.
                GUILayout.BeginArea(new Rect(0f, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Box(string.Empty, GUILayout.Width(400 * guiScale), GUILayout.Height(200 * guiScale));
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();

                GUILayout.BeginArea(new Rect(0f, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("Search for a player's games.");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.Space(20);
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("Player Name: ");
                GUI.SetNextControlName("TextField");
                searchString = GUILayout.TextField(searchString, 16, GUILayout.Width(200*guiScale));
                GUI.FocusControl("TextField");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.Space(20*guiScale);
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                if (GUILayout.Button("Cancel")) {
                    // Cancel clears the search string, so later periodic refreshes fetch the
                    // unfiltered list again.
                    searchString = string.Empty;
                    showSearchBox = false;
                }
                GUILayout.Space(20*guiScale);
                if (GUILayout.Button("Search")) {
                    // The search is sent at once, but refreshCountdown is not reset. The periodic
                    // refresh keeps sending this same searchString until a new search or a Cancel
                    // changes it.
                    showSearchBox = false;
                    GameManager.LobbyList(searchString);
                }
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.EndVertical();
                GUILayout.EndArea();
            }

            // show friend button
            var myBtn = new Rect(0, 0, 160 * guiScale, 46 * guiScale);
            // This button is drawn in screen coordinates, outside the layout areas, so it stays in
            // the top-left corner even when a dialog is open.
            if (GUI.Button(myBtn, showText)) {
                showFriendListBox = !showFriendListBox;
                if (showFriendListBox) {
                    showText = "Hide Friends";
                } else {
                    showText = "Show Friends";
                }
            }
            if (showFriendListBox) {
                DrawFriendsBox();
            }
            if (showConfirmWaitingBox) {
                DrawConfirmWaitingBox();
            }

        } else {
            #region draw parameter page
            // Custom game page. choosenGameType and tourSizeStr keep their values after Cancel, so
            // the page reopens with the previous choices.
            GUILayout.BeginArea(new Rect(0f, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();

            // the title
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUI.color = HeaderMenu.yellowColor;
            GUILayout.Label("CUSTOM GAME");
            GUI.color = Color.white;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.Space(15 * guiScale);

            // the info
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // info
            GUILayout.Label("Set up the game parameters below. All custom games are unranked.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();

            // type
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Game Type: ");
            // When the dropdown is closed, the current type is shown as a button. A tournament
            // choice (index above 1) also shows a Size field.
            if (!showGameTypeList) {
                if (GUILayout.Button(gameType[choosenGameType], "button_box")) {
                    showGameTypeList = true;
                }
                if (choosenGameType > 1) {
                    GUILayout.FlexibleSpace();
                    GUILayout.Space(5 * guiScale);
                    GUILayout.Label("Size");
                    // At most 2 characters are allowed, and any non-digit is removed each pass, so
                    // the field can only ever hold 0 to 2 digits.
                    tourSizeStr = GUILayout.TextField(tourSizeStr.ToString(), 2, GUILayout.Width(25 * guiScale));
                    tourSizeStr = System.Text.RegularExpressions.Regex.Replace(tourSizeStr, "[^0-9]", string.Empty);
                    GUILayout.FlexibleSpace();
                }
            } else {
                GUILayout.FlexibleSpace();
                GUILayout.BeginVertical();
                // Without tournaments only normal and meltdown are offered. The break stops the
                // loop once a choice has closed the list.
                var len = 2;
                if (GameManager.enableTournament) {
                    len = gameType.Count;
                }
                for (int i = 0; i < len; i++) {
                    if (GUILayout.Button(gameType[i], "button_box")) {
                        choosenGameType = i;
                        showGameTypeList = false;
                        break;
                    }
                }
                GUILayout.EndVertical();
                GUILayout.FlexibleSpace();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.Space(15 * guiScale);

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // The description is chosen by index. Every index above 1 shares the tournament text.
            if (choosenGameType == 0) {
                GUILayout.Label("Normal games use your saved deck to play against a live opponent.");
            } else if (choosenGameType == 1) {
                GUILayout.Label("In a meltdown game, you use the random contents of 4 booster packs to create a 30 card deck with no restrictions. Entry cost is 200g with weekly prizes!");
            } else {
                GUILayout.Label("Enter an automated tournament queue to win fabulous prizes!");
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.Space(15 * guiScale);

            // set the pw
            if (choosenGameType == 0) {
                // The password field appears only for normal games. The pw value itself is kept
                // when another type is selected, and meltdown passes it on to DraftMode.
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("Password: ");
                pw = GUILayout.TextField(pw, 16, GUILayout.Width(200*guiScale));
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
            }

            // the button
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // The guard on exitCount hides both buttons from the click until the end of the same
            // pass, when the request has been sent and exitCount is reset.
            if (exitCount == 0 && GUILayout.Button("Cancel")) {
                showCreate = false;
            }
            GUILayout.FlexibleSpace();
            if (exitCount == 0 && GUILayout.Button("Start Game")) {
                exitCount++;
            }
            GUILayout.FlexibleSpace();
            if (exitCount != 0) {
                exitCount++;
                if (exitCount == 2) {
                    Debug.Log(choosenGameType);
                    if (choosenGameType == 0) {
                        GameManager.LobbyCreateGame(pw);
                    } else if (choosenGameType == 1) {
                        // Meltdown does not create the game here. The password is handed to
                        // DraftMode, the match id is cleared, and the DraftMode scene is loaded.
                        DraftMode.pw = pw;
                        GameManager.mid = 0;
                        GameManager.LoadScene("DraftMode");
                    } else if (choosenGameType > 1) {
                        int tourSize;
                        // If parsing fails, tourSize becomes 0. Example: "3" or an empty field is
                        // rejected by the range check, while "16" creates a 16-player tournament.
                        int.TryParse(tourSizeStr, out tourSize);
                        if (tourSize >= 4 && tourSize <= 16) {
                            GameManager.LobbyCreateTournament(tourSize, gameType[choosenGameType]);
                        } else {
                            // The message's callback is _Cancel, so closing the message simply
                            // leaves the page as it was.
                            HeaderMenu.ShowMessageOK("Tournament Must Have At Least 4 Players And Maximum 16 Players", _Cancel); 
                        }
                    }
                    exitCount = 0;
                }       
            }
            GUILayout.EndHorizontal();

            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
            #endregion
        }
    }

    /// <summary>
    /// Centred modal for accepting or denying the incoming friend request from _friendName. OnGUI
    /// draws it whenever showConfirmWaitingBox is set, and each of its three buttons clears that
    /// flag.
    /// </summary>
    public void DrawConfirmWaitingBox() {
        int guiScale = GameManager.GetGUIScale();
        // Screen.width and guiScale are ints, so the centring uses integer division. Example: a
        // width of 1280 at scale 1 gives x = (1280 - 480) / 2 = 400.
        GUILayout.BeginArea(new Rect() {
            x = (Screen.width - 480 * guiScale) / 2, 
            y = (Screen.height - 320 * guiScale) / 2,
            width = 480 * guiScale,
            height = 320 * guiScale
        });
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();

        // GUI.skin is shared by every control, so the box and button alignments are changed only
        // for this modal and then restored to their saved values.
        var alignment = GUI.skin.box.alignment;
        GUI.skin.box.alignment = TextAnchor.MiddleCenter;
        GUILayout.Box("Would you like to accept " + _friendName + "'s friend request?");
        GUI.skin.box.alignment = alignment;
        // Negative space pulls the button row up by 25 pixels, closer to the question box.
        GUILayout.Space(-25f);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        alignment = GUI.skin.button.alignment;
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("Accept")) {
            // Accept and Deny both shorten the friend-list timer to one second, so the result
            // shows almost at once. Cancel only closes the modal.
            _OkConfirm();
            showConfirmWaitingBox = false;
        }
        Rect buttonEnlargeAccept = new Rect(0f, 0f, Screen.width, Screen.height);
        GUILayout.FlexibleSpace();
        // A rect covering the whole screen is added to GameManager.buttons after each of the three
        // buttons, on every pass the modal is drawn.
        GameManager.buttons.Add(buttonEnlargeAccept);
        if (GUILayout.Button("Deny")) {
            _CancelConfirm();
            showConfirmWaitingBox = false;
        }
        Rect buttonEnlargeDeny = new Rect(0f, 0f, Screen.width, Screen.height);
        GUILayout.FlexibleSpace();
        GameManager.buttons.Add(buttonEnlargeDeny);
        if (GUILayout.Button("Cancel")) {
            _Cancel();
            showConfirmWaitingBox = false;
        }
        Rect buttonEnlargeCancel = new Rect(0f, 0f, Screen.width, Screen.height);
        GameManager.buttons.Add(buttonEnlargeCancel);
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        
        GUI.skin.button.alignment = alignment;
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Friends panel, drawn under the toggle button. It shows names with a matching action column,
    /// plus an Add field that sends a friend request.
    /// </summary>
    public void DrawFriendsBox() {
        int guiScale = GameManager.GetGUIScale();
        Rect rect = new Rect(0f, 40 * guiScale, 250 * guiScale, 250 * guiScale);
        GUI.Box(rect, string.Empty);
        // The layout area is inset from the outer box: 10 pixels from the left, 15 from the top
        // and 10 from the bottom (both scaled), and 20 from the right.
        Rect subRect = new Rect(rect.x + 10 * guiScale, rect.y + 15 * guiScale, rect.width - 30 * guiScale, rect.height - 20 * guiScale);
        GUILayout.BeginArea(subRect);
        GUILayout.BeginVertical();

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Name");
        GUILayout.FlexibleSpace();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Status");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        // The list scrolls inside the area, leaving 70 pixels below it for the Add row.
        listFriendScrollPosition = GUILayout.BeginScrollView(listFriendScrollPosition, GUILayout.Width(subRect.width - 5f), GUILayout.Height(subRect.height - 70f));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        // Every entry's name is listed, green for an accepted friend and gray for any other state.
        for (int i = 0; i < GameManager.friends.Count; i++) {
            if (GameManager.friends[i].state == "friend") {
                GUI.color = Color.green;
                GUILayout.Label(GameManager.friends[i].name, GUILayout.Height(22*guiScale));
            } else {
                GUI.color = Color.gray;
                GUILayout.Label(GameManager.friends[i].name, GUILayout.Height(22*guiScale));
            }
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        // The action column draws a button only for entries in the "friend", "waiting" or
        // "confirm" state. The first two also need a non-empty name.
        for (int i = 0; i < GameManager.friends.Count; i++) {
            if (GameManager.friends[i].name != string.Empty && GameManager.friends[i].state == "friend") {
                GUILayout.BeginHorizontal();
                GUI.color = Color.white;
                if (GUILayout.Button("Remove", "button_box", GUILayout.Height(22*guiScale))) {
                    _friendName = GameManager.friends[i].name;
                    // Removing an accepted friend goes through a header OK/Cancel prompt. OK runs
                    // _OkRemove on the stored _friendName.
                    HeaderMenu.ShowMessageOKCancel("Do you want to remove " + _friendName + " from your friends list?", _OkRemove, _Cancel);
                }
                GUILayout.EndHorizontal();
            } else if (GameManager.friends[i].name != string.Empty && GameManager.friends[i].state == "waiting") {
                GUILayout.BeginHorizontal();
                GUI.color = Color.white;
                if (GUILayout.Button("Remove", "button_box", GUILayout.Height(22*guiScale))) {
                    _friendName = GameManager.friends[i].name;
                    HeaderMenu.ShowMessageOKCancel("Do you want to cancel the request to " + _friendName + "?", _OkCancel, _Cancel);
                }
                GUILayout.EndHorizontal();
            } else if (GameManager.friends[i].state == "confirm") {
                GUILayout.BeginHorizontal();
                GUI.color = Color.white;
                // A "confirm" entry opens the accept/deny modal instead of a header prompt.
                if (GUILayout.Button("Waiting", "button_box", GUILayout.Height(22*guiScale))) {
                    _friendName = GameManager.friends[i].name;
                    showConfirmWaitingBox = true;
                }
                GUILayout.EndHorizontal();
            }
        }
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
        GUILayout.FlexibleSpace();

        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        Rect myRect;
        myRect = new Rect();
        myRect.width = 120 * guiScale;
        myRect.height = 25 * guiScale;
        myRect.x = 10 * guiScale;
        // GUI.* rects inside BeginArea are relative to the area. At scale 1 the Add row sits at y
        // = 250 - 65 = 185.
        myRect.y = rect.height - (65 * guiScale);
        friendName = GUI.TextField(myRect, friendName, 128);
        myRect.width = 85 * guiScale;
        myRect.height = 25 * guiScale;
        myRect.x = 135 * guiScale;
        myRect.y = rect.height - (65 * guiScale);
        if (GUI.Button(myRect, "Add", "button_box")) {

            // refresh and test if friend is there
            bool contain = false;
            // Duplicate check: an exact, case-sensitive match against every listed name. Each name
            // is also written to the debug log.
            for (int i = 0; i < GameManager.friends.Count; i++) {
                Debug.Log(GameManager.friends[i].name);
                if (friendName == GameManager.friends[i].name) {
                    contain = true;
                    break;
                }
            }
            // add it
            if (!contain) {
                AddFriend(friendName);
                // After a request is sent, the friend list reloads in 3 seconds instead of waiting
                // out the rest of the 30.
                refreshFriendListCountDown = 3;
            }
            // Drawing a field with empty text and storing its result clears the input after Add is
            // pressed.
            friendName = GUI.TextField(myRect, string.Empty, 128);
        }

        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Shows the player's rank, division and league from GameManager.rankingInfo. The box is placed
    /// in proportion to a 760x620 reference screen instead of by guiScale.
    /// </summary>
    public void DrawUserRankingBox() {
        int guiScale = GameManager.GetGUIScale();
        // Example: at 1520x1240 both ratios are 2, giving a 500x300 box at x = 1520 - 1510 = 10
        // and y = 140.
        var ratioX = Screen.width/760.0f;
        var ratioY = Screen.height/620.0f;
        Rect rect = new Rect(Screen.width - ratioX * 755f, ratioY * 70f, ratioX * 250f, ratioY * 150f);
        GUI.Box(rect, string.Empty);
        Rect subRect = new Rect(rect.x + ratioX * 10f, rect.y + ratioY * 15f, rect.width - ratioX * 30f, rect.height - ratioY * 20f);
        GUILayout.BeginArea(subRect);
        GUILayout.BeginVertical();
        GUILayout.Space(15f);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Rank: ", GUILayout.Height(20*guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.Label(GameManager.rankingInfo.rank, GUILayout.Height(20*guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.Space(5f);
        
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Division: ", GUILayout.Height(20*guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.Label(GameManager.rankingInfo.division, GUILayout.Height(20*guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.Space(5f);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("League: ", GUILayout.Height(20*guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.Label(GameManager.rankingInfo.league, GUILayout.Height(20*guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Confirmation callbacks act on _friendName as it was when the prompt opened. Each one sets
    /// the friend-list timer to one second so the change shows quickly.
    /// </summary>
    private void _OkRemove() {
        RemoveFriend(_friendName);
        refreshFriendListCountDown = 1;
    }

    private void _OkCancel() {
        CancelFriend(_friendName);
        refreshFriendListCountDown = 1;
    }

    private void _OkConfirm() {
        AcceptFriend(_friendName);
        refreshFriendListCountDown = 1;
    }

    private void _CancelConfirm() {
        DenyFriend(_friendName);
        refreshFriendListCountDown = 1;
    }

    /// <summary>
    /// Used as the cancel or close callback where dismissing a prompt should leave everything
    /// unchanged.
    /// </summary>
    private void _Cancel() {
        // do nothing
    }

    /// <summary>
    /// Thin wrappers that send the player id from Start with each GameManager friend request.
    /// </summary>
    protected void GetFriendsList() {
        GameManager.LoadAllFriend(playerId);
    }

    protected void AddFriend(string _friendName) {
        GameManager.AddFriend(playerId, _friendName);
    }

    protected void AcceptFriend(string fName) {
        GameManager.AcceptFriend(playerId, fName);
    }

    protected void DenyFriend(string fName) {
        GameManager.DenyFriend(playerId, fName);
    }

    protected void CancelFriend(string fName) {
        GameManager.CancelFriend(playerId, fName);
    }

    protected void RemoveFriend(string fName) {
        GameManager.RemoveFriend(playerId, fName);
    }
}
