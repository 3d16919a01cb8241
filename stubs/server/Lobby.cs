// lobby.php: the games between players. A game has a type (normal; meltdown, played with decks
// drafted from four random packs; a tournament's row, whose calls Tournaments.cs serves), its two
// players and their decks (each account's stored deck, or the drafted one, shuffled once when the
// player takes a seat, the same order sent to both), the move history, the chat lines and, once
// endgame.php reports it, the victor.
using System;
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public class Game
	{
		public int Id;
		public string Type = "normal";
		public string State = "waiting";
		public string Password = "";
		public bool Quick;
		public Account Player1;
		public Account Player2;
		public string Deck1 = "";
		public string Deck2 = "";
		public string History = "";
		public string Victor = "";
		public List<string> Chat = new List<string>();
		public string Created;
		public DateTime Seen = DateTime.Now;
	}

	public static class Lobby
	{
		/// <summary>A waiting game whose creator has not pinged for this long (s) is dropped.</summary>
		const int StaleSeconds = 600;
		static readonly List<Game> games = new List<Game>();
		static int nextId = 1;

		public static string Call(Request r)
		{
			DropStale();
			switch (r["a"])
			{
				case "list": return List(r, "");
				case "search": return List(r, r["search"].Trim());
				case "quick": return Quick(r);
				case "create": return Create(r);
				case "join": return Join(r);
				case "ping": return Ping(r);
				case "cmd": return Cmd(r);
				case "chat": return ChatLine(r);
				case "leave": return Leave(r);
				case "game_mode": return Mode(r);
				case "meltdown": return Meltdown(r);
				case "join_meltdown": return JoinMeltdown(r);
				case "exist_game": return Exists(r);
				case "meltdown_deck": return MeltdownDeck(r);
				case "tournament": return Tournaments.Create(r);
				case "join_tour": return Tournaments.Join(r);
				case "tour_update": return Tournaments.Update(r);
				case "chat_tour": return Tournaments.Chat(r);
				case "leave_tour": return Tournaments.Leave(r);
				case "start_tour": return Tournaments.Start(r);
				case "start_draft_tour_deck": return Tournaments.DraftStarted(r);
				case "get_tour_info": return Tournaments.Info(r);
				case "choose_library_card": return Tournaments.Pick(r);
				case "get_library_card": return Tournaments.Picks(r);
				case "choose_tour_deck": return Tournaments.ChooseDeck(r);
				case "tour_match": return Tournaments.Match(r);
				case "tour_match_state": return Tournaments.MatchState(r);
			}
			return "Error: lobby.php a=" + r["a"] + " is not served";
		}

		public static Game Find(int id)
		{
			foreach (Game g in games)
				if (g.Id == id)
					return g;
			return null;
		}

		static void DropStale()
		{
			games.RemoveAll(g => g.State == "waiting" && (DateTime.Now - g.Seen).TotalSeconds > StaleSeconds);
		}

		// The last 50 games, oldest first, ten lines a game, each ending in a newline: the game reads
		// the list up to its last newline.
		static string List(Request r, string search)
		{
			List<Game> shown = new List<Game>();
			foreach (Game g in games)
				if (search == "" || Has(g.Player1, search) || Has(g.Player2, search))
					shown.Add(g);
			if (shown.Count > 50)
				shown.RemoveRange(0, shown.Count - 50);
			StringBuilder b = new StringBuilder("OK\n").Append(shown.Count).Append("\n");
			foreach (Game g in shown)
			{
				b.Append(g.Id).Append("\n").Append(g.State).Append("\n");
				b.Append(g.Player1.Name).Append("\n").Append(g.Player1.Rating).Append("\n");
				b.Append(g.Player2 != null ? g.Player2.Name : "").Append("\n").Append(g.Player2 != null ? g.Player2.Rating.ToString() : "").Append("\n");
				b.Append(g.Victor).Append("\n").Append(g.Created).Append("\n");
				b.Append(g.Password != "" ? "1" : "0").Append("\n").Append(g.Type).Append("\n");
			}
			return b.ToString();
		}

		static bool Has(Account a, string search)
		{
			return a != null && a.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		static Game New(Account a, string password, bool quick)
		{
			Game g = Open(a, "normal", password, a.Deck);
			g.Quick = quick;
			return g;
		}

		/// <summary>A new game of the type, waiting, its creator in the first seat with the deck given.</summary>
		public static Game Open(Account a, string type, string password, List<int> deck)
		{
			Game g = new Game();
			g.Id = nextId++;
			g.Type = type;
			g.Password = password;
			g.Player1 = a;
			g.Deck1 = Shuffled(deck, g.Id * 2);
			g.Created = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
			games.Add(g);
			return g;
		}

		/// <summary>Takes a game off the list (a tournament that nobody waits in any more).</summary>
		public static void Remove(Game g)
		{
			games.Remove(g);
		}

		// A deck in an order of the server's: seeded by the game and seat, so a game is dealt the
		// same way each time the stand-in runs.
		static string Shuffled(List<int> cards, int seed)
		{
			List<int> deck = new List<int>(cards);
			Random random = new Random(seed);
			for (int i = deck.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				int t = deck[i];
				deck[i] = deck[j];
				deck[j] = t;
			}
			return Store.Csv(deck);
		}

		/// <summary>The second player takes a seat with the deck given, and the game begins.</summary>
		public static void Seat(Game g, Account a, List<int> deck)
		{
			g.Player2 = a;
			g.Deck2 = Shuffled(deck, g.Id * 2 + 1);
			g.State = "playing";
		}

		static string Create(Request r)
		{
			if (r.Account.Deck.Count == 0)
				return "You have no deck to play with.";
			return "OK\n" + New(r.Account, r["p"], false).Id;
		}

		// Pairs the player with the oldest quick game waiting for someone else; else opens one (or
		// gives back the player's own waiting one).
		static string Quick(Request r)
		{
			Account a = r.Account;
			if (a.Deck.Count == 0)
				return "You have no deck to play with.";
			foreach (Game g in games)
				if (g.Quick && g.State == "waiting" && g.Player1 == a)
					return "OK\n" + g.Id;
			foreach (Game g in games)
				if (g.Quick && g.State == "waiting")
				{
					Seat(g, a, a.Deck);
					return "OK\n" + g.Id;
				}
			return "OK\n" + New(a, "", true).Id;
		}

		// "joined" takes the second seat of a waiting game (or goes back to one's own waiting game);
		// anything else on the second line makes the caller a watcher of the game.
		static string Join(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g == null)
				return "Unknown game id " + r["game_id"] + ".";
			if (g.State == "waiting" && g.Player1 == r.Account)
				return "OK\njoined";
			if (g.State == "waiting")
			{
				if (g.Password != "" && r["p"] != g.Password)
					return "Wrong password.";
				if (r.Account.Deck.Count == 0)
					return "You have no deck to play with.";
				Seat(g, r.Account, r.Account.Deck);
				return "OK\njoined";
			}
			return "OK\nwatching";
		}

		static string Ping(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g == null)
				return "Unknown game id " + r["game_id"] + ".";
			if (r.Account == g.Player1)
				g.Seen = DateTime.Now;
			int from = Math.Max(0, Math.Min(r.Int("chatlines"), g.Chat.Count));
			// A meltdown game's second player is told only once the drafted deck has come: the
			// creator's game begins as soon as it sees a second name.
			bool drafting = g.State == "drafting";
			StringBuilder b = new StringBuilder("OK\n");
			b.Append(drafting ? "waiting" : g.State).Append("\n").Append(g.Player1.Name).Append("\n").Append(g.Deck1).Append("\n");
			b.Append(g.Player2 != null && !drafting ? g.Player2.Name : "").Append("\n").Append(g.Deck2).Append("\n");
			b.Append(drafting ? "" : Turn(g)).Append("\n").Append(g.History).Append("\n").Append(g.Victor).Append("\n");
			b.Append(g.Chat.Count - from);
			for (int i = from; i < g.Chat.Count; i++)
				b.Append("\n").Append(g.Chat[i]);
			return b.ToString();
		}

		// Whose turn it is: the first player (player 1 when the id is even, as the game decides)
		// and then one more for each end of turn in the history.
		static string Turn(Game g)
		{
			if (g.Player2 == null)
				return "";
			int ends = 0;
			for (int i = 0; i + 1 < g.History.Length; i += 2)
				if (g.History.Substring(i, 2) == "ET")
					ends++;
			return (g.Id + ends) % 2 == 0 ? g.Player1.Name : g.Player2.Name;
		}

		// The game sends its whole history after each move; the stored one is kept unless the new
		// one extends it. The answer is always OK, as the game retries anything else forever.
		static string Cmd(Request r)
		{
			Game g = Find(r.Int("game_id"));
			string cmd = r["cmd"];
			if (g != null && g.State == "playing" && (r.Account == g.Player1 || r.Account == g.Player2) &&
				cmd.Length > g.History.Length && cmd.StartsWith(g.History))
				g.History = cmd;
			return "OK";
		}

		static string ChatLine(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g == null)
				return "Unknown game id " + r["game_id"] + ".";
			string line = r["chattext"].Trim();
			if (line != "")
				g.Chat.Add(line);
			return "OK";
		}

		// The creator of a waiting game takes it off the list; a player drafting for a meltdown
		// game gives the seat back. A tournament is left with leave_tour.
		static string Leave(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g != null && g.State == "waiting" && g.Player1 == r.Account && !g.Type.StartsWith("tournament"))
			{
				games.Remove(g);
				if (g.Type == "meltdown")
					r.Account.Money += MeltdownFee;
				return "OK";
			}
			if (g != null && g.State == "drafting" && g.Player2 == r.Account)
			{
				g.Player2 = null;
				g.State = "waiting";
				return "OK";
			}
			return "The game has already started.";
		}

		// The type of a game, raw; a meltdown drafted before its game exists asks with id 0.
		static string Mode(Request r)
		{
			Game g = Find(r.Int("game_id"));
			return g != null ? g.Type : "none";
		}

		/// <summary>A meltdown game costs each player this much gold, as the Create Game page says.</summary>
		const int MeltdownFee = 200;

		// A meltdown deck: a hero first and at least 30 cards, each one dealt to the player in the
		// last four packs (sleeves come from the player's own library).
		static string CheckDeck(Account a, List<int> deck)
		{
			if (deck.Count < 30 || deck[0] > 20)
				return "Your deck needs a hero and at least 30 cards.";
			List<int> dealt = Shop.Dealt(a);
			foreach (int card in deck)
				if (card < 510000 && !dealt.Remove(card))
					return "Card " + card + " was not in your packs.";
			if (a.Money < MeltdownFee)
				return "A meltdown game costs " + MeltdownFee + " gold.";
			return null;
		}

		// d= the creator's drafted deck; the game waits for a second player.
		static string Meltdown(Request r)
		{
			List<int> deck = Store.ParseCsv(r["d"]);
			string refused = CheckDeck(r.Account, deck);
			if (refused != null)
				return refused;
			r.Account.Money -= MeltdownFee;
			return "OK\n" + Open(r.Account, "meltdown", r["p"], deck).Id;
		}

		// "joined" holds the second seat while the player drafts (the creator is not told yet);
		// a game already begun is watched.
		static string JoinMeltdown(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g == null)
				return "Unknown game id " + r["game_id"] + ".";
			if (g.State == "waiting" && g.Player1 == r.Account)
				return "This is your own game; it waits for a second player.";
			if (g.State == "drafting" && g.Player2 != r.Account)
				return "A player is drafting a deck for this game.";
			if (g.State == "waiting" || g.State == "drafting")
			{
				if (g.Password != "" && r["p"] != g.Password)
					return "Wrong password.";
				g.Player2 = r.Account;
				g.State = "drafting";
				return "OK\njoined";
			}
			return "OK\nwatching";
		}

		// Whether the seat held while drafting is still there.
		static string Exists(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g == null || g.State != "drafting" || g.Player2 != r.Account)
				return "The game is no longer there.";
			return "OK";
		}

		// d= the second player's drafted deck: now the game begins.
		static string MeltdownDeck(Request r)
		{
			Game g = Find(r.Int("game_id"));
			if (g == null || g.State != "drafting" || g.Player2 != r.Account)
				return "The game is no longer there.";
			List<int> deck = Store.ParseCsv(r["d"]);
			string refused = CheckDeck(r.Account, deck);
			if (refused != null)
				return refused;
			r.Account.Money -= MeltdownFee;
			Seat(g, r.Account, deck);
			return "OK\nseated";
		}

		/// <summary>Records the result of a match between players; the rating moves for a win or a loss.</summary>
		public static void Finish(Account a, int mid, int res, ref int gold, ref int exp)
		{
			Game g = Find(mid);
			if (g == null || g.Type.StartsWith("tournament") || (a != g.Player1 && a != g.Player2))
				return;
			Account other = a == g.Player1 ? g.Player2 : g.Player1;
			if (other == null)
			{
				games.Remove(g);
				return;
			}
			if (g.State != "finished")
			{
				g.State = "finished";
				g.Victor = res == 2 ? "DRAW" : res == 1 ? a.Name : other.Name;
				if (g.Quick)
					Rate(a, other, res == 2 ? 0.5 : res == 1 ? 1 : 0);
			}
			gold = res == 1 ? 60 : res == 2 ? 30 : 10;
			exp = res == 1 ? 50 : res == 2 ? 30 : 20;
		}

		// Quick games are ranked; custom games are not (as the Create Game page says). Elo, K = 32.
		static void Rate(Account a, Account b, double scoreA)
		{
			double expectA = 1 / (1 + Math.Pow(10, (b.Rating - a.Rating) / 400.0));
			int change = (int)Math.Round(32 * (scoreA - expectA));
			a.Rating += change;
			b.Rating -= change;
		}
	}
}
