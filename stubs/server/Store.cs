// The stand-in's memory: the accounts, kept while the server runs.
using System;
using System.Collections.Generic;

namespace Server
{
	public class Account
	{
		public string Email;
		public string Md;
		public string Name = "";
		public string Id;
		public List<int> Library = new List<int>();
		public List<int> Deck = new List<int>();
		/// <summary>The decks saved with update_deck.php, one a hero, each with its hero card first.</summary>
		public List<List<int>> SavedDecks = new List<List<int>>();
		public List<int> AIDeck = new List<int>();
		public int Money = 1000;
		public int Crystals = 100;
		public int Exp;
		public int Level = 1;
		public int Rating = 1000;
		public int Wins;
		public int Losses;
		public int Draws;
	}

	public static class Store
	{
		public static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		static int nextId = 1;

		public static Account Add(string email, string md)
		{
			Account a = new Account();
			a.Email = email;
			a.Md = md;
			a.Id = (nextId++).ToString();
			Accounts[email] = a;
			return a;
		}

		public static Account ByName(string name)
		{
			foreach (Account a in Accounts.Values)
				if (a.Name != "" && string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase))
					return a;
			return null;
		}

		public static Account ById(string id)
		{
			foreach (Account a in Accounts.Values)
				if (a.Id == id)
					return a;
			return null;
		}

		public static string Csv(IEnumerable<int> cards)
		{
			return string.Join(",", cards);
		}

		public static List<int> ParseCsv(string csv)
		{
			List<int> list = new List<int>();
			foreach (string s in csv.Split(','))
			{
				int v;
				if (int.TryParse(s.Trim(), out v))
					list.Add(v);
			}
			return list;
		}
	}
}
