// Stand-in for the GameCenter plug-in (a sign-in and leaderboard service of iOS): it is not
// available on this player, so no player is ever signed in and no score is sent.
public class GameCenterBinding
{
	public static bool isGameCenterAvailable()
	{
		return false;
	}

	public static bool isPlayerAuthenticated()
	{
		return false;
	}

	public static void authenticateLocalPlayer()
	{
	}

	public static void reportScore(long score, string leaderboardId)
	{
	}
}
