// lobby.php: the games between players.
namespace Server
{
	public static class Lobby
	{
		/// <summary>Records the result of a match between players; the rating moves for a win or a loss.</summary>
		public static void Finish(Account a, int mid, int res, ref int gold, ref int exp)
		{
		}
	}
}
