/*
 * Streams or plays background music through one lazily created audio object. The Instance getter
 * builds that object, attaches it to the main camera and runs Init. Play, Stop and Play(url) only
 * edit the playlist and set wantedState, apart from the fade or stop that Stop starts. The Update
 * state machine does all the loading, starting and stopping. It picks a random playlist entry,
 * takes the clip from a scene "Music" object when one exists, or else downloads an .ogg, and moves
 * through stopped, loading, playing and fadingOut.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class AudioManager : MonoBehaviour
{

    public const float fadeTime = 3f; // Time for fade, seconds

    static AudioManager _instance;
    AudioSource source;
    WWW sourceWWW; // WWW object that will be used for streaming

    public enum PlayState
    {
        stopped,
        loading,
        playing,
        fadingOut
    }

    /// <summary>
    /// curState is what the source is actually doing, and wantedState is what callers asked for.
    /// Update only starts a new track when the first is stopped and the second is playing.
    /// </summary>
    public PlayState curState;
    public PlayState wantedState;
    /// <summary>
    /// Seconds since the last state change. It is reset on each transition, and only the fadingOut
    /// branch reads it.
    /// </summary>
    public float stateTime;

    /// <summary>
    /// Name of the playlist entry picked most recently. It is set to empty when a stop completes.
    /// </summary>
    public string playing;
    public List<string> playList = new List<string>();

    /// <summary>
    /// Gets sound manager instance. Have to be called from main game cycle.
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.Log("Creating AudioManager object");
                GameObject go = new GameObject("AudioManager");
                // _instance is assigned before Init runs, so SetSound's call to Instance inside
                // Init returns this object instead of building a second one.
                _instance = go.AddComponent<AudioManager>();
                _instance.source = go.AddComponent<AudioSource>();
                _instance.source.loop = false;
                _instance.source.volume = 1f;
                // A pan level of 0 makes the source play as 2D sound, so the camera's position
                // does not change its volume.
                _instance.source.panLevel = 0f;
                _instance.source.playOnAwake = false;

                // Place it to main camera
                go.transform.parent = Camera.mainCamera.gameObject.transform;

                // Now there's some real Init() logic in there
                _instance.Init();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Clears the static reference, so any Instance access after quit finds null and builds a new
    /// object.
    /// </summary>
    public void OnApplicationQuit()
    {
        _instance = null;
    }

    void Init()
    {
        Debug.Log("AudioManager Init()");

        DontDestroyOnLoad(gameObject);

        // No clip is assigned yet, so the loading branch keeps waiting. Play(url) calls Stop,
        // which moves this non-playing state to stopped so a track can start.
        curState = PlayState.loading;

        // The "sound" preference defaults to 1, so sound is on unless a 0 was saved.
        SetSound(PlayerPrefs.GetInt("sound", 1) == 1);
    }

    public void AddSongToPlayList (string url)
    {
        playList.Add(url);
    }

    /// <summary>
    /// Clear play list
    /// </summary>
    public void ClearPlayList()
    {
        playList.Clear();
    }


	/// <summary>
	/// Play current playlist
	/// </summary>
    public void Play()
    {
        wantedState = PlayState.playing;
    }

    /// <summary>
    /// Stop current sound.
    /// </summary>
    public void Stop()
    {
        // Detaches from the camera. DontDestroyOnLoad then keeps the manager alive on its own.
        gameObject.transform.parent = null;
        playList.Clear();
        wantedState = PlayState.stopped;

        // If Stop is called again during a fade, neither branch runs, and the running fade
        // finishes normally in Update.
        if (curState == PlayState.playing)
        {
            curState = PlayState.fadingOut;
            stateTime = 0; // Reset to zero to track fadeout
            // Starts the sTween call over fadeTime. Update's fadingOut branch stops the source
            // once stateTime reaches fadeTime + 0.2 s, which is 3.2 s.
            sTween.audioTo(gameObject, fadeTime, 0, 0);
        }
        else if(curState != PlayState.fadingOut)
        {
            source.Stop();
            curState = PlayState.stopped;
            playing = string.Empty;
        }
    }

    /// <summary>
    /// Stop current playlist and play provided url/file instead.
    /// </summary>
    /// <param name='url'>
    /// Url or filename.
    /// </param>
    public void Play(string url)
    {
        Stop();
        playList.Clear();
        playList.Add(url);
        Play();
    }

    public void Update()
    {
        // Unity calls this overload with the frame time. The float overload lets the state machine
        // be stepped with any delta.
        this.Update(Time.deltaTime);
    }

    public void Update(float deltaTime)
    {
        stateTime += deltaTime;

        if(curState == PlayState.stopped && wantedState == PlayState.playing)
        {
            // Check if there's something to play
            if(playList.Count > 0)
            {
                // The integer Range excludes its upper bound, so idx runs from 0 to Count-1. For
                // example, 3 entries give 0, 1 or 2.
                var idx = UnityEngine.Random.Range(0, playList.Count);
                // When a "Music" object exists, clips are matched by name against the entry. If no
                // clip matches, the state stays stopped and a new entry is drawn on the next
                // frame.
                var rsrc = GameObject.Find("Music");
                if (rsrc)
                {
                    var m = rsrc.GetComponent<Music>();
                    if (m)
                    {
                        for (int i = 0; i < m.music.Length; ++i)
                        {
                            if (m.music[i].name == playList[idx])
                            {
                                if (UnityEngine.AudioListener.volume > 0)
                                {
                                    source.clip = m.music[i];
                                    // Keeps the clip asset alive across scene loads, along with
                                    // the manager object.
                                    DontDestroyOnLoad(source.clip);
                                    source.volume = 1;
                                    source.Play();
                                }
                                curState = PlayState.playing; // fool the state so we ignore the music...
                                stateTime = 0;
                                break;
                            }
                        }
                    }
                }
                else
                    if (!(Application.platform == RuntimePlatform.IPhonePlayer))
                    {
                    // Start loading 
                        if (UnityEngine.AudioListener.volume > 0)
                        {
                            // Disposes the previous download before starting a new one.
                            if (sourceWWW != null)
                                sourceWWW.Dispose();

                            sourceWWW = new WWW("http://www.cardgame.example/music/" + playList[idx] + ".ogg");
                            // The clip is taken before the download ends. The loading branch waits
                            // for isReadyToPlay before calling Play.
                            source.clip = sourceWWW.audioClip;
                            DontDestroyOnLoad(source.clip);
                    }
                    // On iPhone with no "Music" object, this block is skipped and the state stays
                    // stopped. With volume at 0, the state still moves to loading, but no new
                    // download starts.
                    curState = PlayState.loading;
                    stateTime = 0;
                }
                playing = playList[idx];
            }
            
        }
        else if(curState == PlayState.loading)
        {
            if(!source.isPlaying && source.clip != null && source.clip.isReadyToPlay)
            {
                source.volume = 1f;
                source.Play();
                curState = PlayState.playing;
                stateTime = 0;
            }
        }
        else if(curState == PlayState.playing && !source.isPlaying)
        {
            // For a streamed clip, playback that stops while the download is still incomplete
            // keeps the state at playing. Only a finished download, or having no download, lets
            // the state return to stopped, where a new random entry is chosen.
            if(sourceWWW != null && sourceWWW.progress >= 1)
            {
                Debug.Log("AudioManager stopping, www progress is " + sourceWWW.progress);
                curState = PlayState.stopped;
            }
            else if(sourceWWW == null)
            {
                curState = PlayState.stopped;
            }
        }
        else if(curState == PlayState.fadingOut && stateTime >= fadeTime+0.2f)
        {
            source.Stop();
            curState = PlayState.stopped;
            playing = string.Empty;
        }
    }

    /// <summary>
    /// Sets the global listener volume to 1 or 0, so it mutes every source, not only this one.
    /// Calling it through Instance creates the manager if it does not exist yet.
    /// </summary>
    public static void SetSound(bool isSoundOn)
    {
        if (Instance.source != null)
        {
            if (isSoundOn)
            {
                AudioListener.volume = 1.0f;
            }
            else
            {
                AudioListener.volume = 0;
            }
        }
    }
}
