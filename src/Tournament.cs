/*
 * Runs the client side of a knockout tournament as one object that survives scene loads. It polls
 * GameManager for the wait list, chat and bracket, and draws either a waiting room or a 16-slot
 * bracket with IMGUI. Update drives polling through UpdateTournament, whose coroutine copies
 * server lists into local name lists and works out the opponent; OnGUI draws from those lists and
 * reacts to buttons. The static currentFrame flag picks the view, and countdown fields pace server
 * calls, so EndGameVictory fires about a second after a button arms it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
public class Tournament : MonoBehaviour {
	
	/// <summary>
	/// Multiplier for every pixel size below, refreshed from GameManager at the start of each OnGUI
	/// call.
	/// </summary>
	int guiScale = 1;
	/// <summary>
	/// Shared view flag: 0 shows the waiting room and 1 the bracket; WaitRoom and TournamentTable
	/// each return early on the other value.
	/// </summary>
	public static float currentFrame = 0;
	/// <summary>
	/// Scroll offsets subtracted from the bracket's top-left corner; TournamentTableControl keeps
	/// both at zero or above.
	/// </summary>
	private float moveYSpace = 0;
	private float moveXSpace = 0;
	/// <summary>
	/// Bottom and right edges of the bracket as last drawn, scroll offset included; they decide
	/// whether panning is still allowed.
	/// </summary>
	private float verticalLimit = 0;
	private float horizontalLimit = 0;
	
	/// <summary>
	/// True while an _UpdateTournament coroutine holds the refresh, so UpdateTournament starts no
	/// second one.
	/// </summary>
	private bool waitListChecking = false;
	
	/// <summary>
	/// Keeps only field 1 of each server wait-list entry, the text after the first colon; it also
	/// tells whether the opponent is still waiting.
	/// </summary>
	private List<string> waitList = new List<string>();
	/// <summary>
	/// Bracket names per round in server order; GetOpponent pairs index 2k with 2k+1.
	/// </summary>
	private List<string> round16List = new List<string>();
	private List<string> round8List = new List<string>();
	private List<string> round4List = new List<string>();
	private List<string> round2List = new List<string>();
	private int currentRound = 0;
	
	/// <summary>
	/// Winner marks per bracket slot: 1 once that slot's name appears in the next round's list;
	/// Draw2Lines compares each pair to thicken the winner's line.
	/// </summary>
	private int[] win16List = new int[16];
	private int[] win8List = new int[8];
	private int[] win4List = new int[4];
	private int[] win2List = new int[2];
	
	private string playerName = string.Empty;
	private string playerId = string.Empty;
	/// <summary>
	/// Opponent's raw server entry, id and name separated by a colon; field 0 is parsed as the
	/// opponent id when a match starts.
	/// </summary>
	private string opponentInfo = string.Empty;
	private string text = string.Empty;
	private string chatText = string.Empty;
	private string lastChat = string.Empty;
	
	public Vector2 chatScrollPosition;
    private bool mouseOverScrollView = false;
	private bool newChatAvailable = false;
	
	private bool isLeavingGame = false;
	
	private bool isOpponentReady = false;
	private bool startUpdate = false;
	
	/// <summary>
	/// Seconds until the next deck check in Update; reset to 3 after each check.
	/// </summary>
	private float checkTime = 3.0f;
	
	/// <summary>
	/// Round times ten plus own bracket index, set by GetOpponent and passed along when a match
	/// starts.
	/// </summary>
	private int curRoundExtraInfo = 0;
	/// <summary>
	/// When true, OnGUI shows the no-opponent prompt; Update forces it false while the auto-proceed
	/// delay is still running.
	/// </summary>
	private bool ableToProceed = false;
	
	/// <summary>
	/// Grace time before auto-proceed may be checked; Start and the prompt's OK both rearm it to 20
	/// seconds.
	/// </summary>
	private float delayCheckAutoProceed = 10f;
	/// <summary>
	/// Above zero means EndGameVictory is pending; Update fires it once this counts down past zero.
	/// </summary>
	private float delayUpdateToServer = 0f;
	/// <summary>
	/// Delay before the ready prompt may appear outside the tournaments scene; OnGUI resets it to
	/// 10 whenever that scene is loaded.
	/// </summary>
	private float delayCheckOpponentReady = 10f;
	
	/// <summary>
	/// Seconds a gameplay match waits for the second player; being public it can be set in the
	/// Inspector, but leaving gameplay resets it to 180.
	/// </summary>
	public float timeForOpponentToJoin = 180f;
	
	void Awake() {
     	// The object outlives scene changes so it can keep tracking the match while gameplay and
     	// result scenes are loaded.
     	DontDestroyOnLoad (gameObject);
 	}
	
	IEnumerator Start () {
		Debug.Log("Start");
		
		playerName = GameManager.Instance.playerName;
		playerId = GameManager.Instance.playerId;
		HeaderMenu header = HeaderMenu.Instance;
		yield return 0;
		header.HideHeader();
		
		// This object is renamed only after the check, so Find can only hit an earlier copy; that
		// copy stays and the new one destroys itself.
		if(GameObject.Find("TourObject") != null)
		{
			Destroy(gameObject);
			yield break;
		}
		gameObject.name = "TourObject";
		
		// The first refresh is a full one; startUpdate then lets Update run, and the 20-second
		// delay keeps auto-proceed quiet right after joining.
		UpdateTournament(false);
		startUpdate = true;
		
		delayCheckAutoProceed = 20f;
	}
	
	void Update () {
		
		if(!startUpdate)
			return;
		
		// Once the tournament id is cleared, the tracker removes itself as soon as any scene other
		// than tournaments is loaded.
		if(GameManager.tid == 0 && Application.loadedLevelName.ToLower() != "tournaments")
		{
			Destroy(gameObject);
			return;
		}
		
		CheckingForOpponentJoiningGame();
		
		// During gameplay, or while a ready opponent waits outside the tournaments scene, only a
		// ping is sent and the local lists stay as they are.
		if(Application.loadedLevelName.ToLower() == "gameplay"
			|| (isOpponentReady
				&& Application.loadedLevelName.ToLower() != "tournaments")
			)
		{
			UpdateTournament(true);
		}
		else
		{
			UpdateTournament(false);
		}
		
		// The countdown runs only once the player has a round; until it ends, any pending proceed
		// prompt is cancelled.
		if(delayCheckAutoProceed > 0f && currentRound > 0)
		{
			delayCheckAutoProceed -= Time.deltaTime;
			ableToProceed = false;
			if(delayCheckAutoProceed < 0f)
			{
				delayCheckAutoProceed = 0f;
			}
		}
		
		// Example: a button sets 1; about a second of frames later the value drops below zero, is
		// clamped to 0 and EndGameVictory runs once.
		if(delayUpdateToServer > 0f)
		{
			delayUpdateToServer -= Time.deltaTime;
			if(delayUpdateToServer < 0f)
			{
				delayUpdateToServer = 0f;
				GameManager.EndGameVictory();
			}
		}
		
		checkTime -= Time.deltaTime;
		// While the bracket view is not active, the deck check for the current match id repeats
		// every three seconds.
		if( currentFrame != 1 && checkTime <= 0 )
		{
			GameManager.CheckStartDarftTourDeck(GameManager.mid);
			checkTime = 3.0f;
		}
	}
	
	void OnGUI () {
		guiScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		
		// Outside the tournaments scene only the ready prompt can appear; the three result scenes
		// clear the ready flag.
		if(Application.loadedLevelName.ToLower() != "tournaments")
		{
			if(Application.loadedLevelName.ToLower() == "victory" || Application.loadedLevelName.ToLower() == "defeat" || Application.loadedLevelName.ToLower() == "draw")
			{
				isOpponentReady = false;
			}
			
			// OnGUI runs once per GUI event, so this countdown drops by the frame time on each
			// event rather than once per frame.
			delayCheckOpponentReady -= Time.deltaTime;
			
			if(isOpponentReady && Application.loadedLevelName.ToLower() != "gameplay" && delayCheckOpponentReady <= 0f)
			{
				GUI.depth = 0;
				delayCheckOpponentReady = 0f;

                int selected = ConfirmationBox("Your Opponent in Tournament is ready. Press OK will start Game, GIVE UP will abandon your game.",
												new string[] {"OK", "GIVE UP"});
				switch(selected)
				{
					case 1:
						GameManager.tournamentInfo.opponentInfo = opponentInfo;
						// Field 0 of the opponent entry must be an integer id; int.Parse throws
						// otherwise.
						GameManager.TournamentStartMatch(int.Parse(GetInfoDetail(opponentInfo, 0)), curRoundExtraInfo);
						isOpponentReady = false;
						break;
					case 2:
						GameManager.TournamentLeave();
						break;
				}
			}
			
			return;
		}
		
		delayCheckOpponentReady = 10f;
		
		WaitRoom();
		TournamentTable();
		
		// ConfirmationBox returns 1 only in the event where OK is clicked; then the in-progress
		// flag is cleared, EndGameVictory is armed for about a second later and the 20-second
		// grace period restarts.
		if(ableToProceed)
		{
			int selected = ConfirmationBox("No opponent found. Press OK to proceed to next round.",
												new string[] {"OK"});
			switch(selected)
			{
				case 1:
					GameManager.tournamentInfo.isOpponentInProgress = false;
					ableToProceed = false;
					delayUpdateToServer = 1;
					delayCheckAutoProceed = 20f;
					break;
			}
		}
	}
	
	/// <summary>
	/// Draws sixteen player slots in two columns, tournament info with START and LEAVE, then the
	/// chat log and input line; nothing is drawn once the bracket view is active.
	/// </summary>
	void WaitRoom()
	{
		if(currentFrame == 1)
			return;
		
		string playerInfo = string.Empty;
		float startingY = HeaderMenu.headerHiddenHeight;
		GUILayout.BeginArea(new Rect(10 * guiScale,
									startingY,
									Screen.width - 20 * guiScale,
									Screen.height - startingY));
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				
				// Even slots go in the left column and odd slots in the right, so pairs 0 and 1, 2
				// and 3 sit side by side.
				for(int i = 0; i < 16; i += 2)
				{
					playerInfo = "Players " + (i + 1) + "\nWaiting...";
					if(waitList.Count > i)
					{
						playerInfo = waitList[i] + "\nReady !!!";
					}
					// The size check overrides a filled slot; with size 4, slots 4 to 15 read
					// Unavailable.
					if(i >= GameManager.tournamentInfo.size)
					{
						playerInfo = "Unavailable";
					}
					GUILayout.FlexibleSpace();
					GUILayout.Box(playerInfo, GUI.skin.textField,
								GUILayout.Width(100 * guiScale));
				}
				
				GUILayout.EndVertical();
				
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginVertical();
				
				for(int i = 1; i < 16; i += 2)
				{
					playerInfo = "Players " + (i + 1) + "\nWaiting...";
					if(waitList.Count > i)
					{
						playerInfo = waitList[i] + "\nReady !!!";
					}
					if(i >= GameManager.tournamentInfo.size)
					{
						playerInfo = "Unavailable";
					}
					GUILayout.FlexibleSpace();
					GUILayout.Box(playerInfo, GUI.skin.textField,
								GUILayout.Width(100 * guiScale));
				}
				
				GUILayout.EndVertical();
				
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginVertical();
				string tourInfo = "Tournament\nSize: " + GameManager.tournamentInfo.size + "\nType: Normal";
				GUILayout.FlexibleSpace();
				GUILayout.Box(tourInfo, GUI.skin.textField);
				GUILayout.FlexibleSpace();
				// Only the first player in the wait list sees START, and only when at least one
				// more player is waiting.
				if(waitList.Count > 0 && waitList[0] == GameManager.Instance.playerName && waitList.Count > 1)
				{
					if(GUILayout.Button("START"))
					{
						GameManager.LobbyStartTournament();
					}
				}
				if(GUILayout.Button("LEAVE"))
				{
					GameManager.TournamentLeave();
				}
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				chatScrollPosition = GUILayout.BeginScrollView (
												chatScrollPosition, GUI.skin.textField,
												GUILayout.Height ( 100 * guiScale)
												);
						// Pushing the position past the content keeps the view at the bottom,
						// since the scroll view clamps it; this stops while the mouse is over the
						// log.
						if(!mouseOverScrollView)
							chatScrollPosition.y += 100; //Should be ValueX100 exceed the height of ScrollView which is 100
						
						GUILayout.BeginVertical();
						
						if(chatText != null && chatText.Length > 0)
						{
							// Entries are split on '#'; the first space-separated word is the
							// sender, drawn cyan before the rest, while a sender word containing
							// (System) turns the whole line yellow.
							string[] chats = chatText.Split('#');
							for(int i = 0; i < chats.Length; i++)
							{
								GUILayout.BeginHorizontal();
									
								string fullLabel = chats[i];
								string leadingLabel = fullLabel.Split(' ')[0];
								if(leadingLabel.Contains("(System)"))
								{
									GUILayoutLabelColor(fullLabel, Color.yellow);
								}
								else
								{
									GUILayoutLabelColor(leadingLabel, Color.cyan);
									GUILayout.Label(fullLabel.Remove(0, leadingLabel.Length));
									GUILayout.FlexibleSpace();
								}
								GUILayout.EndHorizontal();
							}
						}
						
						GUILayout.FlexibleSpace();
						
						GUILayout.EndVertical();
						
				GUILayout.EndScrollView ();
				
				// The hover test needs the layout rect, which is valid only on repaint; after the
				// mouse leaves, auto-scroll resumes only once new chat has arrived.
				if (Event.current.type == EventType.repaint)
				{
					if( GUILayoutUtility.GetLastRect().Contains (Event.current.mousePosition) )
					{
						mouseOverScrollView = true;
					}
					else if(newChatAvailable)
					{
						mouseOverScrollView = false;
						newChatAvailable = false;
					}
				}
				
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginHorizontal();
				text = GUILayout.TextArea(text, GUILayout.Width(Screen.width * 4/5));
				// Enter puts a newline in the text area, so it sends like the button; newlines are
				// stripped and empty input is dropped.
				if(GUILayout.Button("Send",("bottom")) || text.Contains("\n"))
				{
					text = text.Replace("\n", string.Empty);
					if(text != string.Empty)
					{
						GameManager.TournamentChat(text);
						text = string.Empty;
						// Clearing the flag lets the next Update start another refresh at once,
						// even if a running one has not finished.
						waitListChecking = false;
						mouseOverScrollView = false;
					}
				}
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				
			GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// The previous content color is restored so later labels are not tinted.
	/// </summary>
	void GUILayoutLabelColor (string content, Color color) {
		Color savedColor = GUI.contentColor;
		GUI.contentColor = color;
		GUILayout.Label( content );
		GUI.contentColor = savedColor;
    }
	
	/// <summary>
	/// Lays out the bracket in five columns and records winner marks. At scale 1 the row pitch is
	/// 30 + 30 = 60, so first-round tops sit at 10, 70, 130 and on; each later column starts
	/// halfway between the pair feeding it, at 40, 100, 220 and finally 460 for the champion, with
	/// the pitch doubling to 120, 240 and 480.
	/// </summary>
	void TournamentTable()
	{
		if(currentFrame == 0)
			return;
		
		Rect boxLeft = new Rect(10 * guiScale, 10 * guiScale, 100 * guiScale, 30 * guiScale);
		Rect tmpRect = boxLeft;
		int spaceBetweenRow = 30;
		int spaceBetweenButton = 25;
		boxLeft.y -= moveYSpace;
		boxLeft.x -= moveXSpace;
		
		List<Rect> round16 = new List<Rect>();
		List<Rect> round8 = new List<Rect>();
		List<Rect> round4 = new List<Rect>();
		List<Rect> round2 = new List<Rect>();
		List<Rect> round1 = new List<Rect>();
		
		string playerName = string.Empty;
		
		for (int i = 0; i < 16; i++)
		{
			tmpRect.x = boxLeft.x;
			tmpRect.y = boxLeft.y + (boxLeft.height + spaceBetweenRow * guiScale) * i;
			
			if(i < round16List.Count)
			{
				playerName = round16List[i];
			}
			
			// Names shorter than two characters count as empty and get a numbered placeholder.
			if(playerName.Length < 2)
				playerName = "Players " + (i+1);

			GUI.Box(tmpRect, playerName, GUI.skin.textField);
			round16.Add(tmpRect);
		}
		
		verticalLimit = tmpRect.y + tmpRect.height;
		
		boxLeft.x += (boxLeft.width + spaceBetweenButton * guiScale);
		boxLeft.y = boxLeft.y + ( spaceBetweenRow * guiScale + boxLeft.height)/2;
		
		for (int i = 0; i < 8; i++)
		{
			tmpRect.x = boxLeft.x;
			tmpRect.y = boxLeft.y + (boxLeft.height + spaceBetweenRow * guiScale) * i*2;
			
			playerName = string.Empty;
			if(i < round8List.Count)
			{
				playerName = round8List[i];
			}
			
			if( playerName.Length < 2 )
				playerName = "Players " + (i+1);

			GUI.Box(tmpRect, playerName, GUI.skin.textField);
			round8.Add(tmpRect);
			
			// A name that advanced marks its slot in the previous round as the winner of its pair.
			if( round16List.Contains(playerName) )
				win16List[round16List.IndexOf(playerName)] = 1;
		}
		
		boxLeft.x += (boxLeft.width + spaceBetweenButton * guiScale);
		boxLeft.y = boxLeft.y + ( spaceBetweenRow * guiScale + boxLeft.height);
		
		for (int i = 0; i < 4; i++)
		{
			tmpRect.x = boxLeft.x;
			tmpRect.y = boxLeft.y + (boxLeft.height + spaceBetweenRow * guiScale) * i*4;
			
			playerName = string.Empty;
			if(i < round4List.Count)
			{
				playerName = round4List[i];
			}
			
			if(playerName.Length < 2)
				playerName = "Players " + (i+1);

			GUI.Box(tmpRect, playerName, GUI.skin.textField);
			round4.Add(tmpRect);
			
			if( round8List.Contains(playerName) )
				win8List[round8List.IndexOf(playerName)] = 1;
		}
		
		boxLeft.x += (boxLeft.width + spaceBetweenButton * guiScale);
		boxLeft.y = boxLeft.y + ( spaceBetweenRow * guiScale + boxLeft.height) * 2;
		
		for (int i = 0; i < 2; i++)
		{
			tmpRect.x = boxLeft.x;
			tmpRect.y = boxLeft.y + (boxLeft.height + spaceBetweenRow * guiScale) * i*8;
			
			playerName = string.Empty;
			if(i < round2List.Count)
			{
				playerName = round2List[i];
			}
			
			if(playerName.Length < 2)
				playerName = "Players " + (i+1);

			GUI.Box(tmpRect, playerName, GUI.skin.textField);
			round2.Add(tmpRect);
			
			if( round4List.Contains(playerName) )
				win4List[round4List.IndexOf(playerName)] = 1;
		}
		
		boxLeft.x += (boxLeft.width + spaceBetweenButton * guiScale);
		boxLeft.y = boxLeft.y + ( spaceBetweenRow * guiScale + boxLeft.height) * 4;
		
		playerName = string.Empty;
		if(GameManager.tournamentInfo != null)
		{
			// The champion's name is field 1 of the champion entry.
			playerName = GetInfoDetail(GameManager.tournamentInfo.champion, 1);
		}
		
		if(playerName.Length < 2)
			playerName = "Champion";
		
		GUI.Box(boxLeft, playerName, GUI.skin.textField);
		round1.Add(boxLeft);
		
		if( round2List.Contains(playerName) )
			win2List[round2List.IndexOf(playerName)] = 1;
		
		horizontalLimit = boxLeft.x + boxLeft.width;
		
		// Lines are drawn after the boxes, each pair in a column joined to the box it feeds.
		Draw2Lines(round16, round8, win16List);
		Draw2Lines(round8, round4, win8List);
		Draw2Lines(round4, round2, win4List);
		Draw2Lines(round2, round1, win2List);
		
		TournamentTableControl();
		TournamentButton();
	}
	
	/// <summary>
	/// Dragging with the left button moves the table five scaled pixels per unit of mouse motion,
	/// and the wheel moves it vertically by 40. An axis pans only while the table's far edge still
	/// reaches the screen edge less a margin; otherwise its offset shrinks by 0.1 scaled pixels per
	/// call until clamped at zero.
	/// </summary>
	void TournamentTableControl()
	{
		Rect wordRect = new Rect(Screen.width - 160 * guiScale, 10 * guiScale, 160 * guiScale, 60 * guiScale);
		GUI.Label(wordRect, "Hold Left Mouse and \nDrag or Scroll Mouse \nto Move Table", GUI.skin.textField);
		
		float lastMoveX = moveXSpace;
		float lastMoveY = moveYSpace;
		
		float newMoveX = 0f;
		float newMoveY = 0f;
		
		if(Input.GetMouseButton(0))
		{
			// Mouse X is subtracted and Mouse Y added, so the table follows the drag on both axes.
			newMoveX = moveXSpace - Input.GetAxis("Mouse X") * 5 * guiScale;
			
			newMoveY = moveYSpace + Input.GetAxis("Mouse Y") * 5 * guiScale;
		}
		else
		{
			newMoveX = lastMoveX;
			
			newMoveY = moveYSpace - Input.GetAxis("Mouse ScrollWheel") * 40 * guiScale;
		}
		
		
		// Example: at scale 1 on an 800-wide screen, horizontal panning works while the right edge
		// is at 770 or beyond.
		if(horizontalLimit >= Screen.width - 30 * guiScale)
			moveXSpace = newMoveX;
		else
			moveXSpace = lastMoveX - 0.1f * guiScale;
		
		if(verticalLimit >= Screen.height - 10 * guiScale)
			moveYSpace = newMoveY;
		else
			moveYSpace = lastMoveY - 0.1f * guiScale;
		
		if(moveXSpace < 0)
			moveXSpace = 0;
		
		if(moveYSpace < 0)
			moveYSpace = 0;

	}
	
	void TournamentButton()
	{
		Rect buttonRect = new Rect(Screen.width - 160 * guiScale, Screen.height - 120 * guiScale, 160 * guiScale, 40 * guiScale);
		// This compares the field playerName, not TournamentTable's local; the reward branch
		// returns before the Leave button is drawn.
		if(playerName == GetInfoDetail(GameManager.tournamentInfo.champion, 1))
		{
			if( GUI.Button(buttonRect, "Get Reward") )
			{
				GameManager.tid = 0;
				GameManager.LoadScene("Lobby");
			}
			return;
		}
		else if(isOpponentReady && !GameManager.isTourObserving)
		{
			// An opponent still in the wait list gets Start Match; otherwise Proceed arms
			// EndGameVictory, and the delay check keeps repeated clicks from rearming it.
			if(waitList.Contains(GetInfoDetail(opponentInfo, 1)))
			{
				if( GUI.Button(buttonRect, "Start Match") )
				{
					GameManager.tournamentInfo.opponentInfo = opponentInfo;
					GameManager.TournamentStartMatch(int.Parse(GetInfoDetail(opponentInfo, 0)), curRoundExtraInfo);
					isOpponentReady = false;
				}
			}
			else
			{
				if( GUI.Button(buttonRect, "Proceed") && delayUpdateToServer <= 0f)
				{
					delayUpdateToServer = 1;
				}
			}
			
		}
		else if(!GameManager.isTourObserving)
		{
			GUI.Box(buttonRect, "Opponent Is Not Ready", GUI.skin.textField);
		}
		
		buttonRect.y += buttonRect.height;
		
		if( GUI.Button(buttonRect, "Leave Tour") )
		{
			if(GameManager.isTourObserving)
			{
				GameManager.TournamentLeave();
			}
			else
			{
				isLeavingGame = true;
			}
		}
		
		if(isLeavingGame)
		{
			// Buttons are numbered from 1, so CANCEL is 1 and OK is 2; observers skip this prompt.
			int selected = ConfirmationBox("Leave Tournament now will be considered as abandon game. Use Menu to navigate to other scene it won't effect your tournament status.",
											new string[] {"CANCEL", "OK"});
			switch(selected)
			{
				case 2:
					isLeavingGame = false;
					GameManager.TournamentLeave();
					break;
				case 1:
					isLeavingGame = false;
					break;
			}
		}
	}
	
	/// <summary>
	/// Width 4 marks the line from the winning side and 1 the other; winIndex 0 draws both thin.
	/// </summary>
	void Draw2Lines(Vector2 firstPoint, Vector2 secondPoint, Vector2 endPoint, int winIndex)
	{
		Drawing.LineZ(firstPoint, endPoint, winIndex == 1 ? 4 : 1);
		Drawing.LineZ(secondPoint, endPoint, winIndex == 2 ? 4 : 1);
	}
	
	/// <summary>
	/// Lines run from the right middle of each feeding box to the left middle of the box they feed.
	/// </summary>
	void Draw2Lines(Rect firstRect, Rect secondRect, Rect endRect, int winIndex)
	{
		Vector2 firstPoint = new Vector2(firstRect.x + firstRect.width,
										firstRect.y + firstRect.height/2);

		Vector2 secondPoint = new Vector2(secondRect.x + secondRect.width,
										secondRect.y + secondRect.height/2);
		
		Vector2 endPoint = new Vector2(endRect.x,
										endRect.y + endRect.height/2);
		
		Draw2Lines(firstPoint, secondPoint, endPoint, winIndex);
	}
	
	/// <summary>
	/// Box i of the later column joins boxes 2i and 2i+1 of the earlier one. Example: marks 1 and 0
	/// give winIndex 1, 0 and 1 give 2, and equal marks give 0.
	/// </summary>
	void Draw2Lines(List<Rect> startRect, List<Rect> endRect, int[] winIndex)
	{
		int startCount = startRect.Count;
		int endCount = endRect.Count;
		
		for(int i = 0; i < endCount; i++)
		{
			if(i * 2 + 1 <= startCount)
			{
				int tmpWinIndex = winIndex[i*2] == winIndex[i*2+1] ? 0
									: winIndex[i*2] > winIndex[i*2+1] ? 1 : 2;
				Draw2Lines(startRect[i*2], startRect[i*2+1], endRect[i], tmpWinIndex);
			}
		}
	}
	
	/// <summary>
	/// Update calls this every frame, so a new refresh starts only after the previous one releases
	/// the flag.
	/// </summary>
	void UpdateTournament(bool isPingOnly)
	{
		if(waitListChecking)
			return;
		
		StartCoroutine(_UpdateTournament(isPingOnly));
	}

	/// <summary>
	/// Sends the request, waits a second, then copies the results. A ping holds the flag for eleven
	/// seconds in all. A full refresh takes about six and ends with the auto-proceed check, while
	/// observers skip the opponent lookup and auto-proceed.
	/// </summary>
	IEnumerator _UpdateTournament(bool isPingOnly)
	{
		waitListChecking = true;
		GameManager.TournamentUpdate(isPingOnly);
		yield return new WaitForSeconds(1);
		
		if(isPingOnly)
		{
			yield return new WaitForSeconds(10f);
			waitListChecking = false;
			yield break;
		}
		
		// Local lists are replaced only when the server list is non-empty, so an empty reply keeps
		// the earlier names; entries without a colon are skipped.
		if(GameManager.tournamentInfo.waitList.Count > 0)
		{
			waitList.Clear();
			for(int i = 0; i < GameManager.tournamentInfo.waitList.Count; i++)
			{
				string[] info = GameManager.tournamentInfo.waitList[i].Split(':');
				if(info.Length > 1)
				{
					waitList.Add(info[1]);
				}
			}
		}
		
		lastChat = chatText;
		chatText = GameManager.tournamentInfo.chatText;
		if(lastChat != chatText)
			newChatAvailable = true;
		
		// Any round above zero switches the shared view to the bracket.
		if(GameManager.tournamentInfo.round > 0)
		{
			currentFrame = 1;
			
			if(GameManager.tournamentInfo.round16List.Count > 0)
			{
				round16List.Clear();
				for(int i = 0; i < GameManager.tournamentInfo.round16List.Count; i++)
				{
					string[] info = GameManager.tournamentInfo.round16List[i].Split(':');
					if(info.Length > 1)
					{
						round16List.Add(info[1]);
					}
				}
			}
			
			if(GameManager.tournamentInfo.round8List.Count > 0)
			{
				round8List.Clear();
				for(int i = 0; i < GameManager.tournamentInfo.round8List.Count; i++)
				{
					string[] info = GameManager.tournamentInfo.round8List[i].Split(':');
					if(info.Length > 1)
					{
						round8List.Add(info[1]);
					}
				}
			}
			
			if(GameManager.tournamentInfo.round4List.Count > 0)
			{
				round4List.Clear();
				for(int i = 0; i < GameManager.tournamentInfo.round4List.Count; i++)
				{
					string[] info = GameManager.tournamentInfo.round4List[i].Split(':');
					if(info.Length > 1)
					{
						round4List.Add(info[1]);
					}
				}
			}
			
			if(GameManager.tournamentInfo.round2List.Count > 0)
			{
				round2List.Clear();
				for(int i = 0; i < GameManager.tournamentInfo.round2List.Count; i++)
				{
					string[] info = GameManager.tournamentInfo.round2List[i].Split(':');
					if(info.Length > 1)
					{
						round2List.Add(info[1]);
					}
				}
			}
			
		}
		
		if(!GameManager.isTourObserving)
		{
			// The opponent counts as ready whenever its entry has a name in field 1.
			opponentInfo = GetOpponent(playerName);
			
			if(GetInfoDetail(opponentInfo, 1) != string.Empty && !GameManager.isTourObserving)
			{
				isOpponentReady = true;
			}
			else
			{
				isOpponentReady = false;
			}
		}
		else
		{
			yield return new WaitForSeconds(5f);
			waitListChecking = false;
			yield break;
		}
		
		yield return new WaitForSeconds(5f);
		
		CheckForAutoProceed();
		
		waitListChecking = false;
	}
	
	/// <summary>
	/// Example: "12:Bob" gives "12" for index 0, "Bob" for 1 and an empty string for 2.
	/// </summary>
	string GetInfoDetail(string infoStr, int index)
	{
		string[] info = infoStr.Split(':');
		if(info.Length > index)
		{
			return info[index];
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Picks the furthest round whose local list holds the name, since each later check overwrites
	/// currentRound, then returns the paired entry from that round's raw server list. A name found
	/// in no list leaves currentRound unchanged. The local index is used in the raw list, so the
	/// two must line up entry for entry.
	/// </summary>
	string GetOpponent(string name)
	{
		if(round16List.Contains(name))
		{
			currentRound = 1;
		}
		
		if(round8List.Contains(name))
		{
			currentRound = 2;
		}
		
		if(round4List.Contains(name))
		{
			currentRound = 3;
		}
		
		if(round2List.Contains(name))
		{
			currentRound = 4;
		}
		
		string opponent = string.Empty;
		int index = 0;
		int opponentIndex = 0;
		List<string> checkList = new List<string>();
		switch(currentRound)
		{
			case 1:
				index = round16List.IndexOf(name);
				checkList = GameManager.tournamentInfo.round16List;
				break;
			case 2:
				index = round8List.IndexOf(name);
				checkList = GameManager.tournamentInfo.round8List;
				break;
			case 3:
				index = round4List.IndexOf(name);
				checkList = GameManager.tournamentInfo.round4List;
				break;
			case 4:
				index = round2List.IndexOf(name);
				checkList = GameManager.tournamentInfo.round2List;
				break;
		}
		
		if(index >= 0)
		{
			// Slots pair as 0 and 1, 2 and 3, so index 5 gives opponent 4; in round 2 at index 5,
			// curRoundExtraInfo becomes 25.
			opponentIndex = (index % 2) == 0 ? (index + 1) : (index - 1);
			if(checkList.Count > opponentIndex)
				opponent = checkList[opponentIndex];
			
			curRoundExtraInfo = currentRound * 10 + index;
		}
		else
		{
			opponent = string.Empty;
		}
		
		return opponent;
	}
	
	/// <summary>
	/// Draws a centered 400 by 400 scaled area with the message and a row of buttons, and returns
	/// the 1-based index of the button clicked in this event, or 0. Callers must draw it on every
	/// OnGUI call while the prompt should stay up, and must act on the result at once.
	/// </summary>
	int ConfirmationBox(string message, string[] buttonList)
	{
		int confirmed = 0;
		Rect confirmRect = new Rect((Screen.width - 400 * guiScale) / 2,
										(Screen.height - 400 * guiScale) / 2, 
										 400 * guiScale, 
										 400 * guiScale);
		GUILayout.BeginArea(confirmRect);
			GUILayout.FlexibleSpace();

			GUILayout.BeginVertical();

				// Skin alignments are shared, so each one is restored right after use.
				TextAnchor boxAnchor = GUI.skin.box.alignment;
				GUI.skin.box.alignment = TextAnchor.MiddleCenter;
                GUILayout.Box(message);
				GUI.skin.box.alignment = boxAnchor;

				// A negative space pulls the button row 25 pixels up toward the message.
				GUILayout.Space(-25);

				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					
					TextAnchor oldAlignment = GUI.skin.button.alignment;
					GUI.skin.button.alignment = TextAnchor.MiddleCenter;
					
					for(int i = 0; i < buttonList.Length; i++)
					{
						if(GUILayout.Button(buttonList[i])) 
						{
							confirmed = i+1;
						}
						if(i < buttonList.Length - 1)
						{
							GUILayout.FlexibleSpace();
						}
					}
					
					GUI.skin.button.alignment = oldAlignment;

					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();

			GUILayout.EndVertical();

			GUILayout.FlexibleSpace();

		GUILayout.EndArea();
		
		return confirmed;
	}
	
	/// <summary>
	/// Side 0 returns the name's slot in that round's list, and side 1 its paired slot. A missing
	/// name gives -1, and since -1 % 2 is -1 in C#, a paired slot of -2; a round outside 1 to 4
	/// uses slot 0.
	/// </summary>
	int GetPlayerIndex(string name, int round, int side)
	{
		int i = 0;
		int opponentIndex = 0;
		switch(round)
		{
			case 1:
				i = round16List.IndexOf(name);
				break;
			case 2:
				i = round8List.IndexOf(name);
				break;
			case 3:
				i = round4List.IndexOf(name);
				break;
			case 4:
				i = round2List.IndexOf(name);
				break;
		}
		opponentIndex = (i % 2) == 0 ? (i + 1) : (i - 1);
		
		//0 = i; 1 = opponentIndex;
		return side==0? i : opponentIndex;
	}
	
	/// <summary>
	/// Collects the ids of every earlier match feeding the opponent's slot, back to the first
	/// round. Match j of one round feeds slot j of the next, and slot j comes from matches 2j and
	/// 2j+1 a round earlier. Example with size 16 and the player at slot 2 of round 3: the opponent
	/// slot is 3, giving round 2 match 3, then round 1 matches 6 and 7.
	/// </summary>
	List<int> GetMatchesListInOpponentBranch()
	{
		int size = GameManager.tournamentInfo.size;
		// A size above 8 starts at round 1, above 4 at round 2, above 2 at round 3, and otherwise
		// at the final.
		int startRound = size > 8 ? 1 : size > 4 ? 2 : size > 2 ? 3 : 4;
		List<int> matchesList = new List<int>();
		int index = GetPlayerIndex(playerName, currentRound, 0);
		// Index 2 becomes 3 and index 3 becomes 2. That value is the slot looked up in the previous
		// round's match list.
		int playerIndex = index % 2 == 0 ? index + 1 : index - 1;

		matchesList.Add(GetMatchID(currentRound-1, playerIndex));
		if(currentRound - 2 >= startRound)
		{
			List<int> tmpArray = new List<int>();
			tmpArray.Add(playerIndex);
			for(int k = currentRound - 2; k >= startRound; k--)
			{
				List<int> tmpArray2 = new List<int>(tmpArray);
				tmpArray.Clear();
				for(int l = 0; l < tmpArray2.Count; l++)
				{
					tmpArray.Add(tmpArray2[l] * 2);
					matchesList.Add(GetMatchID(k , tmpArray2[l] * 2));

					tmpArray.Add(tmpArray2[l] * 2 + 1);
					matchesList.Add(GetMatchID(k , tmpArray2[l] * 2 + 1));
				}
			}
		}
		
		return matchesList;
	}
	
	/// <summary>
	/// Reads matchesList, with rounds split on '#' and matches on ','; round is 1-based. Example:
	/// with "101,102#201", round 2 index 0 gives 201 and index 1 gives -2. An empty entry gives 0
	/// when either player slot of that match holds a name, and -1 when both are empty.
	/// </summary>
	int GetMatchID(int round, int index)
	{
		string[] allMatches = GameManager.tournamentInfo.matchesList.Split('#');
		string[] thisRound = allMatches[round - 1].Split(',');
		List<string> players = new List<string>();
		
		if(round == 1)
			players = round16List;
		else if(round == 2)
			players = round8List;
		else if(round == 3)
			players = round4List;
		else if(round == 4)
			players = round2List;
		
		int matchID = 0;
		if(thisRound.Length > index)
		{
			if(thisRound[index] != string.Empty)
			{
				matchID = int.Parse(thisRound[index]);
			}
			else
			{
				if((players.Count > index*2 && players[index*2].Length > 1) || (players.Count> index*2+1 && players[index*2+1].Length > 1))
				{
					matchID = 0;
				}
				else
				{
					matchID = -1; //Player wins without opponent
				}
			}
		}
		else
		{
			matchID = -2; //Match hasn't even start yet
		}
		
		return matchID;
	}
	
	void CheckForAutoProceed()
	{
		// Nothing happens while the prompt is pending, before a round, during the grace delay, or
		// when the opponent is known and still in the wait list.
		if(ableToProceed || currentRound == 0 || delayCheckAutoProceed > 0f || (GetInfoDetail(opponentInfo, 1) != string.Empty && waitList.Contains(GetInfoDetail(opponentInfo, 1))))
			return;
		
		int size = GameManager.tournamentInfo.size;
		int startRound = size > 8 ? 1 : size > 4 ? 2 : size > 2 ? 3 : 4;
		int index = GetPlayerIndex(playerName, currentRound, 0);
		
		if(currentRound == startRound)
		{
			// In the first round, an odd current player count with no opponent means a bye.
			if(GameManager.tournamentInfo.cursize % 2 != 0 && GetInfoDetail(opponentInfo, 1) == string.Empty)
			{
				ableToProceed = true;
			}
		}
		else
		{
			if(GetInfoDetail(opponentInfo, 1) == string.Empty)
			{
				List<int> matchesList = GetMatchesListInOpponentBranch();
				
				if(matchesList.Count == 0)
				{
					return;
				}
				
				// Any -2 means the match list is shorter than the branch, so nothing is decided;
				// any 0 means a match there is still unplayed.
				if(matchesList.Contains(-2))
				{
					for(int i = 0; i < matchesList.Count; i++)
					{
						Debug.Log("Match list invalid: " + matchesList[i]);
					}
					return;
				}
				
				if(matchesList.Contains(0))
				{
					Debug.Log("Some match haven't start yet");
					return;
				}
				
				// Byes (-1) have no match to ask about. The remaining ids go to the server, and
				// its in-progress flag, read right after the call, becomes the prompt flag.
				List<int> checkMatchesList = new List<int>();
				for(int i = 0; i < matchesList.Count; i++)
				{
					if(matchesList[i] != -1)
						checkMatchesList.Add(matchesList[i]);
				}
				
				if(checkMatchesList.Count > 0)
				{
					GameManager.TournamentCheckMatchState(checkMatchesList);
					ableToProceed = GameManager.tournamentInfo.isOpponentInProgress;
				}
			}
		}
	}
	
	void CheckingForOpponentJoiningGame()
	{
		// Counts down only while gameplay is loaded, the game is waiting and no second player name
		// is set. When time runs out the player is sent to Victory once, and leaving gameplay
		// resets the wait to 180 seconds.
		if(Application.loadedLevelName.ToLower() == "gameplay" && GameModel.CurGameState() == GameModel.GameStateType.waiting && GameManager.mpName2 == string.Empty)
		{
			if(timeForOpponentToJoin > 0f)
			{
				timeForOpponentToJoin -= Time.deltaTime;
				if(timeForOpponentToJoin <= 0f)
				{
					GameManager.LoadScene("Victory");
					Gameplay.Instance.exiting = true;
				}
			}
		}
		else if(Application.loadedLevelName.ToLower() != "gameplay")
		{
			timeForOpponentToJoin = 180f;
		}
	}
}
