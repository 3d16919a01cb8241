/*
 * Shows a loading screen that fetches a news list and the card asset bundle side by side, draws
 * the news, a status line and a progress bar, and lets the player continue to the world map or
 * return to login. Start launches the bundle coroutine and the news request. Update turns download
 * or level-streaming progress into the status text and percent, and OnGUI reads those fields each
 * frame and handles the button. The loaded bundle is stored in GameManager.cardAssetBundle, which
 * the bundle coroutine checks so a bundle already held is not loaded again. The screen sleep
 * timeout is disabled here and restored before either scene switch.
 */
using UnityEngine;
using System.Collections;
using System;

public class UpdateGame : MonoBehaviour {
  public Texture2D logo;
  public Texture bg;
  public Texture prg_background;
  public Texture prg_foreground;

  float percent;
  WWW cardBundleLoad = null;
  string[] news;
  bool inProgress;
  bool done;
  bool pirated;
  bool switchingScene;
  public Texture2D header;
  public Texture2D footer;
  public Vector2 scrollPosition;
  public Vector2 scrollPositionContent;
  float loadCountdown;

  /// <summary>
  /// Looks up the object named "UpdateGame" on first use and caches its component; it returns null
  /// without caching when no such object exists.
  /// </summary>
  public static UpdateGame Instance {
    get {
      if(_instance == null){
        GameObject go = GameObject.Find("UpdateGame");
        if (go == null) {
          return null;
        }
        _instance   = go.GetComponent<UpdateGame>();
      }
      return _instance;
    }
  }
  static UpdateGame _instance = null;
  string msgUpdate = string.Empty;
  string msgNews = string.Empty;
  int oldSleepTimer = 0;
  
  public IEnumerator Start () {
    UpdateGame.Instance.StartCoroutine(doUpdate());
    // The news reply is either lines of '#'-separated fields (title at 0, body at 1, date at 3) or
    // text starting with "Updated" or "Error"; only the first case fills news.
    WWW www = new WWW(BuildConfig.url + "/news.php");
    yield return www;
    if(www.error == null)
    {
      msgNews = www.text;
      if(!msgNews.StartsWith("Updated") && !msgNews.StartsWith("Error")){
        news = msgNews.Split('\n');
        Debug.Log("News.length:"+news.Length);
      }else if(msgNews.StartsWith("Updated")){
        msgUpdate = "Shadow Era is up to date.";
      }
    }else{
      Debug.Log(www.error);
    }
    oldSleepTimer = Screen.sleepTimeout;
    // -1 is Unity's value for never letting the screen sleep, which keeps the download going. The
    // previous value is kept so the button handlers can restore it.
    Screen.sleepTimeout = -1;
    Debug.Log("oldSleepTimer "+oldSleepTimer);
  }
  IEnumerator doUpdate() {
    if(GameManager.cardAssetBundle == null) {

      if(Application.isEditor) {
        Debug.Log(Application.dataPath);
        // In the editor the bundle comes from the project's AssetBundles folder, still through the
        // cache keyed by resourcesVersion, so raising that version forces a fresh load.
        cardBundleLoad = WWW.LoadFromCacheOrDownload ("file://" + Application.dataPath + "/AssetBundles/cards.unity3d", (BuildConfig.resourcesVersion));
        Debug.Log("file://" + Application.dataPath + "/AssetBundles/cards.unity3d");
      }else{
        // Built players download a per-platform file named from the base URL, "cards", the version
        // number and a platform suffix. macOS instead reads a file shipped in the app's Data
        // folder, bypassing the cache.
        string cardsUrl = BuildConfig.cardsBaseUrl + "cards" + BuildConfig.resourcesVersion;
        if (Application.platform == RuntimePlatform.Android)
          cardsUrl += "android.unity3d";
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
          cardsUrl += "ios.unity3d";
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
          cardsUrl += "pc.unity3d";
        else if (Application.platform == RuntimePlatform.OSXPlayer) {
          cardsUrl = "file://" + Application.dataPath + "/Data/cards_osx.unity3d";
          cardBundleLoad = new WWW(cardsUrl);
        }else
          cardsUrl += ".unity3d";
        Debug.Log("Loading cards from " + cardsUrl);
  
        if (Application.platform != RuntimePlatform.OSXPlayer)
          cardBundleLoad = WWW.LoadFromCacheOrDownload (cardsUrl, BuildConfig.resourcesVersion);
          
      }
      cardBundleLoad.threadPriority = ThreadPriority.High;

      // Waits until the request finishes, whether or not it succeeded.
      yield return cardBundleLoad;

      // Success is judged only by whether an AssetBundle came back. On failure percent drops to 0,
      // which hides the progress bar in OnGUI.
      if(null != cardBundleLoad && cardBundleLoad.assetBundle != null) {
        Debug.Log("cards update completed");
        percent = 100;
        GameManager.cardAssetBundle = cardBundleLoad.assetBundle;
      }else{
        Debug.Log("cards update ERROR!!!!");
        percent = 0;
        msgUpdate = "Updating failed. Please try again.";
      }
    }else{
        percent = 100;
        msgUpdate = "Shadow Era is up to date.";
    }
  }

  public void OnGUI()
  {
    int guiScale = GameManager.GetGUIScale();
    GUISkin gameSkin = GameManager.GetGUISkin();

    GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bg);

    float leftWidth = Screen.width * 0.75f;

    Label lblTitle_Download = new Label();
		lblTitle_Download.Left = 10;
    lblTitle_Download.Top  = Screen.height * 0.25f - guiScale * 30;
    lblTitle_Download.Width = leftWidth;
    lblTitle_Download.Height = guiScale * 30;
    lblTitle_Download.Text = "LATEST NEWS";
    lblTitle_Download.Anchor = TextAnchor.MiddleCenter;

    Label lblTitle_News = new Label();
    lblTitle_News.Left = lblTitle_Download.Left + lblTitle_Download.Width;
    lblTitle_News.Top  = lblTitle_Download.Top;
		lblTitle_News.Width = Screen.width-lblTitle_Download.Width- 30;
    lblTitle_News.Height = lblTitle_Download.Height;
    lblTitle_News.Text = "CONTENT OF NEWS";
    lblTitle_News.Anchor = TextAnchor.MiddleCenter;

    //Logo
    float height = lblTitle_Download.Top;
    // Keeps the logo's aspect ratio at a height equal to the title's top edge; for example, a
    // 400x100 logo at height 150 is drawn 600 wide and centred.
    float width = (float)logo.width * ((float)(height) / (float)logo.height);
    GUI.DrawTexture(new Rect((Screen.width - width) / 2, 0, width, height), logo);

    lblTitle_Download.Show();
    Rect frame = new Rect();
    frame.x = Screen.width - leftWidth- 10;
    frame.y = lblTitle_Download.Top + lblTitle_Download.Height + 5;
    frame.width = leftWidth;
    // Rounds the news area's height down to a whole number of 22*guiScale rows. At 700 px high and
    // scale 1, 0.55*700 = 385, and 385/22 = 17.5 truncates to 17, giving 374.
    frame.height = (int) (( 0.55f * Screen.height ) / (22 * guiScale)) * (22 * guiScale);;

    if(news!=null){
      GUILayout.BeginArea(frame);
      GUI.skin.label.alignment = TextAnchor.MiddleLeft;
      GUILayout.BeginHorizontal();
      GUILayout.EndHorizontal();
      scrollPosition = GUILayout.BeginScrollView(scrollPosition);
    
      GUILayout.BeginHorizontal();
      GUILayout.BeginVertical();
        for(int i=0;i<news.Length;i++){
          GUI.color = HeaderMenu.yellowColor;
          // Each news entry shows field 0 plus field 3 reformatted as a date in yellow, then field
          // 1 in white below; missing fields come back empty from GetSplitOfString.
          GUILayout.Label( GetSplitOfString(news[i],0,'#') + " (" + FormatStrToDate(GetSplitOfString(news[i],3,'#')) + ")");
          GUI.color = Color.white;
          GUILayout.Label (GetSplitOfString(news[i],1,'#'));
          if(i<news.Length-1){
            GUILayout.Space(15*guiScale);
          }
          
        }    
      
        GUILayout.FlexibleSpace();
      
      GUILayout.EndVertical();
      GUILayout.EndHorizontal();
      GUILayout.EndScrollView();
      GUILayout.EndArea();
    }

    Rect buttonFrame = new Rect();
    buttonFrame.x = lblTitle_News.Left + 20;
    buttonFrame.y = Screen.height*0.83f+5;
    buttonFrame.width = lblTitle_News.Width - 10;
    buttonFrame.height = Screen.height*0.15f/2-5;

    buttonFrame.height *=2;

    GUI.color = Color.white;
    string buttonText = "CANCEL";
    // The button reads PLAY only once the bundle is held, percent has reached 100 and the world
    // map scene can be streamed; otherwise it offers CANCEL.
    if(percent == 100f && Application.CanStreamedLevelBeLoaded("WorldMap") && GameManager.cardAssetBundle != null)
    {
    	buttonText = "PLAY";
    }
    // switchingScene blocks further clicks once a scene load has begun. Any click while no
    // download is running restarts doUpdate, which only reports up to date if the bundle is
    // already held.
    if (!switchingScene && ClickButton(buttonText, buttonFrame, TextAnchor.MiddleCenter, "button_box"))
    {
      if (cardBundleLoad == null || cardBundleLoad.isDone)
        UpdateGame.Instance.StartCoroutine(doUpdate());
			if(buttonText == "PLAY")
			{
		  	if (Application.CanStreamedLevelBeLoaded("WorldMap")){
          Screen.sleepTimeout = oldSleepTimer;
    Debug.Log("SleepTimer reset to "+oldSleepTimer);
	  		  switchingScene = true;
          GameManager.LoadScene("WorldMap");
	  		}
			}
			else if(buttonText == "CANCEL")
			{
          Screen.sleepTimeout = oldSleepTimer;
    Debug.Log("SleepTimer reset to "+oldSleepTimer);
	  		// Disposing stops the pending request, and clearing the field keeps Update from
	  		// reading its progress.
	  		if (cardBundleLoad != null)
	  		  cardBundleLoad.Dispose();
	  		cardBundleLoad = null;
	  		switchingScene = true;
        GameManager.LoadScene("Login");
			}
    }

    Rect testFrame = new Rect();
    testFrame.x = 10;
    testFrame.y = frame.y + frame.height + 30;
    testFrame.width = frame.width;
    testFrame.height = 22*guiScale;

    GUILayout.BeginArea(testFrame);
    GUILayout.BeginVertical();
    GUI.color = Color.white;
    GUI.skin.label.alignment = TextAnchor.UpperLeft;
    GUILayout.Label(msgUpdate);
    GUILayout.EndVertical();
    GUILayout.EndArea();

    Rect prgFrame = new Rect();
    prgFrame.x = testFrame.x;
    prgFrame.y = testFrame.y + testFrame.height + 5;
    prgFrame.width = frame.width;
    prgFrame.height = 10*guiScale;

    // The bar is hidden while percent is 0; the foreground is drawn at percent/100 of the frame
    // width.
    if(percent > 0){
      GUI.DrawTexture(prgFrame, prg_background);
      GUI.DrawTexture(new Rect(prgFrame.x, prgFrame.y, percent * prgFrame.width / 100, prgFrame.height), prg_foreground);
    }
  }
  /// <summary>
  /// Returns the parsed date as yyyy-MM-dd, or "error: " plus the parse message, so a bad date
  /// still renders as text.
  /// </summary>
  string FormatStrToDate(string stringDate){
    try{
      DateTime auxDate = DateTime.Parse(stringDate);
      return auxDate.ToString("yyyy-MM-dd");
    }catch(Exception ex)
    {
      return "error: " + ex.Message;
    }
  }
  /// <summary>
  /// Returns the field at index after splitting on splitChar, or an empty string for empty input or
  /// an index past the last field.
  /// </summary>
  string GetSplitOfString(string str, int index, char splitChar){
    try{
      if(str==string.Empty)
      {
        return string.Empty;
      }
      string[] arrayOfString = str.Split(splitChar);
      if(index >= arrayOfString.Length){
        return string.Empty;
      }
      return arrayOfString[index];
    }catch(Exception ex)
    {
     Debug.LogError(ex.Message);
     return string.Empty;
    }
  }
  /// <summary>
  /// Draws a fixed-size layout button in rectBase and returns true on the frame it is clicked. The
  /// label alignment is set to anchor and restored afterwards so it does not carry into later
  /// labels.
  /// </summary>
  bool ClickButton(string text, Rect rectBase, TextAnchor anchor, string style)
  {
	TextAnchor auxAnchor = GUI.skin.label.alignment;
	GUI.skin.label.alignment = anchor;
    GUILayout.BeginArea(rectBase);
    GUILayout.BeginVertical();
    var _value = GUILayout.Button(text, style, GUILayout.Width(rectBase.width), GUILayout.Height(rectBase.height));
    GUILayout.EndVertical();
    GUILayout.EndArea();
	GUI.skin.label.alignment = auxAnchor;
   return _value;
  }

  public void Update()
  {
    // Once a scene switch has started, the status text is frozen.
    if(switchingScene) return;
    if(GameManager.cardAssetBundle != null) {
	  // With the bundle held, the status reflects how much of the world map scene has streamed,
	  // and switches to the up-to-date message once that scene can be loaded.
	  int i = (int)(100.0f * Application.GetStreamProgressForLevel("WorldMap"));
      if(i < 100 && i != 0){
        msgUpdate = "OK. Loading... " + i + "%";
      }else{
        msgUpdate = "OK. Loading...";
      }
	  if (Application.CanStreamedLevelBeLoaded("WorldMap")){
		msgUpdate = "Shadow Era is up to date.";
	  }
    }else if (cardBundleLoad != null && !cardBundleLoad.isDone) {
      // Truncates to two decimals: progress 0.123456 gives 1234.56, cast to 1234, then 12.34
      // percent.
      percent = (int) (cardBundleLoad.progress * 10000f) / 100f;
      msgUpdate = "Downloading... " + string.Format("{0:0.00}",percent) + "%";
    }
  }

}

/// <summary>
/// Holds a GUI text label's rectangle, text and alignment; Show draws it in its own layout area and
/// restores the skin's label alignment afterwards.
/// </summary>
public class Label
{
  public string Text {get;set;}
  public float Top{get;set;}
  public float Left{get;set;}
  public float Width{get;set;}
  public float Height{get;set;}
  public TextAnchor Anchor {get;set;}

  public void Show()
  {
    Rect labelFrame = new Rect(Left, Top, Width, Height);

    TextAnchor backup = GUI.skin.label.alignment;
    GUILayout.BeginArea(labelFrame);
    GUI.skin.label.alignment = Anchor;
    GUILayout.BeginVertical();
    GUILayout.Label(Text);
    GUILayout.EndVertical();
    GUILayout.EndArea();
    GUI.skin.label.alignment = backup;
  }
}
