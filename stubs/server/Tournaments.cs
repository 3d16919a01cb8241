// lobby.php's tournament calls: a tournament is a row in the lobby's list (its id and type: normal,
// meltdown or draft) with a size, the players in its wait list, its chat and a bracket. A meltdown
// or draft tournament first has each player build a deck: from four random packs (meltdown), or
// from cards picked one at a time out of six packs a seat, passed around the table after each
// pick (draft). Its matches are lobby games between the two players of a pair; the result that
// endgame.php reports moves the winner on, a draw is played again, and the last winner is the
// champion.
using System;
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public class Tour
	{
		/// <summary>The tournament's row in the lobby's list: its id, type, state, its first player and the last to join.</summary>
		public Game Row;
		public int Size;
		/// <summary>The wait list, in the order players came; the first one may start.</summary>
		public List<Account> Players = new List<Account>();
		/// <summary>The players when it started: the seats of the draft, in order.</summary>
		public List<Account> Entrants = new List<Account>();
		public List<Account> Left = new List<Account>();
		public List<string> Chat = new List<string>();
		public string Pass;
		/// <summary>waiting, drafting (picks and decks), playing, finished.</summary>
		public string State = "waiting";
		/// <summary>The first round of the bracket: 1 has 16 places, 2 has 8, 3 has 4, 4 has 2; 5 is the champion.</summary>
		public int First;
		public Account[][] Slots = new Account[6][];
		/// <summary>The match id of each pair of rounds 1 to 4 (0 when none was started).</summary>
		public int[][] Matches = new int[5][];
		/// <summary>"mid:account id" of each result already reported.</summary>
		public List<string> Reported = new List<string>();
		/// <summary>Players sent to the deck screen, who are not sent again.</summary>
		public List<Account> Sent = new List<Account>();
		public Dictionary<Account, List<int>> Decks = new Dictionary<Account, List<int>>();
		/// <summary>Players who came to the match of their pair that waits for the other one.</summary>
		public List<Account> Arrived = new List<Account>();

		// The draft: each seat's packs as dealt (the start_tour text too), the pack each seat
		// holds now, the turn (pack round and pick within it), this turn's picks (-1 not yet), the
		// picks of the last turn done, and each seat's picked cards.
		public string PacksText = "";
		public List<List<List<int>>> Packs = new List<List<List<int>>>();
		public List<List<int>> Held = new List<List<int>>();
		public int Pack;
		public int Card;
		public int[] Picks;
		public string Last = "";
		public List<List<int>> Library = new List<List<int>>();
	}

	public static class Tournaments
	{
		static readonly List<Tour> tours = new List<Tour>();

		static Tour Find(int id)
		{
			foreach (Tour t in tours)
				if (t.Row.Id == id)
					return t;
			return null;
		}

		static void Say(Tour t, string text)
		{
			t.Chat.Add(text.Replace("#", " ").Replace("\n", " "));
		}

		static bool In(Tour t, Account a)
		{
			return t.Players.Contains(a) && !t.Left.Contains(a);
		}

		// size= 4 to 16, type= tournament/normal, tournament/meltdown or tournament/draft.
		public static string Create(Request r)
		{
			Account a = r.Account;
			int size = r.Int("size");
			string type = r["type"];
			if (size < 4 || size > 16)
				return "A tournament has 4 to 16 players.";
			if (type != "tournament/normal" && type != "tournament/meltdown" && type != "tournament/draft")
				return "There is no such tournament.";
			if (type == "tournament/normal" && a.Deck.Count == 0)
				return "You have no deck to play with.";
			Tour t = new Tour();
			t.Row = Lobby.Open(a, type, "", a.Deck);
			t.Size = size;
			t.Pass = "tour" + t.Row.Id;
			t.First = size > 8 ? 1 : size > 4 ? 2 : size > 2 ? 3 : 4;
			t.Players.Add(a);
			Say(t, "(System) " + a.Name + " opened the tournament.");
			tours.Add(t);
			return "OK\n" + t.Row.Id;
		}

		// "joined" puts the player on the wait list (or back to it); a tournament begun or full is
		// watched.
		public static string Join(Request r)
		{
			Account a = r.Account;
			Tour t = Find(r.Int("game_id"));
			if (t == null)
				return "Unknown game id " + r["game_id"] + ".";
			if (In(t, a))
				return "OK\njoined";
			if (t.State != "waiting" || t.Players.Count >= t.Size)
				return "OK\nwatching";
			if (t.Row.Type == "tournament/normal" && a.Deck.Count == 0)
				return "You have no deck to play with.";
			t.Players.Add(a);
			t.Row.Player2 = a;
			Say(t, "(System) " + a.Name + " joined the tournament.");
			return "OK\njoined";
		}

		static string Entry(Account a)
		{
			return a != null ? a.Id + ":" + a.Name : ":";
		}

		// OK and 15 lines: id, lobby id, wait list, state, round, the four rounds' places (an empty
		// place is ":", so each keeps its position), champion, match password, size, players,
		// chat, and the match ids of each round's pairs.
		public static string Update(Request r)
		{
			Tour t = Find(r.Int("game_id"));
			if (t == null)
				return "ERROR: the tournament is over.";
			t.Row.Seen = DateTime.Now;
			List<string> wait = new List<string>();
			foreach (Account a in t.Players)
				if (!t.Left.Contains(a))
					wait.Add(Entry(a));
			StringBuilder b = new StringBuilder("OK\n");
			b.Append(t.Row.Id).Append("\n").Append(t.Row.Id).Append("\n");
			b.Append(string.Join("#", wait.ToArray())).Append("\n");
			b.Append(t.State).Append("\n").Append(Round(t)).Append("\n");
			List<string> matches = new List<string>();
			for (int round = 1; round <= 4; round++)
			{
				List<string> places = new List<string>(), ids = new List<string>();
				if (t.Slots[round] != null)
					for (int i = 0; i < t.Slots[round].Length; i++)
					{
						places.Add(Entry(t.Slots[round][i]));
						if (i % 2 == 0)
							ids.Add(t.Matches[round][i / 2] != 0 ? t.Matches[round][i / 2].ToString() : "");
					}
				b.Append(string.Join("#", places.ToArray())).Append("\n");
				matches.Add(string.Join(",", ids.ToArray()));
			}
			b.Append(t.Slots[5] != null && t.Slots[5][0] != null ? Entry(t.Slots[5][0]) : "").Append("\n");
			b.Append(t.Pass).Append("\n").Append(t.Size).Append("\n");
			b.Append(Count(t)).Append("\n");
			b.Append(string.Join("#", t.Chat.ToArray())).Append("\n");
			b.Append(string.Join("#", matches.ToArray()));
			return b.ToString();
		}

		// The players: on the wait list, then those who started, then those in the bracket.
		static int Count(Tour t)
		{
			if (t.Slots[t.First] != null)
				return Array.FindAll(t.Slots[t.First], a => a != null).Length;
			return t.State == "waiting" ? t.Players.Count : t.Entrants.Count;
		}

		// 0 before the bracket; then the first round that still has a pair to play; 5 once the
		// champion is known.
		static int Round(Tour t)
		{
			if (t.Slots[t.First] == null)
				return 0;
			for (int round = t.First; round <= 4; round++)
				for (int j = 0; j < t.Slots[round + 1].Length; j++)
					if (t.Slots[round + 1][j] == null && !Dead(t, round + 1, j))
						return round;
			return 5;
		}

		public static string Chat(Request r)
		{
			Tour t = Find(r.Int("tour_id"));
			string text = r["chattext"].Trim();
			if (t != null && text != "")
				Say(t, r.Account.Name + ": " + text);
			return "OK";
		}

		// Before the start the player leaves the wait list (the last one out closes the
		// tournament); later the player is out: a draft picks for the seat, a pair plays on
		// without the player.
		public static string Leave(Request r)
		{
			Account a = r.Account;
			Tour t = Find(r.Int("game_id"));
			if (t == null || !In(t, a))
				return "OK";
			Say(t, "(System) " + a.Name + " left the tournament.");
			if (t.State == "waiting")
			{
				t.Players.Remove(a);
				if (t.Players.Count == 0)
				{
					tours.Remove(t);
					Lobby.Remove(t.Row);
				}
				else
				{
					t.Row.Player1 = t.Players[0];
					t.Row.Player2 = t.Players.Count > 1 ? t.Players[t.Players.Count - 1] : null;
				}
				return "OK";
			}
			t.Left.Add(a);
			if (t.State == "drafting")
			{
				if (t.Picks != null)
					Complete(t);
				StartWhenReady(t);
			}
			return "OK";
		}

		// The first player starts it with at least two players: a normal tournament at once, a
		// meltdown or draft one with the deck screen (random_packs: the draft's packs, seats
		// split by '#', each seat's packs by ':', cards by ',').
		public static string Start(Request r)
		{
			Account a = r.Account;
			Tour t = Find(r.Int("game_id"));
			if (t == null || t.State != "waiting" || t.Players.Count < 2 || t.Players[0] != a)
				return "The tournament cannot start now.";
			if (t.Row.Type == "tournament/draft")
			{
				string[] seats = r["random_packs"].Split('#');
				if (seats.Length < t.Players.Count)
					return "There are not enough packs for the players.";
				for (int s = 0; s < t.Players.Count; s++)
				{
					List<List<int>> packs = new List<List<int>>();
					foreach (string pack in seats[s].Split(':'))
						packs.Add(Store.ParseCsv(pack));
					t.Packs.Add(packs);
					t.Held.Add(new List<int>(packs[0]));
					t.Library.Add(new List<int>());
				}
				List<string> dealt = new List<string>(seats);
				t.PacksText = string.Join("#", dealt.GetRange(0, t.Players.Count).ToArray());
				t.Picks = new int[t.Players.Count];
				string[] none = new string[t.Picks.Length];
				for (int s = 0; s < t.Picks.Length; s++)
				{
					t.Picks[s] = -1;
					none[s] = "0";
				}
				t.Last = string.Join("#", none);
			}
			t.Entrants.AddRange(t.Players);
			Say(t, "(System) " + a.Name + " started the tournament.");
			if (t.Row.Type == "tournament/normal")
				Bracket(t);
			else
			{
				t.State = "drafting";
				t.Row.State = "playing";
				t.Sent.Add(a);
			}
			return "OK";
		}

		// OK once for each player, when the deck screen is open to them (the first player goes there
		// with start_tour's answer).
		public static string DraftStarted(Request r)
		{
			Account a = r.Account;
			Tour t = Find(r.Int("game_id"));
			if (t == null || t.State != "drafting" || !In(t, a) || t.Sent.Contains(a) || t.Decks.ContainsKey(a))
				return "NO";
			t.Sent.Add(a);
			return "OK";
		}

		// Raw: the draft's packs as dealt, then the seats "id:name#" (with the last '#').
		public static string Info(Request r)
		{
			Tour t = Find(r.Int("game_id"));
			if (t == null)
				return "\n";
			StringBuilder b = new StringBuilder(t.PacksText).Append("\n");
			foreach (Account a in t.Entrants)
				b.Append(Entry(a)).Append("#");
			return b.ToString();
		}

		// A seat's pick for the turn (cur_pack_index, cur_card_index); when every seat has picked,
		// the picks leave the packs and the packs pass on (left at even pack rounds, right at odd
		// ones, as the game passes them), or the next round's packs open.
		public static string Pick(Request r)
		{
			Tour t = Find(r.Int("game_id"));
			int seat = r.Int("own_index");
			if (t == null || t.Picks == null || seat < 0 || seat >= t.Entrants.Count || t.Entrants[seat] != r.Account)
				return "OK";
			if (r.Int("cur_pack_index") == t.Pack && r.Int("cur_card_index") == t.Card && t.Picks[seat] < 0)
			{
				t.Picks[seat] = r.Int("card_number");
				Complete(t);
			}
			return "OK";
		}

		static void Complete(Tour t)
		{
			int n = t.Picks.Length;
			if (t.Pack >= t.Packs[0].Count)
				return;
			for (int s = 0; s < n; s++)
				if (t.Picks[s] < 0 && t.Left.Contains(t.Entrants[s]))
					t.Picks[s] = t.Held[s].Count > 0 ? t.Held[s][0] : 0;
			foreach (int pick in t.Picks)
				if (pick < 0)
					return;
			List<string> picks = new List<string>();
			for (int s = 0; s < n; s++)
			{
				if (t.Held[s].Remove(t.Picks[s]))
					t.Library[s].Add(t.Picks[s]);
				picks.Add(t.Picks[s].ToString());
				t.Picks[s] = -1;
			}
			t.Last = string.Join("#", picks.ToArray());
			if (!t.Held.Exists(h => h.Count == 0))
			{
				List<List<int>> passed = new List<List<int>>();
				for (int s = 0; s < n; s++)
					passed.Add(t.Held[t.Pack % 2 == 0 ? (s + n - 1) % n : (s + 1) % n]);
				t.Held = passed;
				t.Card++;
				return;
			}
			t.Pack++;
			t.Card = 0;
			if (t.Pack < t.Packs[0].Count)
				for (int s = 0; s < n; s++)
					t.Held[s] = new List<int>(t.Packs[s][t.Pack]);
		}

		// Raw, 3 lines: the picks of the last turn done by seat, then the turn now (pack round,
		// pick); a pack round past the last one ends the picks.
		public static string Picks(Request r)
		{
			Tour t = Find(r.Int("game_id"));
			if (t == null || t.Picks == null)
				return "0\n0\n0";
			return t.Last + "\n" + t.Pack + "\n" + t.Card;
		}

		// The cards a seat of the draft may build its deck from: its picks and every hero.
		static List<int> DraftLibrary(Tour t, Account a)
		{
			List<int> cards = new List<int>(t.Library[t.Entrants.IndexOf(a)]);
			for (int hero = 1; hero <= 20; hero++)
				cards.Add(hero);
			return cards;
		}

		// d= the deck the player built; the bracket begins when every player still in has one.
		// A card the player was not dealt (or did not pick) is left out.
		public static string ChooseDeck(Request r)
		{
			Account a = r.Account;
			Tour t = Find(r.Int("game_id"));
			if (t == null || t.State != "drafting" || !In(t, a))
				return "OK";
			List<int> cards = t.Row.Type == "tournament/draft" ? DraftLibrary(t, a) : Shop.Dealt(a);
			List<int> deck = new List<int>();
			foreach (int card in Store.ParseCsv(r["d"]))
				if (card >= 510000 || cards.Remove(card))
					deck.Add(card);
			t.Decks[a] = deck;
			StartWhenReady(t);
			return "OK";
		}

		static void StartWhenReady(Tour t)
		{
			if (t.Picks != null && t.Pack < t.Packs[0].Count)
				return;
			foreach (Account a in t.Entrants)
				if (!t.Left.Contains(a) && !t.Decks.ContainsKey(a))
					return;
			Bracket(t);
		}

		// The players still in take the first round's places in wait-list order.
		static void Bracket(Tour t)
		{
			for (int round = t.First; round <= 5; round++)
			{
				t.Slots[round] = new Account[16 >> (round - 1)];
				if (round <= 4)
					t.Matches[round] = new int[t.Slots[round].Length / 2];
			}
			int i = 0;
			foreach (Account a in t.Entrants)
				if (!t.Left.Contains(a) && (t.Row.Type == "tournament/normal" || t.Decks.ContainsKey(a)))
					t.Slots[t.First][i++] = a;
			t.State = "playing";
			t.Row.State = "playing";
			Say(t, "(System) The bracket is drawn.");
		}

		// The player's place: the latest round that holds the player.
		static bool Where(Tour t, Account a, out int round, out int slot)
		{
			for (round = 5; round >= t.First; round--)
				if (t.Slots[round] != null)
					for (slot = 0; slot < t.Slots[round].Length; slot++)
						if (t.Slots[round][slot] == a)
							return true;
			round = slot = 0;
			return false;
		}

		// An empty place that nobody can reach: in the first round, or fed by two places that are
		// dead or held by players who left.
		static bool Dead(Tour t, int round, int slot)
		{
			if (t.Slots[round][slot] != null)
				return false;
			return round == t.First || (Out(t, round - 1, 2 * slot) && Out(t, round - 1, 2 * slot + 1));
		}

		static bool Out(Tour t, int round, int slot)
		{
			Account a = t.Slots[round][slot];
			return a != null ? t.Left.Contains(a) : Dead(t, round, slot);
		}

		static void Advance(Tour t, int round, int slot)
		{
			Account a = t.Slots[round][slot];
			t.Slots[round + 1][slot / 2] = a;
			if (round + 1 < 5)
				return;
			int prize = 100 * t.Entrants.Count;
			a.Money += prize;
			t.State = "finished";
			t.Row.State = "finished";
			t.Row.Victor = a.Name;
			Say(t, "(System) " + a.Name + " is the champion and wins " + prize + " gold.");
		}

		// game_id= the tournament; the player's pair plays in a lobby game (with the match
		// password) that seats the pair in bracket order, the upper place first, once both have
		// come; the first to come waits in it. A draw is followed by a new game.
		public static string Match(Request r)
		{
			Account a = r.Account;
			Tour t = Find(r.Int("game_id"));
			int round, slot;
			if (t == null || t.State != "playing" || !In(t, a) || !Where(t, a, out round, out slot) || round == 5)
				return "You have no match to play.";
			Account upper = t.Slots[round][slot & ~1], lower = t.Slots[round][slot | 1];
			if (upper == null || lower == null)
				return "Your opponent is not there yet.";
			Game g = Lobby.Find(t.Matches[round][slot / 2]);
			if (g != null && g.State == "finished" && g.Victor != "DRAW")
				return "The match is over.";
			if (g == null || g.State == "finished")
			{
				g = Lobby.Open(upper, "normal", t.Pass, Deck(t, upper));
				t.Matches[round][slot / 2] = g.Id;
				t.Arrived.Remove(upper);
				t.Arrived.Remove(lower);
			}
			if (g.State == "waiting" && !t.Arrived.Contains(a))
			{
				t.Arrived.Add(a);
				if (t.Arrived.Contains(upper) && t.Arrived.Contains(lower))
					Lobby.Seat(g, lower, Deck(t, lower));
			}
			return "OK\nmatch\n" + g.Id;
		}

		static List<int> Deck(Tour t, Account a)
		{
			List<int> deck;
			return t.Decks.TryGetValue(a, out deck) ? deck : a.Deck;
		}

		// match_list= match ids: "true" while one of them is still waiting or being played.
		public static string MatchState(Request r)
		{
			foreach (int id in Store.ParseCsv(r["match_list"]))
			{
				Game g = Lobby.Find(id);
				if (g != null && (g.State == "waiting" || g.State == "playing"))
					return "OK\ntrue";
			}
			return "OK\nfalse";
		}

		/// <summary>
		/// endgame.php with tid: the first report of each player on a match of the tournament
		/// counts as a lobby game's, and the match's result moves its winner on (a draw is played
		/// again; an opponent who never came loses it). Any other victory the player claims is a
		/// walkover, granted when the opponent left or nobody can reach the opponent's place.
		/// Returns a line for the champion.
		/// </summary>
		public static string EndGame(Account a, int tid, int mid, int res, ref int gold, ref int exp)
		{
			Tour t = Find(tid);
			bool match = mid != 0 && t != null && Array.Exists(t.Matches, m => m != null && Array.IndexOf(m, mid) >= 0);
			if (t == null && mid != 0 && mid != tid)
				Lobby.Finish(a, mid, res, ref gold, ref exp);
			int round = 0, slot = 0;
			bool placed = t != null && Where(t, a, out round, out slot) && round <= 4;
			string key = mid + ":" + a.Id;
			if (match && !t.Reported.Contains(key))
			{
				t.Reported.Add(key);
				Game g = Lobby.Find(mid);
				bool absent = g == null || g.Player2 == null;
				Lobby.Finish(a, mid, res, ref gold, ref exp);
				if (placed && t.Matches[round][slot / 2] == mid)
				{
					if (absent && res == 1)
						Advance(t, round, slot);
					else if (!absent && g.Victor != "" && g.Victor != "DRAW")
						Advance(t, round, g.Victor == a.Name ? slot : slot ^ 1);
				}
			}
			else if (placed && res == 1 && Out(t, round, slot ^ 1))
				Advance(t, round, slot);
			return t != null && t.Slots[5] != null && t.Slots[5][0] == a ? " You are the champion of the tournament!" : "";
		}
	}
}
