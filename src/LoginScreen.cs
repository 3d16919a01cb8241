/*
 * Runs the login scene with Unity's immediate-mode GUI. Start restores saved credentials, and
 * OnGUI redraws the form and dialogs every frame. The login button passes the email and hashed
 * password to GameManager.Login along with this object, and the result comes back through OnLogin.
 * OnLogin, Play Offline and Not Now each set done. Update then checks the build version and loads
 * Choose or Loading, depending on whether the player library is empty. The flags inProgress, done,
 * isLoading and switchingScene are shared by all these methods, so their order of changes decides
 * what is drawn and loaded.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoginScreen : MonoBehaviour {
	
	public string hash;
	/// <summary>
	/// True while a login request is pending. It hides the login button until OnLogin clears it.
	/// </summary>
	bool inProgress = false;
	/// <summary>
	/// Once set, Update moves on to the version check and the scene switch.
	/// </summary>
	bool done = false;
	bool pirated = false;
	bool isLoading = false;
	/// <summary>
	/// After Update starts a scene load, this stops it from calling LoadScene again on later
	/// frames.
	/// </summary>
	bool switchingScene = false;
	
	public Texture2D header;
	public Texture2D footer;
	public Texture2D logo;
	
	string email = string.Empty;
	string password = string.Empty;
	bool remember = true;
	string message="Please log in or create a new account";

	bool showNewVersion = false;
	bool showKickedOut = false;
	/// <summary>
	/// Seconds that Update waits before acting on done. Offline and Not Now set it to 0.5, so the
	/// loading message shows for about half a second first.
	/// </summary>
	float loadCountdown = 0;
	
	public void Awake()
	{
		Debug.Log("LoginScreen Awake");
	}
	
	IEnumerator Start () 
	{
		Debug.Log("LoginScreen Start");
		pirated = false;
		
		AudioManager am = AudioManager.Instance;
		am.Play("MainTheme");
		
		email = PlayerPrefs.GetString("email");
		// The password itself is kept only by earlier versions; a remembered one is now its MD5.
		password = PlayerPrefs.GetString("password");
		if (password == string.Empty)
			password = PlayerPrefs.GetString("md5");
		// Yielding 0 resumes the coroutine on the next frame, so the code below runs two frames
		// after Start begins.
		yield return 0;
		yield return 0;
		
		if(GameCenterBinding.isGameCenterAvailable())
		{
			GameCenterBinding.authenticateLocalPlayer();
		}
		
		if(Application.isWebPlayer)
		{
			Application.ExternalCall("GetLoginDetails", string.Empty);
		}
		
		Application.targetFrameRate = 30;
		// Falls back to this text when no status text has been saved.
		GameManager.statusText = PlayerPrefs.GetString("statusText","Contacting server...");
	}
	
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape))
			{
		   		Application.Quit();
				return;
			}
		}
		if (pirated)
		{
			message="Web player is unauthorized.";
			return;
		}
		else
		{
			if (loadCountdown>0)
			{
				loadCountdown-=Time.deltaTime;
				return;
			}
			else
			{
				// The version check runs before any scene load. With version "1.2" and latest
				// "1.3", the dialog opens and nothing loads. Web player builds skip the check.
				if (done && !switchingScene)
				{
                    double currentVersion = double.Parse(BuildConfig.version);
					double latestVersion = double.Parse(BuildConfig.latestVersion);
					if(!Application.isWebPlayer && currentVersion<latestVersion)
					{
						showNewVersion = true;
					}
					else
					{
						if (GameManager.GetPlayerLibrary().Count==0)
						{
							// A stream progress of 0.456 becomes 45. A value of 0 or 100 shows the
							// plain message instead.
							int progress = (int)(100*Application.GetStreamProgressForLevel("Choose"));
							if (progress<100 && progress!=0)
							{
								message = "OK. Loading... "+progress+"%";
							}
							else
							{
								message = "OK. Loading...";
							}							
							// The message is refreshed every frame until the streamed level can be
							// loaded.
							if(Application.CanStreamedLevelBeLoaded("Choose"))
							{
								switchingScene=true;
								GameManager.LoadScene("Choose");
							}
						}
						else
						{
							switchingScene = true;
							GameManager.LoadScene("Loading");
						}
					}
				}
			}
		}

		// This check only runs on frames that reach this point. The early returns above, for the
		// countdown or the unauthorized state, skip it.
		if(GameManager.wasKickedOut)
		{
			GameManager.wasKickedOut = false;
			message = "You have been logged out.";
			showKickedOut = true;
		}
	}
	
	void OnGUI()
	{
		int gui = GameManager.GetGUIScale();
		
		GUISkin guiSkin = GameManager.GetGUISkin();
		
		Rect rect=new Rect();
		rect.width = Screen.width;
		// Scales the header to the screen width while keeping its 760 by 498 proportion. A screen
		// 1520 wide gives a ratio of 2 and a height of 996.
		float ratio = (float)rect.width/760f;
		rect.height = 498f*ratio;
		rect.y = 0;
		if(Screen.width == 480 || gui == 2)
		{
			rect.y = -20*gui;
		}
		
		GUI.DrawTexture(rect,header);

		float height = Screen.height/5;
		float width = logo.width*(height/logo.height);
		Rect logoRect = new Rect((Screen.width-width)/2,Screen.height/5,width,height);
		if(Screen.width == 800)
		{
			logoRect.y += 40;
		}
		if(Screen.width == 854)
		{
			logoRect.y += 50;
		}
		GUI.DrawTexture(logoRect,logo);
		
		string v = "v"+BuildConfig.version;
		if(BuildConfig.subVersion!=string.Empty)
		{
			v+=BuildConfig.subVersion;
		}
		
		rect.width = 54*gui;
		rect.height = 18*gui;
		rect.x = Screen.width-rect.width;
		rect.y = Screen.height-rect.height;
		GUI.Label(rect, v);
		
		// The server address is shown under the version label only when it differs from the
		// default.
		if(BuildConfig.url!="http://game.cardserver.example")
		{
			rect.width = 200*gui;
			rect.x = (Screen.width-rect.width)/2;
			GUI.Label(rect, BuildConfig.url);
		}
		
		// The left edge of the form, placed 100*gui left of centre. At width 1024 with gui 1, this
		// is 412.
		int w = Screen.width/2-100*gui;
		int h = 300;
		
		if(Screen.width == 480)
		{
			h = 115;
		}
		else if(Screen.width == 960)
		{
			h=230;
		}
		else if(Screen.width==1024 && Screen.height==768)
		{
			h = 280;
		}
		else if(Screen.height==620)
		{
			h=280;
		}
		else if(Screen.width==1024 && Screen.height==600)
		{
			h=200;
		}
		else
		{
			// The fallback scales 280 by width/1024. A screen 1280 wide gives 350.
			h = (int)(280*((float)Screen.width/1024));
		}
		
		if(!showKickedOut && !showNewVersion)
		{
			GUIStyle centered = GUI.skin.label;
			centered.alignment = TextAnchor.MiddleLeft;
			
			GUI.Label(new Rect(w,h-4,100*gui,20*gui),"Email",centered);
			h+=20*gui;
			// The email is lowercased on every frame and limited to 128 characters.
			email = GUI.TextField(new Rect(w,h,195*gui,20*gui),email,128).ToLower();
			h+=30*gui;
			GUI.Label(new Rect(w,h-4,100*gui,20*gui),"Password",centered);
			h+=20*gui;
			password = GUI.PasswordField(new Rect(w,h,195*gui,20*gui),password,"*"[0],32);
			h+=30*gui;
			remember = GUI.Toggle(new Rect(w,h,200*gui,20*gui),remember,"Remember me");
			h+=40*gui;

			if( !inProgress && !done && GUI.Button(new Rect(w,h,150*gui,30*gui),"Login / Register", "button_box") )
			{
				inProgress = true;
				message = "Contacting server...";
				GameManager.isOffline = false;
				// A remembered password is kept as its MD5, which is sent as it is.
				bool remembered = password != string.Empty && password == PlayerPrefs.GetString("md5");
				GameManager.Login(email, remembered ? password : GameManager.Md5Sum(password), gameObject);
			}
			h += 40*gui;
			GUI.Label(new Rect(w,h,300*gui, 20*gui), message, centered);
		}
		
		// Offline play is offered only when a deck is saved, nothing is loading and the build is
		// not a web player.
		if( !inProgress && !done && !isLoading &&
		   PlayerPrefs.GetString("deck",string.Empty) != string.Empty
			&& !Application.isWebPlayer )
		{
			rect = new Rect(0, Screen.height-35*gui, 115*gui, 35*gui);
			if(GUI.Button(rect, "Play Offline", "bottom"))
			{
				message="OK. Loading...";
				done = true;
				isLoading = true;
				loadCountdown = 0.5f;
				inProgress = false;
				GameManager.isOffline = true;
				GameManager.Instance.PlayOffline();
			}
		}
		
		if(showKickedOut)
		{
			rect.x = (Screen.width-400*gui)/2;
			rect.y = (Screen.height-400*gui)/2;
			rect.width = 400*gui;
			rect.height = 400*gui;
			GUILayout.BeginArea(rect);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();

			// The skin alignment is saved and restored so that later GUI drawing keeps its usual
			// alignment.
			TextAnchor ta = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box("This account has been logged in elsewhere, so this session has ended.");
			GUI.skin.box.alignment = ta;
			GUILayout.Space(-25);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			ta = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			if(GUILayout.Button("OK"))
			{
				showKickedOut = false;
			}
			Rect r = new Rect(0, 0, Screen.width, Screen.height);
			GameManager.buttons.Add(r);
			GUI.skin.button.alignment = ta;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}

		if(showNewVersion)
		{
			rect.x = (Screen.width-400*gui)/2;
			rect.y = (Screen.height-400*gui)/2;
			rect.width = 400*gui;
			rect.height = 400*gui;
			GUILayout.BeginArea(rect);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			
			TextAnchor ta = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box("Outdated Game Client\n\nYour Version: "+BuildConfig.version+"\nLatest Version: "+BuildConfig.latestVersion+"\n\nYou seem to be using an older version of Shadow Era. We strongly recommend that you update to the latest version for bugfixes, new features and more.");
			GUI.skin.box.alignment = ta;
			GUILayout.Space(-25);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			ta = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			if(GUILayout.Button("Not Now"))
			{
				showNewVersion = false;
				
				isLoading = true;
				done = true;
				// Making the two versions equal stops Update from reopening the dialog when it
				// checks again.
				BuildConfig.latestVersion = BuildConfig.version;
				loadCountdown = 0.5f;
			}
			GUILayout.FlexibleSpace();

			
			if(GUILayout.Button("Update"))
			{
				showNewVersion = false;
				// Resets the state to the login form, so the player can log in again after opening
				// the download page.
				done = false;
				isLoading = false;
				inProgress = false;
				message = "Please log in or create a new account";

				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					Application.OpenURL("http://itunes.apple.com/us/app/shadow-era/idAPP_STORE_ID?mt=8");
				}
				else
				{
					Application.OpenURL("http://www.cardserver.example/download.php");
				}
			}
			GUI.skin.button.alignment = ta;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
		
		
	}
	
	/// <summary>
	/// Receives the server's reply text. Only an exact "OK" counts as success, and any other text
	/// is shown as the message. With remember on, the hash held by GameManager is stored and the
	/// old plain password key is cleared, so Start loads the hash next time.
	/// </summary>
	public void OnLogin(string result)
	{
		Debug.Log("LoginScreen OnLogin");
		message = result;
		if( message=="OK" )
		{
			if( remember )
			{
				PlayerPrefs.SetString("email",email);
				PlayerPrefs.SetString("password",string.Empty);
				PlayerPrefs.SetString("md5",GameManager.Instance.password);
			}
			else
			{
				PlayerPrefs.SetString("email",string.Empty);
				PlayerPrefs.SetString("password",string.Empty);
				PlayerPrefs.SetString("md5",string.Empty);
			}
			message = "OK. Loading...";

			done = true;
		}
		// Cleared on both success and failure, so the button comes back after a rejected login. On
		// success, done keeps it hidden.
		inProgress = false;
	}
	
	/// <summary>
	/// Expects "email,password". The first part becomes the email and the second the password.
	/// Input without a comma throws when sub[1] is read.
	/// </summary>
	public void SetLoginDetails(string details)
	{
		string[] sub = details.Split(char.Parse(","));
		email = sub[0];
		password = sub[1];
	}
}
