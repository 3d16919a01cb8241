// friend.php: friends and friend requests between accounts, by account.
using System.Collections.Generic;

namespace Server
{
	public static class Friends
	{
		/// <summary>Pairs (from, to) of requests not yet answered.</summary>
		public static readonly List<KeyValuePair<Account, Account>> Requests = new List<KeyValuePair<Account, Account>>();
		/// <summary>Pairs of friends, each pair once.</summary>
		static readonly List<KeyValuePair<Account, Account>> pairs = new List<KeyValuePair<Account, Account>>();

		public static int RequestCount(Account a)
		{
			int n = 0;
			foreach (KeyValuePair<Account, Account> p in Requests)
				if (p.Value == a)
					n++;
			return n;
		}

		// The list is three sections after OK, each a comma list of names: friends, requests the
		// player sent (waiting) and requests sent to the player (confirm). The others answer OK or a
		// message to show.
		public static string Call(Request r)
		{
			Account a = r.Account;
			if (r["a"] == "list")
			{
				List<string> friends = new List<string>(), waiting = new List<string>(), confirm = new List<string>();
				foreach (KeyValuePair<Account, Account> p in pairs)
					if (p.Key == a || p.Value == a)
						friends.Add((p.Key == a ? p.Value : p.Key).Name);
				foreach (KeyValuePair<Account, Account> p in Requests)
				{
					if (p.Key == a)
						waiting.Add(p.Value.Name);
					if (p.Value == a)
						confirm.Add(p.Key.Name);
				}
				return "OK###" + string.Join(",", friends) + "###" + string.Join(",", waiting) + "###" + string.Join(",", confirm);
			}
			string name = r["friend_name"].Trim();
			Account f = Store.ByName(name);
			if (f == null)
				return "There is no player named " + name + ".";
			switch (r["a"])
			{
				case "add":
					if (f == a)
						return "You can't add yourself as a friend.";
					if (Index(pairs, a, f) >= 0 || Index(pairs, f, a) >= 0)
						return f.Name + " is already your friend.";
					if (Index(Requests, a, f) >= 0)
						return "You have already asked " + f.Name + ".";
					if (Index(Requests, f, a) >= 0)
						return Accept(a, f);
					Requests.Add(new KeyValuePair<Account, Account>(a, f));
					return "OK";
				case "accept":
					return Accept(a, f);
				case "deny":
					return Drop(Requests, f, a) ? "OK" : "There is no request from " + f.Name + ".";
				case "cancel":
					return Drop(Requests, a, f) ? "OK" : "There is no request to " + f.Name + ".";
				case "remove":
					return Drop(pairs, a, f) || Drop(pairs, f, a) ? "OK" : f.Name + " is not your friend.";
			}
			return "Error: friend.php a=" + r["a"] + " is not served";
		}

		static string Accept(Account a, Account from)
		{
			if (!Drop(Requests, from, a))
				return "There is no request from " + from.Name + ".";
			pairs.Add(new KeyValuePair<Account, Account>(from, a));
			return "OK";
		}

		static int Index(List<KeyValuePair<Account, Account>> list, Account from, Account to)
		{
			return list.FindIndex(p => p.Key == from && p.Value == to);
		}

		static bool Drop(List<KeyValuePair<Account, Account>> list, Account from, Account to)
		{
			int i = Index(list, from, to);
			if (i >= 0)
				list.RemoveAt(i);
			return i >= 0;
		}
	}
}
