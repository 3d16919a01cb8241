/*
 * Runs a header bar that stays alive across scenes after the login screen, plus the overlays drawn
 * with it: OK and OK/Cancel message boxes, a server-wait box, a quit confirmation, the options and
 * status panels, a help browser, queued notifications at the top of the screen, and a loading
 * image. Other code reaches it through the static Instance property, which finds or creates the
 * one object and runs Init to load the viewed-help list from PlayerPrefs. The static Show* methods
 * only set fields. Update ticks the shared countdowns and recomputes the scale, and OnGUI reads
 * those fields on each GUI pass to draw and to react to clicks. Callbacks handed to the message
 * methods run from inside OnGUI when the matching button is pressed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Header art is laid out in 1148 x 297 source-pixel units and scaled by headerRatio; the header
/// buttons and the toggle icon in OnGUI are each placed at one of those unit offsets times the same
/// ratio, so a changed header texture means rechecking all of those offsets.
/// </summary>
public class HeaderMenu : MonoBehaviour {
	public bool startHidden = false;
	/// <summary>
	/// The one live copy returned by Instance; Start destroys any other HeaderMenu object that
	/// finds this already set to something else.
	/// </summary>
	private static HeaderMenu _instance;
	/// <summary>
	/// Guards Init so the PlayerPrefs load runs once per object, whether Instance or Start triggers
	/// it first.
	/// </summary>
	private bool initialized = false;
	public Texture2D headerTexture;
	/// <summary>
	/// True when the header rests 205 scaled units up, leaving only its lower strip and the toggle
	/// icon on screen.
	/// </summary>
	private bool isHidden = false;
	/// <summary>
	/// Height in screen pixels of the strip still visible when hidden, recomputed in each Update:
	/// at full scale 297 - 205 = 92; at ratio 0.8 it is 237 - 164 = 73.
	/// </summary>
	public static int headerHiddenHeight;
	private int headerWidth;
	private int headerHeight;
	private float headerRatio;
	/// <summary>
	/// Seconds left in the one-second slide started by HideHeader or ShowHeader; while above zero
	/// the header eases between positions and neither the toggle icon nor the menu buttons are
	/// drawn.
	/// </summary>
	private float headerCountdown = 0;
	
	// show messages in the middle of the screen
	// buttons: OK, OK/Cancel
	private string messageOK = string.Empty, messageOKCancel = string.Empty;
	/// <summary>
	/// Seconds before the OK/Cancel buttons become clickable; set from inputDelay, and while
	/// positive a placeholder button of dots is shown instead.
	/// </summary>
	private float messageCountdown = 0.0f;
	/// <summary>
	/// While true the message area shows a fixed wait text with no button, and the OK/Cancel box
	/// hides both its text and its buttons, so no choice can be made during a server call.
	/// </summary>
	private bool displayServerMessage = false;
    /// <summary>
    /// The OK buttons of both box kinds use callbackFunction; callbackCancelFunction serves only
    /// Cancel. Each is nulled just before it runs, so it fires at most once per message.
    /// </summary>
    CallbackFunction callbackFunction = null, callbackCancelFunction = null;
	private Rect okRect = new Rect();
	/// <summary>
	/// Raised by a header button when IsGameInProgress reports a running game or tournament, and
	/// lowered by either button of the confirmation box.
	/// </summary>
	private bool showConfirmQuitGame = false;
	
	public Texture2D notificationBG;
	// globally displayed notification messages in the upper area of the screen
	// new messages are queued in a list and displayed one at a time
	//  notification is centered horizontally at the top of the screen
	// passed as a string reference
	private List<string> notificationMsg = new List<string>();
	/// <summary>
	/// Seconds left for notificationMsg[0]; zero means no notification is being timed. Each queued
	/// message gets a full NOTIFY_TIME of its own.
	/// </summary>
	private float notificationCountdown = 0.0f;
	private const float NOTIFY_TIME = 5.0f;
	
	// global loading image
	public Texture2D loadingImage;
	/// <summary>
	/// Static, so any code can set it; the loading image draws while it is above zero and the
	/// bottom hints wait until it is at or below zero. It starts at two seconds and is only counted
	/// down here.
	/// </summary>
	public static float loadingCountdown = 2.0f;
	
	// menu/status screen
	private bool showingOptions = false, showingStatus = false, showingHelp = false;
	/// <summary>
	/// The gold and crystal award box draws only while this is true and the header is shown and
	/// settled; its own OK button and most header buttons clear it.
	/// </summary>
	private bool isShowAward = false;
	/// <summary>
	/// Heading colour used by DrawHelp; the text colour is set back to white after each heading.
	/// </summary>
	public static Color yellowColor = new Color(222.0f/255.0f, 222.0f/255.0f, 133.0f/255.0f);
	
	
	// true if the message box is active - because only one can display at once
	// copied from GameManager, because in GameManager, we have Show(messageOK)... url, and wierd things occur with those.
	private bool isShowingMessage = false;
	
	/// <summary>
	/// True while a panel or box that blocks the menu is open: set by the message methods and by
	/// the options, status and help buttons, and cleared by their closing buttons.
	/// </summary>
	public static bool IsShowingMessage() {
		return Instance.isShowingMessage;
	}
	
	// shadow era menu header HUD
	public static HeaderMenu Instance
	{
		get
		{
			// Unity's overloaded equality makes a destroyed object compare equal to null, so after
			// Update destroys the object on the login scene the next access builds a fresh one.
			if (_instance == null)
			{
				// find the HeaderMenu object in the scene, or create it from the resources
				GameObject go = GameObject.Find("HeaderMenu");
				if (go == null) {
					Debug.Log("HeaderMenu: creating game object...");
					// Loads the prefab from a Resources folder path; the cast expects the loaded
					// asset to be a GameObject.
					go = (GameObject)Instantiate(Resources.Load("GUI/HeaderMenu"));
				}
				if (go == null) {
					Debug.LogError("HeaderMenu object not found!");
				}
				// Instantiate gives the copy a "(Clone)" suffix, so the name is reset to let later
				// GameObject.Find("HeaderMenu") calls match it.
				go.name = "HeaderMenu";
				_instance = go.GetComponent<HeaderMenu>();
				// Init runs here so callers that use Instance before Start fires find the help
				// list loaded; the initialized flag keeps Start from repeating it.
				_instance.Init();
			}
			return _instance;
		}
	}
	
	// this is needed so a new HeaderMenu object is created if they go back to the Login screen
	public void OnApplicationQuit() {
		// Clearing the static makes the next Instance access search the scene again instead of
		// returning an old reference.
		_instance = null;
	}
	
	public bool autoChangeState = true;
	
	// pop in and out from the top of the screen
	// if isHidden, it will show a small area at the top with a hud icon
	//  if the icon is clicked, they can toggle show/hide
	// if isHidden is false, then always show the hud, and hide the icon
	public void Update() {
		// first level, has no Login object - destroy this
		if (Application.loadedLevelName.ToLower() == "login") {
			// Returns at once so none of the layout or timer work below touches the object being
			// destroyed.
			Destroy(gameObject);
			return;
		}

		// headerRatio scales the 1148-pixel-wide art. Below 850 pixels it shrinks in proportion: a
		// 680-wide screen gives 680 / 850 = 0.8, a 918 x 237 header. From 850 up it stays 1.0, so
		// on screens 850 to 1147 wide the header is wider than the screen and its centred x goes
		// negative, e.g. (1024 - 1148) / 2 = -62.
		headerRatio = 1.0f;
		// don't go below the minimum 850, or above the maximum 1148 image width
		if (Screen.width < 850) {
			headerRatio = (float)Screen.width / 850.0f;
		}
		else if (Screen.width > 1148) {
			headerRatio = 1.0f;
		}
		headerWidth = (int)(headerRatio * 1148);
		headerHeight = (int)(headerRatio * 297);
		// Uses the already truncated headerHeight, so the result is that integer height minus the
		// scaled 205-unit shift, truncated again.
		headerHiddenHeight = (int)(-205 * headerRatio + headerHeight);
		
		// only lerp in/out
		if (isHidden) {
			// The transform snaps straight to the rest position; the eased slide exists only in
			// the y that OnGUI computes for drawing.
			gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, -205 * headerRatio, 1.0f);
		}
		else {
			gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, 0, 1.0f);
		}
		
		// The front notification expires after NOTIFY_TIME; then it is dropped and the next one,
		// if any, gets a fresh full timer. With three queued, each shows for 5 s, 15 s in all.
		if (notificationCountdown > 0.0f) {
			notificationCountdown -= Time.deltaTime;
			if (notificationCountdown <= 0.0f) {
				// shift the string list; remove the first notification
				notificationMsg.RemoveAt(0);
				// if theres' nothing else in the list, reset the countdown to 0
				// otherwise, restart the notification message timing
				if (notificationMsg.Count == 0) {
					notificationCountdown = 0.0f;
				}
				else {
					notificationCountdown = NOTIFY_TIME;
				}
			}
		}
		
		// Nothing clamps this at zero; its readers only test whether it is above zero.
		if (loadingCountdown > 0.0f) {
			loadingCountdown -= Time.deltaTime;
		}
		
		// Clamped to exactly 0 because OnGUI uses headerCountdown == 0.0f to decide whether the
		// toggle icon and menu buttons are drawn; a leftover negative value would never be
		// cleared, since this block only runs while the countdown is positive.
		if(headerCountdown > 0.0f) {
			headerCountdown -= Time.deltaTime;
			if(headerCountdown < 0.0f) {
				headerCountdown = 0.0f;
			}
		}

		// messageCountdown ticks down from inputDelay so that messageOKCancel buttons cannot be pressed by accident
		if(messageCountdown > 0.0f) {
			// Counts down only while positive, so it can end slightly below zero; the OK/Cancel
			// box treats any value at or below zero as ready.
			messageCountdown -= Time.deltaTime;
		}
	}
	
	// initialize the object (must use Init() before Start() runs, since IIndecks use GameManager.Instance which requires a HeaderMenu object)
	private void Init() {
		// Reads the comma-separated viewed-help IDs from PlayerPrefs into helpViewed. The stored
		// values are HelpID ordinals, so reordering or inserting enum members changes which saved
		// tips count as seen.
		if(initialized)
			return;
		
		initialized = true;
		
		// keep this object alive across scene loads
		DontDestroyOnLoad(gameObject);
		
		string helpViewedList = PlayerPrefs.GetString("helpViewed");
		// experienced players have all help messages marked as viewed
		if (helpViewedList == string.Empty && GameManager.Instance.playerLevel >= 3) {
			// Fourteen IDs, 0 to 13, one per HelpID member, so a player at level 3 or above with
			// no saved list starts with every tip marked seen. Reading playerLevel goes through
			// GameManager.Instance.
			helpViewedList = "0,1,2,3,4,5,6,7,8,9,10,11,12,13";
			PlayerPrefs.SetString("helpViewed", helpViewedList);
		}
		// An empty stored string splits into one empty entry, which TryParse rejects, so the list
		// stays empty; any non-numeric entry is skipped the same way.
		string[] splitList = helpViewedList.Split(new char[] { ',' });
		// Cleared first so a repeated load cannot stack duplicates onto existing entries.
		helpViewed.Clear();
		for (int i = 0; i < splitList.Length; i++) {
			int viewedID;
			if (int.TryParse(splitList[i], out viewedID))
				helpViewed.Add((HelpID) viewedID);
		}
	}

	// Use this for initialization
	public void Start () {
		// remove any extra HeaderMenu objects from the scene
		if (_instance != null && _instance != this) {
			// Destroy takes effect at the end of the frame, so the PlayerPrefs reads at the bottom
			// of Start still run for this duplicate.
			Destroy(gameObject);
		}
		else {
			// in case another object wants to use the Instance of this object, call Init
			if (!initialized)
				Instance.Init();

			// Update is called once by hand so headerWidth and headerRatio hold real values before
			// the start position is computed from them.
			Update();
			// allow each object to modify starting in/out settings
			if (startHidden) {
				// Setting isHidden directly, without going through HideHeader, leaves
				// headerCountdown at zero, so the header starts in place with no slide.
				isHidden = true;
				gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, -205 * headerRatio, 1.0f);
			}
			else {
				isHidden = false;
				gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, 0, 1.0f);
			}
		}
		
		// Saved flags that switch off the bottom-of-screen hints once the player has opened, and
		// later closed, the header with the toggle icon.
		openedMenuYet = (PlayerPrefs.GetInt("openedMenuYet", 0) == 1);
		closedMenuYet = (PlayerPrefs.GetInt("closedMenuYet", 0) == 1);
	}
	
	/// <summary>
	/// Does nothing when already hidden, so repeated calls do not restart the slide; otherwise it
	/// starts a one-second ease upward.
	/// </summary>
	public void HideHeader() {
		if (isHidden)
			return;
		isHidden = true;
		headerCountdown = 1.0f;
	}
	
	/// <summary>
	/// Mirror of HideHeader: does nothing when already shown, otherwise starts a one-second ease
	/// back down to y = 0.
	/// </summary>
	public void ShowHeader() {
		if (!isHidden)
			return;
		isHidden = false;
		headerCountdown = 1.0f;
	}
	
	// start a server request to display a "Contacting server..." message
	public static void DisplayServerMessage(bool isOn) {
		// Also sets GameManager.isServerProcessing, so both classes see the same busy state;
		// passing false brings back the normal message box.
		Instance.displayServerMessage = isOn;
		GameManager.isServerProcessing = isOn;
	}
	
	// IsGameInProgress() returns true if the game is in progress, meaning key actions such as going to the Deck Builder, usually require
	//  them to quit or abandon the game
	public bool openedMenuYet = false, closedMenuYet = false;
	
	// note: also used for tournaments
	private bool IsGameInProgress() {
		// A gameplay match counts only when the player is not observing, a match id is set and the
		// local player's name fills one of the two seats.
		if (Application.loadedLevelName.ToLower() == "gameplay" && !GameManager.mpIsObserving) {
			if (GameManager.mid != 0 && (GameManager.mpName1 == GameManager.Instance.playerName || GameManager.mpName2 == GameManager.Instance.playerName) ) 
				return true;
		}		
		
         // Any time on the tournaments scene counts as in progress.
         if (Application.loadedLevelName.ToLower() == "tournaments") 
		{
			return true;
		}

		// On the draft scene this calls a leave method chosen by the draft mode string and then
		// reports false, so the caller goes on with its normal navigation.
		if (Application.loadedLevelName.ToLower() == "draftmode") {
			if (DraftMode.Instance.mode == "meltdown") {
				GameManager.LobbyLeaveGame ();
			} 
			else if (DraftMode.Instance.mode == "tournament/meltdown") {
				GameManager.TournamentLeave ();
			}
			else if (DraftMode.Instance.mode == "tournament/draft") {
				GameManager.LobbyLeaveGame ();
			}
		}
		
		return false;
	}
	
	// HeaderMenu - a menu that looks like it a HUD bar that is present on (almost) every screen
	// the messageOK and messageOKCancel messages appear on Every screen this object is loaded on, above the HUD bar
	// a slight adjustment to the OnGUI() script in GameManager.cs could display HeaderMenu below the messages
	// this adjustment makes the messages all fit nicely
	// on the Login screen, we don't want the HeaderMenu visible, and we don't load it
	public List<HelpID> helpViewed = new List<HelpID>();
	/// <summary>
	/// Help scroll offset; reset to the top whenever help opens or its topic changes.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Draw order sets the layering: help first, then the header over it, then the award box,
	/// message boxes, confirmation, options, status, notification, loading image and hints, each
	/// later item over earlier ones. Most header and panel button rects are also appended to
	/// GameManager.buttons as they are drawn.
	/// </summary>
	public void OnGUI() {
		GUI.depth = 0;
		// mult scales the centred panels and text, separately from headerRatio, which scales only
		// the header art and its buttons.
		int mult = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		
		// Help is drawn before the header, so the header texture, which the help button's
		// HideHeader slides upward at the same time, lies over it.
		if(showingHelp) DrawHelp();
		
		// draw the centered hud background at the top of the screen
		int x = (Screen.width - headerWidth) / 2;
		float y;
		if (isHidden) {
			// headerCountdown runs from 1 to 0, so 1 - headerCountdown runs from 0 to 1. At full
			// scale while hiding, progress 0.25 gives a y of about -12.8 and 0.75 about -192.2,
			// ending at -205; once the countdown is 0, both branches give the resting y.
			y = LerpEased(0.0f, -205 * headerRatio, 1.0f - headerCountdown);
		}
		else {
			y = LerpEased(-205 * headerRatio, 0.0f, 1.0f - headerCountdown);
		}
		// Width and height are the values Update last computed.
		Rect r = new Rect(x, y, headerWidth, headerHeight);
		GUI.depth = 0;
		GUI.DrawTexture(r, headerTexture);
		
		// show the hud toggle icon at the bottom of the hud
		r.x = 556 * headerRatio + x;
		r.y = 203 * headerRatio;
		r.width = 40 * headerRatio;
		r.height = 50 * headerRatio;
		if (isHidden)
			r.y -= 205 * headerRatio;
		// The exact comparison works because Update clamps the countdown to 0; the icon is not
		// clickable during a slide.
		if (headerCountdown == 0.0f) {
			GameManager.buttons.Add(r);
			// Clicking saves the first open or close in PlayerPrefs, which turns off the matching
			// hint at the bottom of the screen.
			if (GUI.Button(r, string.Empty, "glow")) {
				if (isHidden) {
					openedMenuYet = true;
					PlayerPrefs.SetInt("openedMenuYet", 1);
					ShowHeader();
				}
				else {
					closedMenuYet = true;
					PlayerPrefs.SetInt("closedMenuYet", 1);
					HideHeader();
				}
			}
		}
		
		// The menu buttons exist only while the header rests fully shown; their y uses fixed
		// header offsets, not the eased y.
		if (!isHidden && headerCountdown == 0.0f) {
			// draw deck button
			r.x = 246 * headerRatio + x;
			r.y = 104 * headerRatio;
			r.width = 62 * headerRatio;
			r.height = 40 * headerRatio;
            GameManager.buttons.Add(r);
			// CanStreamedLevelBeLoaded is checked first, so the button is not drawn at all when
			// the scene is not available, though its rect has already been added to
			// GameManager.buttons.
			if (Application.CanStreamedLevelBeLoaded("DeckBuilder") && GUI.Button(r, string.Empty, "glow")) {
				// if the current level is gameplay, and the game has started, tell them they will abandon the game if the quit
				if (GameManager.tid != 0) {
					// A tournament id blocks the Deck Builder outright, before the in-game check
					// that would offer the quit confirmation.
					ShowMessageOK("You cannot access the Deck Builder while Tournament still going on. Please choose other options.", null);
				}
				else if (IsGameInProgress()) {
					showConfirmQuitGame = true;
				}
				else {
					showingOptions = false; showingStatus = false;
					GameManager.LoadScene("DeckBuilder");
				}
				isShowAward = false;
			}
			
			// draw world menu button
			r.x = 171 * headerRatio + x;
			// World map: same y, width and height as Deck; only x moves, to 171 units.
			GameManager.buttons.Add(r);
			if (GUI.Button(r, string.Empty, "glow")) {
				// if the current level is gameplay, and the game has started, tell them they will abandon the game if the quit
				if (IsGameInProgress()) {
					showConfirmQuitGame = true;
				} else {
					showingOptions = false; showingStatus = false;
					GameManager.LoadScene("WorldMap");
				}
				isShowAward = false;
			}

			// draw merchant menu button
			r.x = 314 * headerRatio + x;
			// Merchant: 314 units across, widened to 87; offline play gets a message instead of
			// the scene.
			r.width = 87 * headerRatio;
			GameManager.buttons.Add(r);
			if (Application.CanStreamedLevelBeLoaded("Merchant") && GUI.Button(r, string.Empty, "glow")) {
				if(IsGameInProgress()) {
					showConfirmQuitGame = true;
				}
				else if (GameManager.isOffline) {
					ShowMessageOK("You cannot access the Merchant while you are playing offline. Please exit the game from the options menu, and log in.", null);
				}
				else {
					showingOptions = false; showingStatus = false;
					GameManager.LoadScene("Merchant");
				}
				isShowAward = false;
			}

			// draw options button
			r.x = 756 * headerRatio + x;
			// Options, status and challenge sit to the right on the same row, at 756, 835 and 907
			// units, each with its own width.
			r.width = 74 * headerRatio;
			GameManager.buttons.Add(r);
			// Opens the options panel drawn later in this method; it stays open until its OK
			// button or log off clears showingOptions.
			if (GUI.Button(r, string.Empty, "glow")) {
				showingOptions = true; showingStatus = false;
				isShowingMessage = true; isShowAward = false;
			}
			
			// status icon button
			r.x = 835 * headerRatio + x;
			r.width = 61 * headerRatio;
			GameManager.buttons.Add(r);
			if (GUI.Button(r, string.Empty, "glow")) {
				// GetStatus is called on the click; the panel then shows whatever
				// GameManager.statusText holds on each pass.
				GameManager.GetStatus();
				showingOptions = false; showingStatus = true;
				isShowingMessage = true; isShowAward = false;
			}
			
			// challenge icon button
			r.x = 907 * headerRatio + x;
			r.width = 83 * headerRatio;
			GameManager.buttons.Add(r);
			// The challenge button leads to the Lobby, after the game-in-progress and offline
			// checks.
			if (Application.CanStreamedLevelBeLoaded("Gameplay") && GUI.Button(r, string.Empty, "glow")) {
				// if the current level is gameplay, and the game has started, tell them they will abandon the game if the quit
				if (IsGameInProgress()) {
					showConfirmQuitGame = true;
				}
				else if (GameManager.isOffline) {
					ShowMessageOK("You cannot access the Challenges while you are playing offline. Please exit the game from the options menu, and log in.", null);
				}
				else {
					showingOptions = false; showingStatus = false; isShowingMessage = false;
					// Inside an active match the lobby is reached through LobbyLeaveGame instead
					// of a plain scene load.
					if (GameManager.mid != 0 && Application.loadedLevelName.ToLower() == "gameplay") {
						GameManager.LobbyLeaveGame();
					} else {
						GameManager.LoadScene("Lobby");
					}
				}
				isShowAward = false;
			}
			
			// help button
			r.x = 923 * headerRatio + x;
			r.width = 52 * headerRatio;
			// Help and inbox move to the top row, y at 22 units; help sits at 923 units and inbox
			// at 184, both 52 wide.
			r.y = 22 * headerRatio;
            GameManager.buttons.Add(r);
			// Help picks its starting topic from the current scene, opens the full-screen help
			// panel, resets the scroll offset and slides the header up.
			if (GUI.Button(r, string.Empty, "glow")) {
				// if we are in a player deck or the merchant, bring up information about the card they are viewing now
				//  otherwise, just bring up the help screen to the card info page
				if (Application.loadedLevelName.ToLower() == "deckbuilder") {
					curHelpScreen = HelpScreenEnum.deck;
				} else if (Application.loadedLevelName.ToLower() == "merchant") {
					curHelpScreen = HelpScreenEnum.merchant;
				} else if (Application.loadedLevelName.ToLower() == "lobby") {
					curHelpScreen = HelpScreenEnum.challenge;
				} else if (Application.loadedLevelName.ToLower() == "gameplay") {
					curHelpScreen = HelpScreenEnum.gameplay;
				} else {
					curHelpScreen = HelpScreenEnum.welcome;
				}
				// hide options and stats, and display help screen
				showingOptions = false; showingStatus = false; showingHelp = true;
				isShowingMessage = true;
				scrollPosition = Vector2.zero;
				HideHeader();
				isShowAward = false;
			}
			
			// inbox icon button
			r.x = 184 * headerRatio + x;
			r.width = 52 * headerRatio;
			r.y = 22 * headerRatio;
			GameManager.buttons.Add(r);
			// Inbox: unlike the other scene buttons, it hides the header and clears the award box
			// only on the path that loads the scene.
			if (Application.CanStreamedLevelBeLoaded("MessageSystem") && GUI.Button(r, string.Empty, "glow")) {
				// if the current level is gameplay, and the game has started, tell them they will abandon the game if the quit
				if (IsGameInProgress()) {
					showConfirmQuitGame = true;
				} else if (GameManager.isOffline) {
					ShowMessageOK("You cannot access the Challenges while you are playing offline. Please exit the game from the options menu, and log in.", null);
				}
				else {
					// show the MessageSystem screen
					GameManager.LoadScene("MessageSystem");
					HideHeader();
					isShowAward = false;
				}
			}
			
			if(isShowAward && !isHidden) {
				// The gold and crystal icons are loaded from Resources on each GUI pass while the
				// box is open; the as-cast yields null if an asset is missing or of another type.
				Texture2D goldTexture = Resources.Load("GUI/gold") as Texture2D;
				Texture2D crystalTexture = Resources.Load("GUI/shadowcrystal") as Texture2D;
				
				// draw menu
				Rect menuRect = new Rect(Screen.width/2 - 100*mult, 150*mult, 350*mult, 200 * mult);
				// The box is anchored 100*mult left of centre and is 350*mult wide, so it extends
				// further to the right of centre than to the left.
				GUI.Box(menuRect, string.Empty);
				
				// Draw Gold
				string award = "Gold: "+Award.currentGold.ToString();
				r.height = 16 * mult;
				r.x = (int)menuRect.xMin+50*mult;
				r.y = (int)menuRect.yMin+30*mult;
				// Label width is estimated at 8 pixels per character before scaling: "Gold: 150"
				// is 9 characters, 72 pixels at mult 1, and the icon goes right after it.
				r.width = award.Length*8*mult;
				GUI.Label(r, award);
				
				r.x += r.width;
				r.width = 16 * mult;
				r.height = 16 * mult;
				GUI.DrawTexture(r, goldTexture);
				
				// Draw Crystals
				award = "Crystals: "+Award.currentCrystal.ToString();
				r.x += 50*mult;
				// The crystal text starts 50*mult past the end of the gold icon, on the same row.
				r.width = award.Length*8*mult;
				GUI.Label(r, award);
				
				r.x += r.width;
				r.width = 16 * mult;
				r.height = 16 * mult;
				GUI.DrawTexture(r, crystalTexture);
				
				// display OK button
				r.y += 50;
				// The OK button uses fixed pixel sizes, 150 x 40 and a 50-pixel drop, not mult,
				// and is centred on the box.
				r.width = 150.0f;
				r.x = menuRect.x + menuRect.width/2 - r.width/2;
				r.height = 40.0f;
				if(GUI.Button(r, "OK")) {
					isShowAward = false;
				}
				
			}
		}
		
		// One area serves both the OK message and the server wait box; the wait text wins when
		// both are set, and no OK button is drawn then.
		if (messageOK != string.Empty || displayServerMessage) {
			r.x = (Screen.width - 400*mult) / 2;
			r.y = (Screen.height - 400*mult) / 2;
			r.width = 400*mult;
			r.height = 400*mult;
			// A 400*mult square centred on screen; flexible space above and below centres the
			// content vertically inside it.
			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();

			GUILayout.BeginVertical();
			
			// box that cannot be highlighted
			TextAnchor atemp = GUI.skin.box.alignment;
			// GUI.skin is shared with all other drawing, so the alignment is saved, changed for
			// this box, and put back right after.
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			if (displayServerMessage)
				GUILayout.Box("Contacting server, please wait...");
			else
				GUILayout.Box(messageOK);
			GUI.skin.box.alignment = atemp;
			
			// draw a completely trasparent global button
			GUILayout.Space(-25.0f);
			// Because of the negative space just above, this button row sits 25 pixels up and
			// overlaps the lower edge of the box.
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			TextAnchor t = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			if (!displayServerMessage) {
				if (GUILayout.Button("OK")) {
					// The message is cleared before the callback runs, so a callback that calls
					// ShowMessageOK shows its new text instead of having it wiped. The callback
					// field is nulled before the call, so a callback the new message sets is
					// kept.
					messageOK = string.Empty;
					if (callbackFunction != null) {
						CallbackFunction cb = callbackFunction;
						callbackFunction = null;
						cb();
					}
					isShowingMessage = false;
				}
				// While the OK box is up, a full-screen rect is added to GameManager.buttons on
				// each pass, alongside the OK button itself.
				okRect = new Rect(0, 0, Screen.width, Screen.height);
				GameManager.buttons.Add(okRect);
			}

			// Button alignment is restored outside the if, so it is reset even when no button was
			// drawn.
			GUI.skin.button.alignment = t;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.EndVertical();

			GUILayout.FlexibleSpace();
			GUILayout.EndArea();

		}
		// Drawn independently of the OK box; if both strings are set, both boxes are laid out at
		// the same centred spot.
		if (messageOKCancel != string.Empty) {
			r.x = (Screen.width - 400*mult) / 2;
			r.y = (Screen.height - 400*mult) / 2;
			r.width = 400*mult;
			r.height = 400*mult;
			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();

			GUILayout.BeginVertical();
			
			// box that cannot be highlighted
			TextAnchor atemp = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			// NOTE: if we do not want server messages displayed in this area, remove the check for displayServerMessage here
			//  then displayServerMessage is just used as an invisible input guard
			if (!displayServerMessage)
				GUILayout.Box(messageOKCancel);
			GUI.skin.box.alignment = atemp;
			
			// draw a completely trasparent global button
			GUILayout.Space(-25.0f);
			
			// draw a "wait" button, for the period messageOKCancel buttons are not valid
			string c = "...";
			// A countdown of 2 or more shows "...", from 1 to under 2 shows "..", and under 1
			// shows "."; an inputDelay of 3 gives three dots for the first second, then two, then
			// one.
			if (messageCountdown < 1.0f)
				c = ".";
			else if (messageCountdown < 2.0f)
				c = "..";
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			TextAnchor t = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			// During a server call nothing is drawn here and no rect is added, so the choice waits
			// until DisplayServerMessage(false).
			if (!displayServerMessage) {
				// The placeholder button's click result is ignored, so presses during the delay do
				// nothing.
				if (messageCountdown > 0.0f) {
					GUILayout.Button(c);
					Rect r1 = new Rect(0,0, Screen.width, Screen.height);				
					GameManager.buttons.Add(r1);
				}
				else {
					GUILayout.BeginHorizontal();
					// OK clears the text before running the callback, as the OK box does, so a
					// callback that opens a new OK/Cancel message keeps it on screen.
					if (GUILayout.Button("OK")) {
						messageOKCancel = string.Empty;
						if (callbackFunction != null) {
							CallbackFunction cb = callbackFunction;
							callbackFunction = null;
							cb();
						}
						isShowingMessage = false;
					}
					Rect r1 = new Rect(0,0, Screen.width, Screen.height);
					GUILayout.FlexibleSpace();
					GameManager.buttons.Add(r1);

					// Cancel mirrors OK: the text is cleared first, then callbackCancelFunction is
					// nulled and run once.
					if (GUILayout.Button("CANCEL")) {
						messageOKCancel = string.Empty;
						if (callbackCancelFunction != null) {
							CallbackFunction cb = callbackCancelFunction;
							callbackCancelFunction = null;
							cb();
						}
						isShowingMessage = false;
					}
					Rect r2 = new Rect(0,0, Screen.width, Screen.height);
					GameManager.buttons.Add(r2);
					GUILayout.EndHorizontal();
				}
			}

			GUI.skin.button.alignment = t;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.EndVertical();

			GUILayout.FlexibleSpace();
			GUILayout.EndArea();

		}

		// The confirmation text and the OK action depend on the scene; on any scene other than
		// gameplay or tournaments no text is shown and OK only closes the box.
		if (showConfirmQuitGame) {
			r.x = (Screen.width - 400*mult) / 2;
			r.y = (Screen.height - 400*mult) / 2;
			r.width = 400*mult;
			r.height = 400*mult;
			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();
			
			GUILayout.BeginVertical();
			
			// box that cannot be highlighted
			TextAnchor atemp = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			// relay different text if this is for a game, or for a tournament
			if (Application.loadedLevelName.ToLower() == "gameplay") {
				GUILayout.Box("If you abandon the game now, it will be counted as a loss.");
			} else if (Application.loadedLevelName.ToLower() == "tournaments") {
				// Round 0, or observing, means only a queue place is lost; otherwise the text
				// warns that the player will be notified when the next opponent is ready.
				if (GameManager.tournamentInfo.round == 0 || GameManager.isTourObserving)
					GUILayout.Box("If you leave now, you will be out of the queue for tournament.");
				else {
					GUILayout.Box("If your leave now, you will be notify when your opponent is ready. You cannot join or create any new games except watching other games.");
				}
			}
			GUI.skin.box.alignment = atemp;
			
			// draw a completely trasparent global button
			GUILayout.Space(-25.0f);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			TextAnchor t = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;

			// Cancel on the tournaments scene also slides the header up.
			if (GUILayout.Button("CANCEL")) {
				showConfirmQuitGame = false;
				isShowingMessage = false;
				if (Application.loadedLevelName.ToLower() == "tournaments")
					HideHeader();
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("OK")) {
				showConfirmQuitGame = false;
				
				if (Application.loadedLevelName.ToLower() == "gameplay") {
					// A game still in the waiting state is left through the lobby call; a started
					// game loads the Defeat scene.
					if(GameModel.CurGameState() == GameModel.GameStateType.waiting) {
						GameManager.LobbyLeaveGame();
					}
					else {
						GameManager.LoadScene("Defeat");
					}
				} else if (Application.loadedLevelName.ToLower() == "tournaments") {
					// Same round/observing split as the text above: leave the tournament, or just
					// go to the Lobby.
					if (GameManager.tournamentInfo.round == 0 || GameManager.isTourObserving)
						GameManager.TournamentLeave();
					else {
						GameManager.LoadScene("Lobby");
					}
				}
				isShowingMessage = false;
			}
			okRect = new Rect(0, 0, Screen.width, Screen.height);
			GameManager.buttons.Add(okRect);
			GUI.skin.button.alignment = t;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			
		}
		
		// show menu: sound, chat, game speed, help reset, log off / exit
		if (showingOptions) {
			// Options panel: 210 x 320 at mult 1, centred; its controls step down 45*mult each,
			// starting 30*mult below its top.
			r.width = 210 * mult;
			r.height = 320 * mult;
			r.x = (Screen.width - r.width) / 2;
			r.y = (Screen.height - r.height) / 2;
			GUI.Box(r, string.Empty);
			
			// Sound Toggle
			r.x = (Screen.width - 130*mult)/2;
			r.y += 30 * mult;
			r.width = 130 * mult;
			r.height = 30 * mult;
			// Settings read their PlayerPrefs value on each pass with a default of 1 (on), and
			// write only when the toggle changes.
			bool oldOn = (PlayerPrefs.GetInt("sound", 1) == 1);
			GameManager.buttons.Add(r);
			bool newOn = GUI.Toggle(r, oldOn, "Music and Sound");
			if (newOn != oldOn) {
				if (newOn) {
					PlayerPrefs.SetInt("sound", 1);
				} else {
					PlayerPrefs.SetInt("sound", 0);
				}
				// AudioManager gets the new state right away; the saved value is read again on
				// later passes.
				AudioManager.SetSound(newOn);
			}
			
			// Chat Toggle
			r.y += 45 * mult;
			// Chat is also copied into GameManager.Instance.chatEnabled as 1 or 0.
			oldOn = (PlayerPrefs.GetInt("chat", 1) == 1);
			GameManager.buttons.Add(r);
			newOn = GUI.Toggle(r, oldOn, "Enable Chat");
			if (newOn != oldOn) {
				if (newOn) {
					PlayerPrefs.SetInt("chat", 1);
					GameManager.Instance.chatEnabled = 1;
				} else {
					PlayerPrefs.SetInt("chat", 0);
					GameManager.Instance.chatEnabled = 0;
				}
			}
			
			// Speed Toggle
			r.y += 45 * mult;
			r.height = 40 * mult;
			float speed = GameManager.Instance.gameSpeed;
			GameManager.buttons.Add(r);
			if (GUI.Button(r, "Game Speed: " + speed, "button_box")) {
				// Speed cycles 1, 2, 3, 4 and back: 4 + 1 = 5 reaches the limit and becomes 1. A
				// stored value above 4 also wraps to 1 on the next press.
				speed += 1;
				if (speed >= 5) speed = 1;
				PlayerPrefs.SetFloat("speed", speed);
				GameManager.Instance.gameSpeed = speed;
			}
			
			// Reset Help Text
			r.y += 45 * mult;
			GameManager.buttons.Add(r);
			if (GUI.Button(r, "Reset Help Text", "button_box")) {
				// clear out all saved playerpref info
				PlayerPrefs.SetString("helpViewed", string.Empty);
				// The in-memory list is cleared along with the saved string, so every tip shows
				// again this session; Init does not run again to refill it for high-level players.
				helpViewed.Clear();
			}
			
			// Log Off
			// Exit Game
			r.y += 45 * mult;
			GameManager.buttons.Add(r);
			string exitName;
			// Desktop and Android builds quit the application; every other platform, the editor
			// included, logs off to the Login scene instead.
			if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.Android) {
				exitName = "Exit Game";
			} else {
				exitName = "Log Off";
			}
			// Returns right after either path, so nothing later in this GUI pass is drawn once
			// exit is pressed.
			if (GUI.Button(r, exitName, "button_box")) {
				if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.Android) {
					Application.Quit();
				} else {
					// clear loggedOn in PlayerPrefs - the next time the player opens the app, they will have to log in
					GameManager.Instance.loggedOn = false;
					// hide any messages the player could have been viewing - since the next scene is determined not by GameManager
					//  a message could get stick visible over the login screen
					showingOptions = false; showingStatus = false; isShowingMessage = false;
					// if we were dealing with a game, let Gameplay know to exit gracefully
					if (Application.loadedLevelName.ToLower() == "gameplay") {
						Gameplay.Instance.exiting = true;
					}
					// clear out the screenmanager object, so it won't be moved down
					//  this is cleared out before, however it HAS to be cleared out before the level is first deleted
					//  or else the screenmanager crashes
					GameManager.LoadScene("Login");
					GameManager.screenManagerObject = null;
				}
				return;
			}
			
			// show an OK button if they don't press either
			r.y += 70 * mult;
			// OK sits 70*mult below the exit button and closes both options and status.
			r.x = (Screen.width - 160*mult)/2;
			GameManager.buttons.Add(r);
			if (GUI.Button(r, "OK")) {
				showingOptions = false; showingStatus = false; isShowingMessage = false;
			}
		}
		
		// status screen is same size as options screen
		if (showingStatus) {
			// The status box is laid out over the full screen and centred by flexible space on all
			// sides, so it sizes itself to the length of GameManager.statusText.
			GUILayout.BeginArea(new Rect(00, 00, Screen.width, Screen.height));

			GUILayout.BeginVertical();

			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();

			GUILayout.FlexibleSpace();

			GUILayout.BeginVertical();

			GUILayout.Box(GameManager.statusText);

			GUILayout.EndVertical();

			GUILayout.FlexibleSpace();

			GUILayout.EndHorizontal();
			
			// The negative space lifts the OK row so it overlaps the bottom of the status box, as
			// in the message boxes.
			GUILayout.Space(-20*mult);
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button("OK")) {
				showingOptions = false; showingStatus = false; isShowingMessage = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();

			GUILayout.EndVertical();

			GUILayout.EndArea();
		}
		
		// Only notificationMsg[0] is drawn; the rest wait in the list until Update removes the one
		// in front.
		if (notificationMsg.Count > 0) {
			// appear 1/2 seconds before the countdown reaches 0; red on border when gets to < 128
			// figure out x/y placement and size
			r.width = 480*mult;
			r.height = 48*mult;
			r.x = (Screen.width - r.width) / 2;
			r.y = 50*mult;
			// At exactly 1024 pixels wide, the notification drops another 50 unscaled pixels.
			if(Screen.width == 1024)
				r.y += 50;
			float alpha = 1.0f;
			// Fades over the first and last half second of its 5 s: a countdown of 4.8 gives alpha
			// (5 - 4.8) / 0.5 = 0.4, and a countdown of 0.2 gives 1 - 0.6 = 0.4.
			if (notificationCountdown > NOTIFY_TIME - 0.5f) {
				alpha = Mathf.Lerp(0.0f, 1.0f, (NOTIFY_TIME - notificationCountdown) / 0.5f);
			}
			else if (notificationCountdown < 0.5f) {
				alpha = Mathf.Lerp(1.0f, 0.0f, (0.5f - notificationCountdown) / 0.5f);
			}
			// alpha blending: message pops in and out
			// keep this value in mind: GUI.color = new Color(r, g, b, a);
			if (alpha != 1.0f)
				GUI.color = new Color(1, 1, 1, alpha);
			// GUI.color tints both the background texture and the label, so one alpha fades the
			// whole notification.
			GUI.DrawTexture(r, notificationBG);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(r, notificationMsg[0]);
			// Alignment is put back to MiddleLeft rather than to a saved value; the hint labels
			// below do the same.
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			// Colour is restored only when it was changed, matching the test above.
			if (alpha != 1.0f)
				GUI.color = new Color(1, 1, 1, 1);
		}
		
		// Drawn while the static loadingCountdown is positive, over everything drawn earlier in
		// this pass.
		if (loadingCountdown > 0.0f) {
			// draw an image in the exact center
			r.width = loadingImage.width*mult;
			r.height = loadingImage.height*mult;
			r.x = (Screen.width - r.width) / 2;
			// Centred horizontally and centred within the lower half of the screen: a height of
			// 768 with a 64-pixel image gives y = 384 + (384 - 64) / 2 = 544.
			r.y = Screen.height/2 + (Screen.height/2 - r.height) / 2;
			GUI.DrawTexture(r, loadingImage);
		}
		
		// Hints stay hidden while an OK message or the server wait box is showing, while loading,
		// and during a slide.
		if (messageOK == string.Empty && !displayServerMessage) {
			// Hidden and never opened gives the open hint; shown and never closed gives the close
			// hint. Once both flags are saved, neither hint appears again.
			if (loadingCountdown <= 0 && headerCountdown <= 0 && !openedMenuYet && isHidden) {
				r.x = 0;
				r.y = Screen.height - 20 * mult;
				r.width = Screen.width;
				r.height = 20 * mult;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				string txt;
				if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					txt = " - Swipe down or tap the jewel icon to open the menu -";
				} else {
					txt = " - Tap the jewel icon at the top of the screen to open the menu -";
				}
				// Drawn twice: black first, then white one scaled pixel up and to the left, which
				// gives a drop shadow.
				GUI.contentColor = Color.black;
				GUI.Label(r, txt);
				r.x -= 1 * mult;
				r.y -= 1 * mult;
				GUI.contentColor = Color.white;
				GUI.Label(r, txt);
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			} else if (loadingCountdown <= 0 && headerCountdown <= 0 && !closedMenuYet && !isHidden) {
				r.x = 0;
				r.y = Screen.height - 20 * mult;
				r.width = Screen.width;
				r.height = 20 * mult;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				string txt;
				if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					txt = " - Swipe up or tap the jewel icon to close the menu -";
				} else {
					txt = " - Tap the jewel icon again to close the menu -";
				}
				GUI.contentColor = Color.black;
				GUI.Label(r, txt);
				r.x -= 1 * mult;
				r.y -= 1 * mult;
				GUI.contentColor = Color.white;
				GUI.Label(r, txt);
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			}
		}
	}
	
	// notification messages: 
	public static void ShowNotification(string msg) {
		// first notification: start the countdown
		if (Instance.notificationCountdown <= 0.0f) {
			// Only an idle queue starts the timer; a message added while another shows is just
			// appended, and Update gives it a timer of its own when its turn comes.
			Instance.notificationCountdown = NOTIFY_TIME;
		}
		// queue the message
		Instance.notificationMsg.Add(msg);
	}
	
	/// <summary>
	/// Zeroing the countdown and emptying the list together leaves nothing for Update to remove, so
	/// the next ShowNotification starts fresh.
	/// </summary>
	public static void ClearNotifications() {
		// quit the current notification
		Instance.notificationCountdown = 0.0f;
		// start the next one
		Instance.notificationMsg.Clear();
	}
	
	// response at any position to remove the message
	// thre is a convenient global "OK" button as a large transparent button, above the status hud bar
	public static void ShowMessageOK(string text, CallbackFunction callback) {
		// An empty text shows nothing, and its callback is neither stored nor run. A new message
		// replaces any OK text and callback already pending.
		if (text != string.Empty) {
			// show the message, and block out the menu data
			Instance.messageOK = text;
			// do not add the global OK rectangle now, let OnGUI do it
			Instance.callbackFunction = callback;
			// Blocks the menu until the OK button clears the flag.
			Instance.isShowingMessage = true;
		}
	}
	
	/// <summary>
	/// inputDelay is in seconds; Update counts it down, and while it is positive only the
	/// placeholder dots button is offered. Either callback may be null.
	/// </summary>
	public static void ShowMessageOKCancel(string text, CallbackFunction callback, CallbackFunction callbackCancel, float inputDelay) {
		if (text != string.Empty) {
			// show the message, and block out the menu data
			Instance.messageOKCancel = text;
			Instance.callbackFunction = callback;
			Instance.callbackCancelFunction = callbackCancel;
			Instance.isShowingMessage = true;
			Instance.messageCountdown = inputDelay;
		}
	}
	// no timer version
	public static void ShowMessageOKCancel(string text, CallbackFunction callback, CallbackFunction callbackCancel) {
		// Leaves messageCountdown untouched, so the buttons are live at once unless a delay from
		// an earlier call is still running.
		if (text != string.Empty) {
			// show the message, and block out the menu data
			Instance.messageOKCancel = text;
			Instance.callbackFunction = callback;
			Instance.callbackCancelFunction = callbackCancel;
			Instance.isShowingMessage = true;
		}
	}
	
	/// <summary>
	/// Parameterless callback type used by the message and help methods here.
	/// </summary>
	public delegate void CallbackFunction();
	
	/// <summary>
	/// Shows a one-time tip. An already-viewed ID runs the callback at once; otherwise the tip's
	/// text goes through ShowMessageOK, so the callback runs when the player presses OK, and the ID
	/// is then saved as viewed.
	/// </summary>
	public static void ShowHelp(HelpID helpID, CallbackFunction callback) {
		if (Instance.helpViewed.Contains(helpID)) {
			if (callback != null)
				callback();
			return;
		}
		// Each known ID maps to a fixed text; only cardView and world vary by platform.
		if (helpID == HelpID.sacrifice) {
			ShowMessageOK("SACRIFICE STAGE: during this stage, you have the option of sacrificing one of your cards to turn it into a resource. Resources are required to play cards, so it is a good idea to sacrifice a card each turn until you have enough resources.\n\nClick on a highlighted card and sacrifice it.", callback);
		}
		else if (helpID == HelpID.sacrificeMore) {
			ShowMessageOK("NOT ENOUGH RESOURCES: Continue to sacrifice a card each turn until you have enough resources to play a card.", callback);
		}
		else if (helpID == HelpID.sacrificeSkip) {
			ShowMessageOK("SKIP SACRIFICE: remember that sacrificing a card is optional. if you already have enough resources or few cards in your hand, you should press the skip button.", callback);
		}
		else if (helpID == HelpID.action0) {
			ShowMessageOK("ACTION STAGE: during this stage, you can play new cards or use abilities. Since you don't have enough resources yet, you must end your turn.", callback);
		}
		else if (helpID == HelpID.action1) {
			ShowMessageOK("ACTION STAGE: you now have enough resources to play a card! only cards that can be used and have valid targets available are highlighted.", callback);
		}
		else if (helpID == HelpID.allies) {
			ShowMessageOK("ALLIES: when you first play an ally card, it enters the battlefield exhausted (shaded dark blue). you can attack with this ally on your next turn.", callback);
		}
		else if (helpID == HelpID.cardView) {
			string message = "CARD VIEW: you can click on any card to view it and select commands if it is highlighted.";
			// don't show the message for Move Mouse Over Icons, for mobile devices without a mouse
			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
				message += " you can also move your mouse over the icons for tooltips.";
			}
			ShowMessageOK(message, callback);
		}
		else if (helpID == HelpID.enemyCard) {
			ShowMessageOK("ENEMY CARD: when your enemy plays a card, it is shown to you and the game pauses so you can view it. click the card to continue.", callback);
		}
		else if (helpID == HelpID.heroView) {
			ShowMessageOK("HERO CARD: this is your hero! unlike allies, heroes can not attack or defend themselves until they equip a weapon. the game ends when either hero is reduced to 0 health.\n\nheroes require shadow energy to use their ability, which is automatically generated each turn.", callback);
		}
		else if (helpID == HelpID.heroAbility) {
			ShowMessageOK("HERO ABILITY: you now have enough shadow energy to use your hero ability. shadow energy is automatically generated each turn, so it is normally a good idea to use your ability when you can.", callback);
		}
		else if (helpID == HelpID.allyAttack) {
			ShowMessageOK("ATTACKING: this ally can attack now! when you launch an attack, you can choose to target another ally or the enemy hero directly. if the target is not killed and has an attack rating, it will DEFEND and strike back.", callback);
		}
		else if (helpID == HelpID.allyAbility) {
			ShowMessageOK("ALLY ABILITY: this ally has an ability that can be used now! abilities that cost resources to use are shown with a black circle and the cost to use the ability. you can only use the ability if your ally is not exhausted, and only once per turn.", callback);
		}
		else if (helpID == HelpID.target) {
			ShowMessageOK("TARGET PHASE: when you attack or play a card that requires a target, you enter the TARGET PHASE. available targets will be highlighted, or you can CANCEL if you change your mind.", callback);
		}
		else if (helpID == HelpID.world) {
			string message = "welcome to SHADOW ERA!\n\nthe WORLD MAP is where you can select opponents to battle. different opponents will be available depending on your campaign progress.\n\nyou can ";
			// mobile devices are tapped, others are clicked
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
				message += "tap";
			} else {
				message += "click";
			}
			// Web player builds get an extra line about the first load.
			message += " on the MENU ICON at the top of the screen to access the game menu." + (Application.isWebPlayer? "\n\nplease be patient while the game loads for the first time...":"");
			ShowMessageOK(message, callback);
		}
		else {
			// An ID with no text here runs its callback immediately and still falls through to be
			// recorded as viewed.
			Debug.Log("WARNING: unknown helpID "+helpID);
			callback();
		}
		
		// No duplicate can be added, because already-viewed IDs returned early above.
		Instance.helpViewed.Add(helpID);
		
		// create the list of ',' separated properly
		StringBuilder builder = new StringBuilder();
		// Writes the whole list again as ints joined by commas, e.g. [sacrifice, world] becomes
		// "0,13", the format Init parses.
		for (int i = 0; i < Instance.helpViewed.Count; i++) {
			builder.Append((int)Instance.helpViewed[i]);
			if (i != Instance.helpViewed.Count - 1)
				builder.Append(",");
		}
		string viewedString = builder.ToString();
		// Written to PlayerPrefs at once; Init reads it back when the object is next created.
		PlayerPrefs.SetString("helpViewed", viewedString);
	}
	
	/// <summary>
	/// The ordinals are what gets saved, so existing members must keep their places, new ones go at
	/// the end, and the 0 to 13 default list in Init must be updated to match.
	/// </summary>
	public enum HelpID {
		sacrifice,
		sacrificeMore,
		sacrificeSkip,
		action0,
		action1,
		allies,
		cardView,
		enemyCard,
		allyAttack,
		allyAbility,
		heroView,
		heroAbility,
		target,
		world
	}
		
	/// <summary>
	/// Topics of the help browser; the scene decides the starting topic, and cardInfo, gameRules,
	/// faq and world are reached only through its topic buttons.
	/// </summary>
	private enum HelpScreenEnum {
		welcome, cardInfo, gameRules, faq,
		world, deck, merchant, challenge,
		gameplay
	};
	/// <summary>
	/// Defaults to welcome, the first member, until the help button sets it.
	/// </summary>
	private HelpScreenEnum curHelpScreen;

	// ease in/out LerpEased
	private float LerpEased(float start, float end, float value) {
		// Cubic ease-in-out over a value from 0 to 1: the first half accelerates away from start
		// and the second decelerates into end. value is doubled and end becomes the distance;
		// start 0, end -205 and value 0.5 give -102.5, the midpoint.
		value /= .5f;
		end -= start;
		if (value < 1) {
			// ease in
			return end / 2 * value * value * value + start;
		}
		// ease out
		value -= 2;
		return end / 2 * (value * value * value + 2) + start;
	}
	
	/// <summary>
	/// Full-screen help browser, called at the top of OnGUI while showingHelp is true. Topic text
	/// and topic buttons scroll together inside the scroll view; only CLOSE stays outside it.
	/// </summary>
	private void DrawHelp() {
		// allow scrolling, a scrolling list of help text
		// the "Close" button is also part of the help
		int mult = GameManager.GetGUIScale();
		// the background window
		GUI.Box(new Rect(0, 10*mult, Screen.width, Screen.height), string.Empty);
		// the body - area and beginvertical
		GUILayout.BeginArea(new Rect(15*mult, (30)*mult, Screen.width - (30) * mult,
			Screen.height - (30) * mult));
		GUILayout.BeginVertical();
		// the body - scroll view
		GUILayout.FlexibleSpace();
		// The scroll offset is kept in scrollPosition between passes; the topic buttons and the
		// header's help button set it back to zero.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		// the body - inner vertical
		GUILayout.BeginVertical();
		
		// help text here...
		if (curHelpScreen == HelpScreenEnum.welcome) {
			// Welcome shows only the navigation prompt; the other topics put a yellow heading
			// before white body text.
			GUILayout.Label("Welcome to Shadow Era!" + "\n\nPlease use the buttons below to navigate the help system.\nBe sure to visit cardgame.example for more information!");
		}
		else if (curHelpScreen == HelpScreenEnum.cardInfo) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("CARD INFO");
			GUI.contentColor = Color.white;
			GUILayout.BeginHorizontal();
			// The sample card image is drawn as a label with the "card_sample" style, 128 x 192
			// scaled, beside the explanation.
			GUILayout.Label(string.Empty, "card_sample", GUILayout.Width(128*mult), GUILayout.Height(192*mult));
			GUILayout.Label("Top left: Casting cost. Each turn you can choose to sacrifice a card to gain energy, that will allow you to play new cards.\n\nTop right: Class restrictions. The icon identifies this card as only being available to Valnotec Heroes.\n\nBottom left: Attack damage. You can choose the target of your attack, and you will do this much damage to them.\n\nBottom right: Health. Be warned that your target will also fight back! When the card's health drops to 0, the card is removed from play. If you lose your hero, then you have lost the game.\n");
			GUILayout.EndHorizontal();
		}
		else if (curHelpScreen == HelpScreenEnum.gameRules) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("GAME RULES\n");
			GUILayout.Label("Turn Phases Overview:");
			GUI.contentColor = Color.white;
			GUILayout.Label("Draw\nSacrifice\nAction\n-- Target\nFinished\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("(Game Start)");
			GUI.contentColor = Color.white;
			GUILayout.Label("At the beginning of the game, each player draws 6 cards from the top of their deck into their hand. The player that goes first is chosen randomly, and that player will skip their Draw phase to balance the turn advantage.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Draw");
			GUI.contentColor = Color.white;
			GUILayout.Label("At the start of the draw phase, all exhausted cards are readied, and any \"each turn\" effect is triggered.\n\nDuring the draw phase, you will draw a card from the top of your deck into your hand. If your hand already contains your maximum number of cards (initially the max is 7) then you will not draw. The hand maximum is always enforced.\n\nIf you do not have any cards in your deck when you are required to draw, then your Hero will take 1 damage. This can mean multiple damage from special cards like Bazaar or Bad Santa, if your hand size is less than the maximum.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Sacrifice");
			GUI.contentColor = Color.white;
			GUILayout.Label("During the sacrifice phase, you select a card to convert into a resource. Select the card by clicking on it, then pressing the \"sacrifice\" button. Clicking on the card again will return it to your hand so you can choose a different card to sacrifice.\n\nSacrificing is optional, and you can press the \"done\" button in the bottom right if you do not wish to sacrifice a card this turn.\n\nSacrificed cards will enter play ready to use immediately.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Action");
			GUI.contentColor = Color.white;
			GUILayout.Label("During the action phase, you cast cards and attack with your allies or your hero. Cards that can be cast or used will be highlighted. Click on a card to view the details. If the card is in your hand and you have enough available resources to cast it, the \"cast\" button will appear below the card.\n\nSummoned Allies will enter play exhausted (colored purple) and will be readied on your next turn. If you select an ally that can attack, you can click the \"attack\" button to enter the target phase to begin your attack.\n\nTo finish your turn, click the \"done\" button in the bottom right.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Target");
			GUI.contentColor = Color.white;
			GUILayout.Label("Upon casting a spell where you need to select a target, or attacking with an ally or hero, you will enter the Target phase and the camera will move to your opponent. Available targets will be highlighted, and you can select your desired target by clicking on the card and pressing the \"target\" button, or cancel your action by pressing the \"cancel\" button in the bottom right when no card is selected.\n\nAttacks that require multiple targets will allow you to choose more than one target if you wish, or press the DONE button to cast the spell without choosing more targets. It is not possible to cancel a spell once the first target has been selected.\n\nAfter choosing your target(s), the effect will play out, and you will return to the Action phase.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Finished");
			GUI.contentColor = Color.white;
			GUILayout.Label("When you are finished your turn, any \"end of turn\" effects are triggered.\n\nThe opponent will then start their turn with the Draw phase.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("More About Combat");
			GUI.contentColor = Color.white;
			GUILayout.Label("When attacking with an ally or hero (if you have a weapon item in play), normally you can choose to attack any enemy target, either their allies or the Hero directly, unless there are special effects in play that limit this ability. The two cards will be brought into focus while the attack is played out. The attacker will first deal their damage to the target, and if and only if the target is still alive, the target will \"defend\" and do its damage back to the attacker.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("More About Abilities");
			GUI.contentColor = Color.white;
			GUILayout.Label("Abilities that cost resources to use will show a number in a circle next to the ability text, indicating the number of resources it costs to use that ability. An ability can only be used once per turn, then it is grayed out, and ready again on your next turn. Allies and Heroes can use an ability and attack in the same turn, however you cannot attack and then use the ally's ability, as he would be exhausted already.\n\nItems such as \"Research\" enter play ready to use, however allies enter play exhausted so you can not use their abilities right away.\n\nAbilities that do not have a resource cost to cast are considered always in effect and do not have to be activated.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Hero Abilities");
			GUI.contentColor = Color.white;
			GUILayout.Label("Hero cards have special abilities that cost Shadow Energy to cast, as displayed on a purple energy background on the Hero card. Shadow Energy is generated automatically each turn, and can be stored up to 10 points until you wish to use it.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Hero Weapons and Armor");
			GUI.contentColor = Color.white;
			GUILayout.Label("Weapon and Armor cards are special items that can be used by Heroes. One of the icons in the top right of the item card must match the icon on the Hero card, as these items can only be used by certain classes they were designed for. Weapons will allow the Hero to attack and defend, while armor will absorb melee damage. Both weapons and armor have a durability rating, as shown on the anvil icon, which is used up for every attack or defend action. When the durability reaches 0, the weapon or armor is destroyed. Also, only one weapon and one armor card can be in play at a time, and any old items are automatically destroyed if a new one of the same type is played.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Key Terms");
			GUI.contentColor = Color.white;
			GUILayout.Label("\"target\" - you can select any target for this effect\n\"n targets\" - you can select up to n targets, although they can be duplicated if you wish\n\"n different targets\" - you can select up to n targets, with no duplicates\n\"target opponent\" - you can only target the enemy hero or allies\n\"target ally\" - only allies can be targeted\n\"target hero\" - only heroes can be targeted\n\"each turn\" - the start of the card owner's draw phase, or if the card is attached to a target, the target card owner's draw phase\n\"attack\" - launch an attack against another ally or hero\n\"defend\" - return damage to your attacker\n\"protector\" - allies without protector cannot be targeted when at least one protector is in play\n\"ambush\" - target cannot defend an attack\n\"stealth\" - card cannot be attacked\n\"haste\" - can attack in the turn it is summoned\n\"disabled\" - cannot attack or use abilities");
		}
		else if (curHelpScreen == HelpScreenEnum.faq) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("FAQ\n");
			GUILayout.Label("Q: Are my iPhone and Online accounts different?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: No, Shadow Era is a cross-platform game, and when you use the same login information you can play with the same account from any supported device.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: Do I need a constant internet connection (for instance, if I have an iPod Touch)? ");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: Shadow Era is an online game and you will need an internet connection to log in, retrieve available quests, and be rewarded for your battles.\n\nHowever, once you have created your account, you can select the \"offline play\" mode where you can practice against the AI but not earn any experience or gold.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: What types of cards are there in Shadow Era?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: The first complete set of 200 cards is planned to be broken down as follows:\nHuman Heroes: 10 cards\nShadow Heroes: 10 cards\nHuman Allies: 20 cards\nShadow Allies: 20 cards\nClass Abilities: 10 cards each, x7 classes (Shadow faction has Valnotec and Elemental heroes, instead of the Priest and Rogue of Humans) Human Abilities, Shadow Abilities, Neutral Abilities: another 30 cards\nArmor: 20 cards\nWeapons: 20 cards\nCurrently there are over 120 cards already in the game, with more being added constantly. Additional expansion sets with another 100 cards each are planned to follow every 6-8 months.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: What cards come in booster packs?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: Booster Packs contain 15 random cards - 10 common, 3 uncommon, 1 rare or epic, and 1 hero card. The cost is 100 Shadow Crystals, which is about $1 or 4 levels of experience.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: What are the deck construction rules?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: You can build your own decks following these simple rules:\n- one hero card\n- minimum 30 cards in a deck, no maximum\n- maximum of 4 copies of a card in a deck\n- cards can only be included that share a trait with your hero: same faction (humans/shadows), or same class (warrior ability, etc). There are also neutral cards that can always be included in any deck.\n\nFor example, let's say you have a Human Warrior Hero. You can use a \"Warrior Ability\" card (since your Hero is a Warrior), or also a \"Human Ability\" card (since your Hero is a Human). You will not be able to use any other class cards such as \"Mage Ability\" with your Warrior deck, nor any \"Shadow Ally\" or \"Shadow Ability\" cards.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: Why does the card I just purchased say unusable?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: When constructing your deck, you must follow the deck construction rules as seen above. The cards you can use in your deck are based on the Hero you choose for that deck. You can either purchase the correct Hero and start building a new deck, or sell the card back to the Merchant.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: How do weapons and armor work?");
			GUI.contentColor = Color.white;
			GUILayout.Label("Weapon and Armor cards are special items that can be used by Heroes. One of the icons in the top right of the item card must match the icon on the Hero card, as these items can only be used by certain classes they were designed for. Weapons will allow the Hero to attack and defend, while armor will absorb melee damage. Both weapons and armor have a durability rating, as shown on the anvil icon, which is used up for every attack or defend action. When the durability reaches 0, the weapon or armor is destroyed. Also, only one weapon and one armor card can be in play at a time, and any old items are automatically destroyed if a new one of the same type is played.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: How does the Merchant work?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: The Merchant is an NPC that buys and sells cards using in-game gold. He has a real, shared global inventory that can even be sold out. He will occasionally restock his inventory and adjust his prices up or down according to demand. This system is designed to simulate a player-run free market without the potential for abuse in a free to play game.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: How are the multiplayer ratings calculated?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: The rating system used in Shadow Era is similar to True Skill on XBox. Basically the system uses fancy mathematics to track your rating and how confident the system is about that rating. As you play more games, the system becomes more confident in its rating of you, and there is less change in your rating no matter if you win or lose the occasional match, unless there is a real trend in one direction. Eg you are suddenly able to constantly beat high-rated players, then your rating will go up to indicate that. There's a lot of info you can read about True Skill but it's a very accurate rating system, once you understand that it is a rating and not a score that is supposed to always increase.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: Will the game be translated into other languages?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: We realize that the world is a very big place, and we want to offer the game localized in as many languages as possible. After the initial English release is finalized, we will be translating to: French, Italian, German, Spanish, Japanese, Chinese, Korean, Dutch, Polish, Russian, Swedish, Portuguese, Czech, Norwegian, and Vietnamese. Whew!\n\nTranslations will be done by professional translators, and includes localized card images as well as all text and GUI elements in the game.\n\nHowever, official community discussions such as the forums will remain in English only.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: I have another question not answered here!");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: Please email support@cardgame.example and we'll be glad to help you out.\n");
		}
		else if (curHelpScreen == HelpScreenEnum.world) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("WORLD SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The world screen shows available missions to fight against the AI. As you go up in level, new missions will be unlocked.\n\nClick on the icon to get more information about the mission and to start the battle.\n");
		}
		else if (curHelpScreen == HelpScreenEnum.deck) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("DECK SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The deck screen allows you to modify your current deck and view your library of cards. The top panel displays the cards in your current deck, while the bottom panel shows cards in your library.");
			GUILayout.Label("\nTo add a card to your deck, select it from the bottom panel, then click the \"Add\" button. To remove a card, click the card in the deck and then click \"Remove\". You can also click the \"Clear\" button under the deck to quickly start a new deck.");
			GUILayout.Label("\nWhen you save your deck, it is made active and stored on the servers. As each Hero's deck is saved separately, you can use the \"Load\" button to quickly load a previously saved layout. Don't worry, only the cards in your current deck are removed from your library. Your other saved decks are merely a listing of cards, and you will get a warning if you no longer have a card available when you try to load a deck.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nDeck Construction Rules");
			GUI.contentColor = Color.white;
			GUILayout.Label("You can build your own decks following these simple rules:\n- one hero card\n- minimum 30 cards in a deck, no maximum\n- maximum of 4 copies of a card in a deck\n- cards can only be included that share a trait with your hero: same faction (humans/shadows), or same class (warrior ability, etc). There are also neutral cards that can always be included in any deck.\n\nFor example, let's say you have a Human Warrior Hero. You can use a \"Warrior Ability\" card (since your Hero is a Warrior), or also a \"Human Ability\" card (since your Hero is a Human). You will not be able to use any other class cards such as \"Mage Ability\" with your Warrior deck, nor any \"Shadow Ally\" or \"Shadow Ability\" cards.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nUnusable Cards");
			GUI.contentColor = Color.white;
			GUILayout.Label("When constructing your deck, you must follow the deck construction rules as seen above. The cards you can use in your deck are based on the Hero you choose for that deck. You can either purchase the correct Hero and start building a new deck, or sell the card back to the Merchant.\n");
		}
		else if (curHelpScreen == HelpScreenEnum.merchant) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("MERCHANT SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The merchant screen allows you to buy booster packs and class decks, buy individual cards, and even sell cards you no longer need. Use the buttons at the bottom of the screen to switch modes.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nShadow Crystals");
			GUI.contentColor = Color.white;
			GUILayout.Label("Booster packs and class decks are bought using Shadow Crystals. Your current balance is shown in the bottom left corner. You will earn 25 Shadow Crystals each time you level up, or you can purchase more with money or even earn free crystals by downloading other apps or doing other offers on cardgame.example");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nThe Merchant");
			GUI.contentColor = Color.white;
			GUILayout.Label("The Merchant is an NPC that buys and sells cards using in-game gold. He has a real, shared global inventory that can even be sold out. He will occasionally restock his inventory and adjust his prices up or down according to demand. This system is designed to simulate a player-run free market without the potential for abuse in a free to play game.\n");
		}
		else if (curHelpScreen == HelpScreenEnum.challenge) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("CHALLENGE SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The challenge screen is your gateway to live multiplayer battles. The most recent battles are displayed, with your own sorted to the top. You can click on the button in the status column to view or replay a battle. Click on the \"Quick Game\" button to start a new multiplayer match and have the servers pair you with a player of equal skill.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nMultiplayer Ratings");
			GUI.contentColor = Color.white;
			GUILayout.Label("The rating system used in Shadow Era is similar to True Skill on XBox. Basically the system uses fancy mathematics to track your rating and how confident the system is about that rating. As you play more games, the system becomes more confident in its rating of you, and there is less change in your rating no matter if you win or lose the occasional match, unless there is a real trend in one direction. Eg you are suddenly able to constantly beat high-rated players, then your rating will go up to indicate that. There's a lot of info you can read about True Skill but it's a very accurate rating system, once you understand that it is a rating and not a score that is supposed to always increase.\n");
		}
		else if (curHelpScreen == HelpScreenEnum.gameplay) {
			GUI.contentColor = yellowColor;
			GUILayout.Label("GAMEPLAY");
			GUI.contentColor = Color.white;
			GUILayout.Label("The gameplay screen is where the card battles take place. Although either side can be chosen randomly to go first, you will always be at the bottom, while your opponent will be at the top.\n\nThe Hero icons at the top of the screen will show the current health of both Heroes. Be sure to watch these carefully, as the game is over when one Hero is killed. In this area you will also get a helpful indicator of your resources available when it is your turn.\n\nAs Shadow Era is a fairly complex game, we encourage you to practise against the AI, watch tutorials on Youtube, or visit our forums on cardgame.example to discuss strategies with other players.");
		}
		
		// buttons to change the topic
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// Each topic button changes curHelpScreen and scrolls back to the top; the new text
		// appears on the next pass.
		if (GUILayout.Button("Card Info", "button_box")) {
			curHelpScreen = HelpScreenEnum.cardInfo;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10*mult);
		if (GUILayout.Button("Game Rules", "button_box")) {
			curHelpScreen = HelpScreenEnum.gameRules;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10*mult);
		if (GUILayout.Button("FAQ", "button_box")) {
			curHelpScreen = HelpScreenEnum.faq;
			scrollPosition = Vector2.zero;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(10*mult);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("World", "button_box")) {
			curHelpScreen = HelpScreenEnum.world;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10*mult);
		if (GUILayout.Button("Deck", "button_box")) {
			curHelpScreen = HelpScreenEnum.deck;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10*mult);
		if (GUILayout.Button("Merchant", "button_box")) {
			curHelpScreen = HelpScreenEnum.merchant;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10*mult);
		if (GUILayout.Button("Challenge", "button_box")) {
			curHelpScreen = HelpScreenEnum.challenge;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10*mult);
		if (GUILayout.Button("Gameplay", "button_box")) {
			curHelpScreen = HelpScreenEnum.gameplay;
			scrollPosition = Vector2.zero;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		
		// end of the body - inner vertical
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		
		GUILayout.FlexibleSpace();
		// CLOSE hides help and unblocks the menu but leaves the header hidden; the toggle icon
		// brings it back.
		if (GUILayout.Button("CLOSE")) {
			showingHelp = false; isShowingMessage = false;
		}
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();
		
		// end of the body - outer vertical
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();

		// end of the body - area
		GUILayout.EndArea();
		
	}
}
