using UnityEngine;

/// <summary>
/// The world map's environment: how many clouds are over the map, and whether it rains.
/// </summary>
public class WorldEnvirontment : MonoBehaviour {
	public static int numberOfClouds = 0;
	public static bool raining = false;
}
