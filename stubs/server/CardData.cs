// What the stand-in knows of the cards, read from the game's own rules: which cards a hero may
// use, each card's rarity, and the decks and prices made from them.
using System.Collections.Generic;

namespace Server
{
	public static class CardData
	{
		static readonly Dictionary<int, RarityEnum> rarity = new Dictionary<int, RarityEnum>();

		/// <summary>The Crystals card numbers that this build plays (1 to 200).</summary>
		public static IEnumerable<int> Enabled()
		{
			for (int n = 1; n <= 200; n++)
				if (ShadowEraCard.IsCardEnabled(n))
					yield return n;
		}

		public static RarityEnum Rarity(int card)
		{
			RarityEnum r;
			if (!rarity.TryGetValue(card, out r))
			{
				r = card <= 20 ? RarityEnum.Hero : new ShadowEraCard(card, 0).rarity;
				rarity[card] = r;
			}
			return r;
		}

		/// <summary>
		/// A hero's starter deck: the hero first, then the common and uncommon cards it may use, in
		/// number order, a copy of each and then a second, up to 40 cards besides the hero.
		/// </summary>
		public static List<int> StarterDeck(int hero)
		{
			List<int> deck = new List<int>();
			deck.Add(hero);
			for (int copy = 0; copy < 2; copy++)
				foreach (int card in Enabled())
				{
					RarityEnum r = Rarity(card);
					if (card > 20 && deck.Count < 41 && (r == RarityEnum.Common || r == RarityEnum.Uncommon) && ShadowEraCard.CheckCard(hero, card))
						deck.Add(card);
				}
			deck.Sort(1, deck.Count - 1, null);
			return deck;
		}

		/// <summary>The merchant's price of a card, by rarity.</summary>
		public static int Price(int card)
		{
			switch (Rarity(card))
			{
				case RarityEnum.Common: return 10;
				case RarityEnum.Uncommon: return 30;
				case RarityEnum.Rare: return 100;
				case RarityEnum.Epic: return 250;
				case RarityEnum.Legendary: return 500;
			}
			return 200;
		}
	}
}
