/*
 * Shows a banner texture for the current turn phase and slides it with sTween when GameModel's
 * state changes. Start doubles the banner's pixel inset at a screen width of 960. Each frame,
 * LateUpdate compares CurGameState with lastKnownState and acts only on a change. For draw,
 * sacrifice, action, target or discard it picks the player or enemy texture by CurSide, stops
 * running tweens and queues moves; any other state gets one move toward finishedY.
 */
using UnityEngine;

public class Stage : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		
        // Only 960 scales the inset, while 480 changes just finishedY below.
        if(Screen.width == 960)
        {
            // Rect is a struct, so the inset is copied out, scaled and written back as a whole.
            Rect r = guiTexture.pixelInset;
            r.width *= 2f;
            r.height *= 2f;
            r.y *= 2;
			guiTexture.pixelInset = r;
        }
	}
	
	// Update is called once per frame
	private void LateUpdate () {
        float time = .98f;
        float finishedY = 1.16f;
        if(Screen.width == 480 || Screen.width == 960)
        {
            finishedY = 1.32f;
        }
        // lastKnownState starts at the enum's default value, so a first-frame state equal to it
        // triggers nothing.
        if(GameModel.CurGameState() != lastKnownState)
        {
            lastKnownState = GameModel.CurGameState();
            if(GameModel.CurSide () == 0)
            {
                if(lastKnownState == GameModel.GameStateType.draw)
                {
                    gameObject.guiTexture.texture = playerDraw;
                }
                else if(lastKnownState == GameModel.GameStateType.sacrifice)
                {
                    gameObject.guiTexture.texture = playerSacrifice;   
                }
                else if(lastKnownState == GameModel.GameStateType.action)
                {
                    gameObject.guiTexture.texture = playerAction;   
                }
                else if(lastKnownState == GameModel.GameStateType.target)
                {
                    gameObject.guiTexture.texture = playerTarget;   
                }
                else if(lastKnownState == GameModel.GameStateType.discard)
                {
                    gameObject.guiTexture.texture = playerFinished;   
                }
                else
                {
                    // States outside the five listed keep the old texture and get only this move,
                    // then return before the stop and the tweens below.
                    sTween.moveTo(gameObject, 0, 0, .03f, finishedY);  
                    return;
                }
            }
            else
            {
                if(lastKnownState == GameModel.GameStateType.draw)
                {
                    gameObject.guiTexture.texture = enemyDraw;
                }
                else if(lastKnownState == GameModel.GameStateType.sacrifice)
                {
                    gameObject.guiTexture.texture = enemySacrifice;   
                }
                else if(lastKnownState == GameModel.GameStateType.action)
                {
                    gameObject.guiTexture.texture = enemyAction;   
                }
                else if(lastKnownState == GameModel.GameStateType.target)
                {
                    gameObject.guiTexture.texture = enemyTarget;   
                }
                else if(lastKnownState == GameModel.GameStateType.discard)
                {
                    gameObject.guiTexture.texture = enemyFinished;   
                }
                else
                {
                    sTween.moveTo(gameObject, 0, 0, .03f, finishedY);  
                    return;
                }
            }
            sTween.stop(gameObject);
            sTween.moveTo(gameObject, .5f, 0, .03f, time);  
            // Sacrifice gets only the first move, with no second move toward finishedY.
            if(lastKnownState != GameModel.GameStateType.sacrifice)
            {
                sTween.moveTo(gameObject, .5f, 2.5f, .03f, finishedY);    
            }
			
        }
	}
	
	public Texture playerDraw;
	public Texture playerSacrifice;
	public Texture playerAction;
	public Texture playerTarget;
	public Texture playerFinished;
	public Texture enemyDraw;
	public Texture enemySacrifice;
	public Texture enemyAction;
	public Texture enemyTarget;
	public Texture enemyFinished;
    private GameModel.GameStateType lastKnownState;
}
