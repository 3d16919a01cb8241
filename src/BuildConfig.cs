/*
 * Static build settings: version strings, server base addresses, a resources version and a
 * tournament switch.
 */
using UnityEngine;

public class BuildConfig {
	public static string version = "1.70";
	public static string subVersion = "0";
	public static string latestVersion = "1.70";
	public static string url = "http://game.cardgame.example";
	public static int resourcesVersion;
    public static string cardsBaseUrl = "http://cf.cardgame.example/";

    public static bool enableTournament = false;

}
