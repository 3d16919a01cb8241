// The merchant's stock and prices, as the login reply lists them: entry i is card i, and entries 201
// to 350 are the expansion cards 10001 to 10150, which the game's merchant also looks up.
using System.Collections.Generic;

namespace Server
{
	public static class Merchant
	{
		static Dictionary<int, int> stock;

		public static Dictionary<int, int> Stock
		{
			get
			{
				if (stock == null)
				{
					stock = new Dictionary<int, int>();
					foreach (int card in CardData.Enabled())
						stock[card] = Initial(CardData.Rarity(card));
				}
				return stock;
			}
		}

		static int Initial(RarityEnum rarity)
		{
			switch (rarity)
			{
				case RarityEnum.Common: return 20;
				case RarityEnum.Uncommon: return 10;
				case RarityEnum.Rare: return 5;
				case RarityEnum.Epic: return 3;
				case RarityEnum.Legendary: return 1;
			}
			return 2;
		}

		public static string InventoryCsv()
		{
			List<int> list = new List<int>();
			for (int i = 0; i <= 350; i++)
			{
				int n;
				list.Add(Stock.TryGetValue(Card(i), out n) ? n : 0);
			}
			return Store.Csv(list);
		}

		public static string PriceCsv()
		{
			List<int> list = new List<int>();
			for (int i = 0; i <= 350; i++)
				list.Add(Stock.ContainsKey(Card(i)) ? CardData.Price(Card(i)) : 0);
			return Store.Csv(list);
		}

		static int Card(int entry)
		{
			return entry > 200 ? entry + 9800 : entry;
		}
	}
}
