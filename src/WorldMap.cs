/*
 * Shows the world map screen. After a one-second delay it loads the list of available quests, from
 * the server when online and from values cached in PlayerPrefs when offline, and places each
 * quest's hero icon on one of eight fixed map spots. Quest data lives in parallel lists that share
 * an index, so every list is cleared and appended together. Clicking an icon fills GameManager
 * with that quest's id and enemy deck and opens an info dialog. Its ACCEPT button loads the
 * gameplay scene once that scene has streamed in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldMap : MonoBehaviour {
  public Texture2D map;
  public Texture2D[] heroIcons;
  public Texture2D classOn;

  public bool clicked = false;
  public int currentHero = 0;
  public bool showInfo = false;
  public bool isLoading = false;

  string infoText;
  float startupCountdown = 0;
  string[] heroNames = {"", "Boris Skullcrusher", "Amber Rain", "Victor Heartstriker",
    "Gwenneth Truesight", "Nishaven", "Eladwen Frostmire", "Jericho Spellbane",
    "Zhanna Mist", "Lance Shadowstalker", "Serena Thoughtripper", "Ter Adun",
    "Logan Stonebreaker", "Banebow", "Baduruu", "Majiya", "Gravebone", "Darkclaw",
    "Moonstalker", "Elementalis", "Zaladar"};

  List<Vector2> locs = new List<Vector2>();
  List<Vector2> questLocs = new List<Vector2>();
  List<int> questIds = new List<int>();
  List<string> questTitles = new List<string>();
  List<string> questText = new List<string>();
  List<string> questDecks = new List<string>();
  List<int> questHeroes = new List<int>();
  List<int> questGold = new List<int>();
  List<int> questXP = new List<int>();

  public WorldMap() : base() {}

  public void Start() {
    // Sized to match heroNames, so a hero number from 0 to 20 indexes both; icons are loaded when
    // a quest uses that hero.
    heroIcons = new Texture2D[21];
    questIds = new List<int>();
    Debug.Log("WorldMap Start");
    AudioManager am = AudioManager.Instance;
    am.ClearPlayList();
    am.AddSongToPlayList("Menu2");
    am.AddSongToPlayList("MenuTheme");
    am.Play();
    // Delays the world refresh and help popup by one second of frame time, counted down in Update.
    startupCountdown = 1;

    GameManager.screenManagerObject = gameObject;

    // At most one notice is shown per start, with unread messages taking priority, and each kind
    // is shown only once, guarded by the GameManager flags.
    if (GameManager.unreadMessages > 0 && !GameManager.showedUnreadMessages)
    {
      GameManager.showedUnreadMessages = true;
      string message = "You have " + GameManager.unreadMessages + " new unread message";
      if (GameManager.unreadMessages > 1)
        message += "s";
      message += ".";
      HeaderMenu.ShowMessageOK(message, null);
    }
    else if (GameManager.friendRequests > 0 && !GameManager.showedFriendRequests)
    {
      GameManager.showedFriendRequests = true;
      string message = "You have " + GameManager.friendRequests + " new friend request";
      if (GameManager.friendRequests > 1)
        message += "s";
      message += ".";
      HeaderMenu.ShowMessageOK(message, null);
    }
  }

  public void Update() {
    if (startupCountdown > 0) {
      startupCountdown -= Time.deltaTime;
      if (startupCountdown <= 0) {
        RefreshWorld();
        HeaderMenu.Instance.HideHeader();
        HeaderMenu.ShowHelp(HeaderMenu.HelpID.world, null);
      }
    }
  }

  /// <summary>
  /// Positions are in a 760x620 reference space that OnGUI scales to the screen.
  /// </summary>
  void ResetLocs() {
    locs.Clear();
    locs.Add(new Vector2(513, 383));
    locs.Add(new Vector2(456, 303));
    locs.Add(new Vector2(173, 404));
    locs.Add(new Vector2( 79, 318));
    locs.Add(new Vector2(262,  68));
    locs.Add(new Vector2(458, 154));
    locs.Add(new Vector2(159, 121));
    locs.Add(new Vector2(595, 217));
  }

  /// <summary>
  /// Removes the chosen spot so each spot is used at most once per refresh; the Vector2 is widened
  /// to a Vector3 with z = 0.
  /// </summary>
  Vector3 GetRandomLoc() {
    int idx = Random.Range(0, locs.Count);
    Vector2 loc = locs[idx];
    locs.RemoveAt(idx);
    return loc;
  }

  public void RefreshWorld() {
    if (!GameManager.isOffline) {
      StartCoroutine(_RefreshWorld());
    }
    else {
      // Offline, the quest list is rebuilt from values the last online refresh stored, with ids
      // numbered 1..n and gold and XP set to zero.
      ResetLocs();
      questTitles.Clear();
      questText.Clear();
      questHeroes.Clear();
      questDecks.Clear();
      questGold.Clear();
      questXP.Clear();
      questIds.Clear();
      questLocs.Clear();

      int d;
      int j;
      if (int.TryParse(PlayerPrefs.GetString("numQuests"), out d)) {
        j = d;
      }
      else {
        j = 0;
      }

      for (int i = 0; i < j; i++) {
        questIds.Add(i+1);
        questLocs.Add(GetRandomLoc());
        questTitles.Add(PlayerPrefs.GetString("questTitles" + i));
        questText.Add(PlayerPrefs.GetString("questText" + i));
        int.TryParse(PlayerPrefs.GetString("questHeroes" + i), out d);
        questHeroes.Add(d);
        // A hero number that fails to parse leaves d at 0, which loads "GUI/hero0".
        heroIcons[d] = (Texture2D) Resources.Load("GUI/hero" + d);
        questDecks.Add(PlayerPrefs.GetString("questDecks" + i));
        questGold.Add(0);
        questXP.Add(0);
      }
    }
  }

  IEnumerator _RefreshWorld() {
    HeaderMenu.DisplayServerMessage(true);
    yield return StartCoroutine(GameManager.Instance.DoPost("world.php", string.Empty));
    HeaderMenu.DisplayServerMessage(false);
    string s1 = GameManager.Instance.postMessage;
    if (s1.StartsWith("KO")) {
    }
    else if (s1.StartsWith("OK")) {
      ResetLocs();
      string[] aStr = s1.Split(new char[] {
          '\n'
      });
      Debug.Log("*** World OK");
      questTitles.Clear();
      questText.Clear();
      questHeroes.Clear();
      questDecks.Clear();
      questGold.Clear();
      questXP.Clear();
      questIds.Clear();
      questLocs.Clear();
      int k;
      int j;
      if (int.TryParse(aStr[1], out k)) {
        j = k;
      }
      else {
        j = 0;
      }

      // The raw count and each quest's title, text, hero and deck are cached under per-index keys
      // so the offline path can rebuild the list.
      PlayerPrefs.SetString("numQuests", aStr[1]);
      int curLine = 2;

      for (int i = 0; i < j; i++) {
        int.TryParse(aStr[curLine++], out k);
        questIds.Add(k);
        questLocs.Add(GetRandomLoc());
        PlayerPrefs.SetString("questTitles" + i, aStr[curLine]);
        questTitles.Add(aStr[curLine++]);
        PlayerPrefs.SetString("questText" + i, aStr[curLine]);
        questText.Add(aStr[curLine++]);
        PlayerPrefs.SetString("questHeroes" + i, aStr[curLine]);
        int.TryParse(aStr[curLine++], out k);
        questHeroes.Add(k);
        heroIcons[k] = (Texture2D) Resources.Load("GUI/hero" + k);
        PlayerPrefs.SetString("questDecks" + i, aStr[curLine]);
        questDecks.Add(aStr[curLine++]);
        int.TryParse(aStr[curLine++], out k);
        questGold.Add(k);
        int.TryParse(aStr[curLine++], out k);
        questXP.Add(k);
      }

      // One more spot is taken beyond the quest count when a spot is still left.
      if (locs.Count > 0)
        questLocs.Add(GetRandomLoc());

      s1 = "OK";
    }
    else {
      Debug.Log("World error: " + s1);
      HeaderMenu.ShowMessageOK(s1, null);
    }
  }

  public void OnGUI() {
    int guiScale = GameManager.GetGUIScale();
    GameManager.GetGUISkin();

    float scaleX = (float) Screen.width / 760f;
    float scaleY = (float) Screen.height / 620f;

    Rect backRect = new Rect(0, 0, Screen.width, Screen.width);
    backRect.y = backRect.y - (Screen.width - Screen.height) / 2;

    GUIStyle styleTrans = new GUIStyle();
    styleTrans.hover.background = classOn;
    styleTrans.onHover.background = classOn;

    // The gameplay scene's stream progress, as a whole percentage, gates the Custom AI and ACCEPT
    // buttons.
    int progress = (int)(100.0f * Application.GetStreamProgressForLevel("Gameplay"));
    string loadText = "Loading: " + progress + "%";

    backRect.x = Screen.width - 110*guiScale;
    backRect.y = Screen.height-25*guiScale;
    backRect.width = 110*guiScale;
    backRect.height = 25*guiScale;
    // Drawn as a bottom-right loading badge until the gameplay scene has fully streamed.
    if(progress < 100){
      GUI.Button(backRect, loadText, "button_box");
    }
    backRect.x = 0;
    backRect.y = 0;
    backRect.width = 55*guiScale;
    backRect.height = 53*guiScale;

    // Loops over questIds rather than questLocs, so the extra spot that _RefreshWorld may add is
    // never drawn.
    for (int i = 0; i < questIds.Count; i++) {
      backRect.x = questLocs[i].x * scaleX;
      backRect.y = questLocs[i].y * scaleY;
      GUI.DrawTexture(backRect, heroIcons[questHeroes[i]]);
      // An invisible button overlays the icon and shows classOn on hover. Clicks are ignored while
      // the info dialog is open or a load has begun.
      if (!showInfo && GUI.Button(backRect, string.Empty, styleTrans) && !isLoading) {
        GameManager.qid = questIds[i];
        GameManager.mid = 0;
        GameManager.mpHistory = string.Empty;
        GameManager.mpTurnIndex = 0;
        GameManager.mpIsObserving = false;
        GameManager.SetEnemyDeck(questDecks[i]);
        showInfo = true;
        // Offline quests show no bounty and a zero-experience note.
        if(GameManager.isOffline){
          infoText = questTitles[i] + "\n\nOpponent: " + heroNames[questHeroes[i]] + "\nExperience: " + "0 (offline)"
            + "\n\n";
        }else{
          infoText = questTitles[i] + "\n\nOpponent: " + heroNames[questHeroes[i]] + "\nBounty: " + questGold[i] + "g"
            + "\nExperience: " + questXP[i] + "\n\n";
        }
        infoText = infoText + questText[i];
      }
    }

    Rect buttonFrame = new Rect(Screen.width - (115 * guiScale), Screen.height - (35*guiScale), 115 * guiScale, 35 * guiScale);
    // isLoading is set before requesting the AI deck so the button cannot fire twice.
    if (!isLoading && !showInfo && progress >= 100 && GUI.Button(buttonFrame, "Custom AI", "bottom")) {
      isLoading = true;
      GameManager.GetAIDeck();
    }

    if (showInfo) {
      backRect.x = (Screen.width - (400 * guiScale)) / 2;
      backRect.y = (Screen.height - (400 * guiScale)) / 2;
      backRect.width = 400 * guiScale;
      backRect.height = 400 * guiScale;
      GUILayout.BeginArea(backRect);
      GUILayout.FlexibleSpace();
      GUILayout.BeginVertical();
      TextAnchor backup = GUI.skin.box.alignment;
      GUI.skin.box.alignment = TextAnchor.MiddleCenter;
      if(progress<100){
        GUILayout.Box(infoText+"\n\nLoading... "+progress+"/100");    
      }else{
        GUILayout.Box(infoText);
      }
      GUI.skin.box.alignment = backup;
      // Negative space pulls the button row up onto the bottom of the text box.
      GUILayout.Space(-25);
      GUILayout.BeginHorizontal();
      GUILayout.FlexibleSpace();
      backup = GUI.skin.button.alignment;
      GUI.skin.button.alignment = TextAnchor.MiddleCenter;
      // ACCEPT appears only after the scene has streamed. isLoading stays set so the icons and
      // Custom AI ignore clicks while the scene loads.
      if (progress >= 100 && GUILayout.Button("ACCEPT")) {
        GameManager.LoadScene("Gameplay");
        showInfo = false;
        infoText = string.Empty;
        isLoading = true;
      }
      if (GUILayout.Button("CANCEL")) {
        showInfo = false;
        infoText = string.Empty;
      }
      GUI.skin.button.alignment = backup;
      GUILayout.FlexibleSpace();
      GUILayout.EndHorizontal();
      GUILayout.EndVertical();
      GUILayout.FlexibleSpace();
      GUILayout.EndArea();
    }
  }
}
