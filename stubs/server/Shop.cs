// iap.php, buycard.php and sellcard.php: the packs bought with the account's crystals, made from
// the game's card data, the free random packs of a meltdown or tournament draft, and the cards
// bought from and sold to the merchant for gold. No real-money purchase is ever paid here: nothing
// grants crystals.
using System;
using System.Collections.Generic;

namespace Server
{
	public static class Shop
	{
		/// <summary>The crystal price of each fixed pack (items 500 to 510), as the game shows it.</summary>
		public const int PackPrice = 100;
		// Seeded: a server run deals the same packs in the same order, so play scripts can count on them.
		static readonly Random random = new Random(1);

		// packs=db lists no packs besides the fixed ones; product= is the store product id of a
		// fixed pack, which ends in ".booster" (item 500) or ".deck01" to ".deck10" (501 to 510).
		public static string Iap(Request r)
		{
			if (r["packs"] != "")
				return "none";
			if (r["random4packs"] != "")
				return RandomPacks(r.Account, 4);
			if (r["randompacks"] != "")
				return RandomPacks(null, Math.Max(1, Math.Min(r.Int("size"), 10)));
			string product = r["product"];
			string item = product.Substring(product.LastIndexOf('.') + 1);
			int deck;
			List<int> cards;
			if (item == "booster")
				cards = Booster();
			else if (item.StartsWith("deck") && int.TryParse(item.Substring(4), out deck) && deck >= 1 && deck <= 10)
				cards = Deck(deck);
			else
				return "There is no such pack.";
			Account a = r.Account;
			if (a.Crystals < PackPrice)
				return "You need " + PackPrice + " Shadow Crystals for this pack.";
			a.Crystals -= PackPrice;
			a.Library.AddRange(cards);
			return "OK\n" + Store.Csv(cards);
		}

		/// <summary>The cards of the last four packs dealt to each account for a meltdown deck.</summary>
		static readonly Dictionary<Account, List<int>> dealt = new Dictionary<Account, List<int>>();

		public static List<int> Dealt(Account a)
		{
			List<int> cards;
			return dealt.TryGetValue(a, out cards) ? new List<int>(cards) : new List<int>();
		}

		// count boosters, raw: packs split by '#', cards by ',', each pack's hero last (the draft of
		// a tournament drops it). The packs of a meltdown are kept as the account's.
		static string RandomPacks(Account a, int count)
		{
			List<string> packs = new List<string>();
			List<int> all = new List<int>();
			for (int i = 0; i < count; i++)
			{
				List<int> pack = Booster();
				all.AddRange(pack);
				packs.Add(Store.Csv(pack));
			}
			if (a != null)
				dealt[a] = all;
			return string.Join("#", packs.ToArray());
		}

		// 10 common cards, 3 uncommon, 1 rare or better and 1 hero; one pack in five has one card
		// as a foil (card number + 1000). A rarity that no card has gives a common card.
		static List<int> Booster()
		{
			List<int> cards = new List<int>();
			for (int i = 0; i < 10; i++)
				cards.Add(Draw(RarityEnum.Common));
			for (int i = 0; i < 3; i++)
				cards.Add(Draw(RarityEnum.Uncommon));
			cards.Add(Draw(RarityEnum.Rare, RarityEnum.Epic, RarityEnum.Legendary));
			cards.Add(Draw(RarityEnum.Hero));
			if (random.Next(5) == 0)
				cards[random.Next(cards.Count)] += 1000;
			return cards;
		}

		static int Draw(params RarityEnum[] rarities)
		{
			List<int> pool = new List<int>();
			foreach (int card in CardData.Enabled())
				if (Array.IndexOf(rarities, CardData.Rarity(card)) >= 0)
					pool.Add(card);
			if (pool.Count == 0)
				return Draw(RarityEnum.Common);
			return pool[random.Next(pool.Count)];
		}

		// Deck n is the heroes 2n-1 and 2n with 30 common cards they can use: 10 allies, 10 cards
		// of their class, 5 of their faction (usable by every class of it) and 5 neutral ones
		// (usable by every hero).
		static List<int> Deck(int n)
		{
			int hero = 2 * n - 1;
			List<int> allies = new List<int>(), own = new List<int>(), faction = new List<int>(), neutral = new List<int>();
			foreach (int card in CardData.Enabled())
			{
				if (card <= 20 || CardData.Rarity(card) != RarityEnum.Common || !ShadowEraCard.CheckCard(hero, card))
					continue;
				int classes = 0;
				for (int h = 1; h < 20; h += 2)
					if (ShadowEraCard.CheckCard(h, card))
						classes++;
				if (new ShadowEraCard(card, 0).cardType == CardTypeEnum.Ally)
					allies.Add(card);
				else if (classes == 10)
					neutral.Add(card);
				else if (classes >= 5)
					faction.Add(card);
				else
					own.Add(card);
			}
			List<int> deck = new List<int>();
			deck.Add(hero);
			deck.Add(hero + 1);
			deck.AddRange(Pick(allies, 10));
			deck.AddRange(Pick(own, 10));
			deck.AddRange(Pick(faction, 5));
			deck.AddRange(Pick(neutral, 5));
			return deck;
		}

		// count cards of the pool in random order; a pool smaller than count is gone through again.
		static List<int> Pick(List<int> pool, int count)
		{
			List<int> picked = new List<int>();
			List<int> left = new List<int>();
			while (pool.Count > 0 && picked.Count < count)
			{
				if (left.Count == 0)
					left.AddRange(pool);
				int i = random.Next(left.Count);
				picked.Add(left[i]);
				left.RemoveAt(i);
			}
			return picked;
		}

		/// <summary>card=, qty=: the merchant sells qty copies at his price, from his stock.</summary>
		public static string BuyCard(Request r)
		{
			Account a = r.Account;
			int card = r.Int("card");
			int qty = r.Int("qty");
			int stock;
			if (qty < 1 || !Merchant.Stock.TryGetValue(card, out stock))
				return "The merchant doesn't sell that card.";
			if (stock < qty)
				return "The merchant has run out of that card.";
			if (a.Money < qty * CardData.Price(card))
				return "You don't have enough gold for that.";
			a.Money -= qty * CardData.Price(card);
			Merchant.Stock[card] = stock - qty;
			for (int i = 0; i < qty; i++)
				a.Library.Add(card);
			return "OK";
		}

		/// <summary>card=, qty=: the merchant buys qty copies of a card he deals in, at half his price.</summary>
		public static string SellCard(Request r)
		{
			Account a = r.Account;
			int card = r.Int("card");
			int qty = r.Int("qty");
			if (qty < 1 || !Merchant.Stock.ContainsKey(card))
				return "The merchant doesn't buy that card.";
			if (a.Library.FindAll(c => c == card).Count < qty)
				return "You don't have that card.";
			for (int i = 0; i < qty; i++)
				a.Library.Remove(card);
			a.Money += qty * CardData.Price(card) / 2;
			Merchant.Stock[card] += qty;
			return "OK";
		}
	}
}
