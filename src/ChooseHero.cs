/*
 * Runs the two-step starter hero screen. Portrait clicks call the static CardClick, which stores
 * the index in showing and fans the ten portraits around it. OnGUI first shows that hero's class
 * text and a NEXT button that hides all other portraits and sets gettingName; it then shows name
 * entry. SUBMIT sends the name and showing + 1 to GameManager.ChooseHero, and OnServerCallback
 * loads the Loading scene on an "OK" reply or shows the reply and allows a retry.
 */
using UnityEngine;

public class ChooseHero : MonoBehaviour
{
	/// <summary>
	/// The loops index portraits 0 to 9, so at least ten are needed.
	/// </summary>
	public GameObject[] portraits;
	private static int showing;
	private static bool gettingName;
	/// <summary>
	/// The static CardClick reaches portraits through this, so Start must have run first.
	/// </summary>
	private static ChooseHero instance = null;
	
	/// <summary>
	/// While true, SUBMIT and BACK are hidden so only one request is sent at a time.
	/// </summary>
	private bool contactingServer;
	
	private string playerName = string.Empty;
	private string infoMessage = string.Empty;
	
	public void Start()
	{
		instance = this;
		GameManager.screenManagerObject = gameObject;
	}
	
	public void OnGUI()
	{
		int invGuiScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		// Percentage of the WorldMap level streamed, 0 to 100; SUBMIT appears only at 100.
		int progCnt = (int)(100.0f * Application.GetStreamProgressForLevel("WorldMap"));
		string cont = string.Empty + progCnt + "%";
		int chX = Screen.width - 30 * invGuiScale;
		int chY = Screen.height - 25 * invGuiScale;

		// draw the GUI
		// if not gettingName
		if (!gettingName)
		{
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect(0, 0, Screen.width, 20 * invGuiScale), "Please choose a Hero for your free starter deck");
			
			string heroName;
			// Portraits pair by class: 0 and 1 Warriors, 2 and 3 Hunters, 4 and 5 Mages, 6 and 7
			// Priests, and any other index Rogues.
			if (showing == 0 || showing == 1)
				heroName = "Warriors are strong protectors";
			else if (showing == 2 || showing == 3)
				heroName = "Hunters use traps and ranged combat";
			else if (showing == 4 || showing == 5)
				heroName = "Mages prefer direct damage";
			else if (showing == 6 || showing == 7)
				heroName = "Priests heal and buff allies";
			else
				heroName = "Rogues use stealth and subterfuge";
			
			GUI.Label(new Rect(0, Screen.height - 20 * invGuiScale, Screen.width, 20 * invGuiScale), heroName);
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			// confirm hero and go on to name entry
			if (GUI.Button(new Rect(Screen.width - 115 * invGuiScale, Screen.height - 35 * invGuiScale, 115 * invGuiScale, 35 * invGuiScale), "NEXT", "bottom"))
			{
				for (int c = 0; c < 10; c ++)
				{
					Transform thisTran = portraits[c].transform.Find("health");
					if (thisTran)
						thisTran.gameObject.active = false;
					portraits[c].active = false;
				}
				Transform tran = portraits[showing].transform.Find("health");
				if (tran)
					tran.gameObject.active = true;
				portraits[showing].active = true;
				// move portrait into position
				sTween.moveTo(portraits[showing], 0.5f, 0, 6, 0, 0);
				// set gameState so we know where we are
				gettingName = true;
			}
		}
		else
		{
			// Centers the 195-wide column in the right half; with width 1000 and scale 1, chX is
			// 500 + 305 / 2 = 652.
			chX = Screen.width/2 + (Screen.width/2 - 195 * invGuiScale) / 2;
			chY = Screen.height/2;
			GUI.Label(new Rect(chX, chY - 60 * invGuiScale, 195 * invGuiScale, 100 * invGuiScale), "Now choose a name that will be shown to other players.\nPlayer Name:");
			chY += 20 * invGuiScale;
			playerName = GUI.TextField(new Rect(chX, chY, 195 * invGuiScale, 20 * invGuiScale), playerName, 16);
			chY += 30 * invGuiScale;
			if (progCnt < 100)
			{
				GUI.Label(new Rect(chX, chY, 30, 25), cont);
			}
			else if (!contactingServer)
			{
				// submit hero choice
				if (GUI.Button(new Rect(chX, chY, 115 * invGuiScale, 35 * invGuiScale), "SUBMIT", "button_box"))
				{
					contactingServer = true;
					infoMessage = "Contacting server...";
					// The server gets a 1-based hero number.
					GameManager.ChooseHero(playerName, showing + 1, new GameManager.CallbackFunction(OnServerCallback));
				}
				// back button
				if (GUI.Button(new Rect(0, Screen.height - 35 * invGuiScale, 115 * invGuiScale, 35 * invGuiScale), "BACK", "bottom"))
				{
					for (int c = 0; c < 10; c ++)
					{
						Transform thisTran = portraits[c].transform.Find("health");
						if (thisTran)
							thisTran.gameObject.active = true;
						portraits[c].active = true;
					}
					sTween.moveTo(portraits[showing], 0.5f, 0, 0, 0, 0);
					gettingName = false;
				}
			}
			
			chY += 40 * invGuiScale;
			if (infoMessage != string.Empty)
			{
				GUI.Label(new Rect(chX, chY, 195 * invGuiScale, 100 * invGuiScale), infoMessage);
			}
		}
	}
	
	public void OnServerCallback()
	{
		// The reply is read from GameManager.Instance.postMessage.
		if (GameManager.Instance.postMessage.StartsWith("OK"))
		{
			infoMessage = "Loading...";
			GameManager.LoadScene("Loading");
		}
		else
		{
			contactingServer = false;
			infoMessage = GameManager.Instance.postMessage;
		}
	}
	
	/// <summary>
	/// Ignored during name entry. With cardNumber 3, portraits 0 to 2 go to x 18, 17, 16 and y -13,
	/// -12, -11 at 45 degrees; portraits 4 to 9 start at (-15, -10) and step down 1 in x and y at
	/// -45 degrees.
	/// </summary>
	public static void CardClick(int cardNumber)
	{
		if (gettingName)
			return;
		
		showing = cardNumber;
		// move other cards out of position
		Vector3 cPos = new Vector3(15, -10, 0);
		Vector3 lPos = new Vector3(-15, -10, 0);
		for (int c = 0; c < cardNumber; c ++)
		{
			cPos.y = -10 - (cardNumber - c);
			cPos.x = 15 + (cardNumber - c);
			sTween.moveTo(instance.portraits[c], 0.5f, 0, cPos);
			sTween.rotateTo(instance.portraits[c], 0.5f, 0, 0, 0, 45);
		}
		// bring in central
		sTween.moveTo(instance.portraits[cardNumber], 0.5f, 0, Vector3.zero);
		sTween.rotateTo(instance.portraits[cardNumber], 0.5f, 0, 0, 0, 0);
		// bring in others
		for (int c = cardNumber + 1; c < 10; c ++)
		{
			sTween.moveTo(instance.portraits[c], 0.5f, 0, lPos);
			sTween.rotateTo(instance.portraits[c], 0.5f, 0, 0, 0, -45);
			lPos.x --;
			lPos.y --;
		}
	}
}
