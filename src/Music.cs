using UnityEngine;

/// <summary>
/// Holds a scene's bundled music clips. AudioManager looks for it on an object named "Music" and
/// plays the clip whose name matches the song asked for, instead of streaming it.
/// </summary>
public class Music : MonoBehaviour {
	public AudioClip[] music;
}
