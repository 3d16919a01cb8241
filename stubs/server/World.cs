// news.php, world.php and endgame.php: the news, the quests of the world map (fixed data) and the
// result of a match (one in a tournament goes through Tournaments).
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public static class World
	{
		class Quest
		{
			public int Id;
			public string Title;
			public string Text;
			public int Hero;
			public int Gold;
			public int Exp;

			public Quest(int id, string title, string text, int hero, int gold, int exp)
			{
				Id = id;
				Title = title;
				Text = text;
				Hero = hero;
				Gold = gold;
				Exp = exp;
			}
		}

		// At most seven: the map has eight places and takes one more than the quests.
		static readonly Quest[] quests = {
			new Quest(1, "The Road North", "A lone raider blocks the road north.", 11, 50, 40),
			new Quest(2, "Ashes of the Mill", "Someone burnt the old mill. Find out who.", 13, 60, 50),
			new Quest(3, "The Drowned Shrine", "The shrine by the lake has woken.", 15, 75, 60),
			new Quest(4, "Night Watch", "The watch did not come back from the hills.", 17, 90, 70),
			new Quest(5, "The Broken Bridge", "Hold the bridge until dawn.", 19, 100, 80),
			new Quest(6, "Grey Pass", "A mercenary offers passage, for a price.", 2, 120, 90),
			new Quest(7, "The Last Lantern", "The lantern keeper asks for help.", 6, 150, 100),
		};

		public static string News()
		{
			return "Welcome#The server stand-in is running on this machine.#0#2026-12-01\n" +
				"Quests#Seven quests wait on the world map.#0#2026-12-01";
		}

		public static string Quests(Request r)
		{
			StringBuilder b = new StringBuilder();
			b.Append("OK\n").Append(quests.Length).Append("\n");
			foreach (Quest q in quests)
			{
				b.Append(q.Id).Append("\n").Append(q.Title).Append("\n").Append(q.Text).Append("\n").Append(q.Hero).Append("\n");
				b.Append(Store.Csv(CardData.StarterDeck(q.Hero))).Append("\n").Append(q.Gold).Append("\n").Append(q.Exp).Append("\n");
			}
			return b.ToString();
		}

		// res is 1 for a win, 0 for a loss, 2 for a draw. A quest pays its gold and experience on a
		// win and part of its experience otherwise; the Custom AI (qid 999) pays a little.
		public static string EndGame(Request r)
		{
			Account a = r.Account;
			int res = r.Int("res");
			int qid = r.Int("qid");
			int mid = r.Int("mid");
			int oldRating = a.Rating;
			int gold = 0, exp = 0;
			string champion = "";
			if (r.Int("tid") != 0)
			{
				champion = Tournaments.EndGame(a, r.Int("tid"), mid, res, ref gold, ref exp);
			}
			else if (mid != 0)
			{
				Lobby.Finish(a, mid, res, ref gold, ref exp);
			}
			else
			{
				Quest quest = null;
				foreach (Quest q in quests)
					if (q.Id == qid)
						quest = q;
				int questGold = quest != null ? quest.Gold : 25;
				int questExp = quest != null ? quest.Exp : 25;
				if (res == 1)
				{
					gold = questGold;
					exp = questExp;
				}
				else
					exp = res == 2 ? questExp / 2 : questExp / 4;
			}
			if (res == 1)
				a.Wins++;
			else if (res == 2)
				a.Draws++;
			else
				a.Losses++;
			a.Money += gold;
			Accounts.AddExp(a, exp);
			string text = (res == 1 ? "Victory! " : res == 2 ? "A draw. " : "Defeat. ") + "You gain " + gold + " gold and " + exp + " experience.";
			if (a.Rating != oldRating)
				text += " Rating " + a.Rating + ".";
			text += champion;
			return "OK\n" + text + "\n" + a.Money + "\n" + a.Exp + "\n" + a.Level + "\n" + a.Rating + "\n" + a.Crystals;
		}
	}
}
