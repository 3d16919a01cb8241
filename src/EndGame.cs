using UnityEngine;

public class EndGame : MonoBehaviour {
    float loadingCountdown = 0.0f;
    
    // Use this for initialization
    public void Start ()
	{
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();

        HeaderMenu.Instance.HideHeader();

        // The scene name decides the outcome, compared without case. Exactly one GameManager
        // result call runs per recognised scene.
        if (Application.loadedLevelName.ToLower() == "victory")
		{
			GameManager.EndGameVictory();
			am.AddSongToPlayList("Victory");
		}
        if (Application.loadedLevelName.ToLower() == "defeat")
		{
			GameManager.EndGameLoss();
			am.AddSongToPlayList("Failure");
		}
        if (Application.loadedLevelName.ToLower() == "draw")
		{
			GameManager.EndGameDraw();
			// A draw reuses the defeat music.
			am.AddSongToPlayList("Failure");
		}
		
        am.Play();
	}

    public void Update()
    {
        // The countdown starts only from the OK button. At zero or below it loads the next scene
        // once, because the button is hidden after the first press.
        if (this.loadingCountdown > 0.0f) {
            this.loadingCountdown -= Time.deltaTime;
            if (loadingCountdown <= 0.0f) {
                // A non-zero mid means the battle belongs to a match, so return to the lobby or
                // tournaments instead of the world map.
                if (GameManager.mid != 0) {
                    // there is a match associated with this battle! so return to lobby if the battle was either a mp battle or a preparation to mp battle,
                    // otherwise go to world map
                    if ((GameManager.enableTournament == true) && (GameManager.tid != 0))
                        GameManager.LoadScene("Tournaments");
                    else
    					GameManager.LoadScene("Lobby");
                }
                else
                    GameManager.LoadScene("WorldMap");
            }
        }
    }
	
	public void OnGUI()
	{
        // draw OK button
		int ss = GameManager.GetGUIScale();
		GUISkin aSkin = GameManager.GetGUISkin();

        // Hidden once pressed, so it cannot fire twice. The size follows the GUI scale: at scale 2
        // the button is 320x92, centred 112 px above the bottom.
        if(this.loadingCountdown == 0.0f && GUI.Button(new Rect((Screen.width - 160 * ss) / 2, Screen.height - 56 * ss, 160 * ss, 46 * ss), "OK"))
            this.loadingCountdown = 0.3f;
	}
} // end of class EndGame
