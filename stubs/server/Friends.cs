// Friends and friend requests between accounts, by account.
using System.Collections.Generic;

namespace Server
{
	public static class Friends
	{
		/// <summary>Pairs (from, to) of requests not yet answered.</summary>
		public static readonly List<KeyValuePair<Account, Account>> Requests = new List<KeyValuePair<Account, Account>>();

		public static int RequestCount(Account a)
		{
			int n = 0;
			foreach (KeyValuePair<Account, Account> p in Requests)
				if (p.Value == a)
					n++;
			return n;
		}
	}
}
