// update_deck.php, load.php and update_ai_deck.php: the account's deck, the decks it saved (one a
// hero, each with its hero card first, as load.php's reply needs) and the deck the Custom AI plays.
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public static class Decks
	{
		/// <summary>
		/// A save (deck=CSV): the deck becomes the account's deck, which login and refresh return,
		/// and its hero's saved deck. It must hold a hero and only cards of the library.
		/// </summary>
		public static string Update(Request r)
		{
			Account a = r.Account;
			List<int> deck = Store.ParseCsv(r["deck"]);
			int at = deck.FindIndex(IsHero);
			if (at < 0)
				return "Your deck needs a hero.";
			if (!InLibrary(deck, a.Library))
				return "Your deck holds cards that are not in your library.";
			int hero = deck[at];
			deck.RemoveAt(at);
			deck.Insert(0, hero);
			a.Deck = deck;
			int saved = a.SavedDecks.FindIndex(d => d[0] % 1000 == hero % 1000);
			if (saved < 0)
				a.SavedDecks.Add(new List<int>(deck));
			else
				a.SavedDecks[saved] = new List<int>(deck);
			return "OK";
		}

		/// <summary>
		/// The saved decks: OK, their number, then one CSV a line. The account's deck counts as saved
		/// for its hero until a deck of that hero is saved (a new account's starter deck).
		/// </summary>
		public static string Load(Request r)
		{
			Account a = r.Account;
			List<List<int>> decks = new List<List<int>>(a.SavedDecks);
			if (a.Deck.Count > 0 && a.SavedDecks.FindIndex(d => d[0] % 1000 == a.Deck[0] % 1000) < 0)
				decks.Insert(0, a.Deck);
			StringBuilder b = new StringBuilder();
			b.Append("OK\n").Append(decks.Count);
			foreach (List<int> deck in decks)
				b.Append("\n").Append(Store.Csv(deck));
			return b.ToString();
		}

		/// <summary>action=Get_AI_Deck returns the stored AI deck (empty at first); Insert_AI_Deck stores deck=CSV.</summary>
		public static string AIDeck(Request r)
		{
			Account a = r.Account;
			switch (r["action"])
			{
				case "Get_AI_Deck":
					return "OK\n" + Store.Csv(a.AIDeck);
				case "Insert_AI_Deck":
					a.AIDeck = Store.ParseCsv(r["deck"]);
					return "OK";
			}
			return "Error: unknown action " + r["action"];
		}

		/// <summary>A hero card: 1 to 20, or its foil 1001 to 1020.</summary>
		static bool IsHero(int card)
		{
			return (card >= 1 && card <= 20) || (card >= 1001 && card <= 1020);
		}

		// Every card of the deck, with its copies, is in the library; a sleeve needs only one.
		static bool InLibrary(List<int> deck, List<int> library)
		{
			foreach (int card in deck)
			{
				int inDeck = card >= 510000 ? 1 : deck.FindAll(c => c == card).Count;
				if (library.FindAll(c => c == card).Count < inDeck)
					return false;
			}
			return true;
		}
	}
}
