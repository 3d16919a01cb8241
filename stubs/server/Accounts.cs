// login.php, login_refresh.php, create.php and status.php: the account, its cards and its stats.
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public static class Accounts
	{
		public const string LatestVersion = "1.70";
		public const int ResourcesVersion = 1;

		// An unknown e-mail makes a new account with an empty library; a known one must match its
		// password (the md5 the game sends).
		public static string Login(Request r)
		{
			string email = r["login"].Trim().ToLowerInvariant();
			string md = r["md"];
			if (email == "" || email == "beta")
				return "Please enter your e-mail address and password.";
			Account a;
			if (!Store.Accounts.TryGetValue(email, out a))
				a = Store.Add(email, md);
			else if (a.Md != md)
				return "Wrong password for " + email + ".";
			Session s = Calls.Open(a);
			r.Account = a;
			List<string> lines = new List<string>();
			lines.Add("OK");
			lines.AddRange(Profile(a, 0, 11));
			lines.Add(LatestVersion);
			lines.Add(s.Token);
			lines.Add(s.Key);
			lines.AddRange(Profile(a, 11, 3));
			return string.Join("\n", lines);
		}

		public static string Refresh(Request r)
		{
			List<string> lines = new List<string>();
			lines.Add("OK");
			lines.AddRange(Profile(r.Account, 0, 14));
			return string.Join("\n", lines);
		}

		// The lines that login and refresh share: library, deck, merchant stock and prices, money,
		// crystals, experience, level, rating, name, id, unread messages, friend requests and the
		// resources version.
		static List<string> Profile(Account a, int from, int count)
		{
			List<string> all = new List<string>();
			all.Add(Store.Csv(a.Library));
			all.Add(Store.Csv(a.Deck));
			all.Add(Merchant.InventoryCsv());
			all.Add(Merchant.PriceCsv());
			all.Add(a.Money.ToString());
			all.Add(a.Crystals.ToString());
			all.Add(a.Exp.ToString());
			all.Add(a.Level.ToString());
			all.Add(a.Rating.ToString());
			all.Add(a.Name);
			all.Add(a.Id);
			all.Add("0");
			all.Add(Friends.RequestCount(a).ToString());
			all.Add(ResourcesVersion.ToString());
			return all.GetRange(from, count);
		}

		// The Choose screen: a name and a hero (1 to 10) give the account its starter deck, which is
		// also its library.
		public static string Create(Request r)
		{
			Account a = r.Account;
			string name = r["name"].Trim();
			int hero = r.Int("hero");
			if (name.Length == 0)
				return "Please enter a name.";
			if (name.Length > 16 || name.IndexOfAny(new char[] { ',', '#', ';', ':', '\n' }) >= 0)
				return "That name can't be used.";
			Account other = Store.ByName(name);
			if (other != null && other != a)
				return "The name " + name + " is already taken.";
			if (hero < 1 || hero > 10)
				return "Please choose a hero.";
			if (a.Library.Count > 0)
				return "This account already has its cards.";
			a.Name = name;
			a.Deck = CardData.StarterDeck(hero);
			a.Library = new List<int>(a.Deck);
			return "OK\n" + Store.Csv(a.Library);
		}

		public static string Status(Request r)
		{
			Account a = r.Account;
			StringBuilder b = new StringBuilder();
			b.Append(a.Name).Append("\n");
			b.Append("Level ").Append(a.Level).Append(", experience ").Append(a.Exp).Append(" of ").Append(GameManager.ExpForNextLevel(a.Level)).Append("\n");
			b.Append("Gold ").Append(a.Money).Append(", crystals ").Append(a.Crystals).Append("\n");
			b.Append("Rating ").Append(a.Rating).Append("\n");
			b.Append("Won ").Append(a.Wins).Append(", lost ").Append(a.Losses).Append(", drawn ").Append(a.Draws).Append("\n");
			b.Append(a.Library.Count).Append(" cards in the library, ").Append(a.Deck.Count).Append(" in the deck");
			return b.ToString();
		}

		/// <summary>Adds experience and raises the level as far as it reaches.</summary>
		public static void AddExp(Account a, int exp)
		{
			a.Exp += exp;
			while (a.Exp >= GameManager.ExpForNextLevel(a.Level))
				a.Level++;
		}
	}
}
