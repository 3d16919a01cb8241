// The player's one-line description of a card on the Gameplay board, for `show`.
namespace Player
{
	static class Cards
	{
		/// <summary>
		/// The line starts with the zone tag and goes on with owner side, type, set and number,
		/// then only the stats that apply: cost for every type but Hero, attack only for allies and
		/// weapons, and current health only when maxHealth is above zero.
		/// </summary>
		public static string Describe(ShadowEraCard card)
		{
			string text = Zone(card) + " side" + card.ownerSide + " " + card.cardType + " " + card.cardSet + " " + card.cardNumber;
			if (card.cardType != CardTypeEnum.Hero)
				text += " cost " + card.castCost;
			if (card.cardType == CardTypeEnum.Ally || card.cardType == CardTypeEnum.Weapon)
				text += " attack " + card.attack;
			if (card.maxHealth > 0)
				text += " health " + card.curHealth;
			return text;
		}

		/// <summary>
		/// Checks run in order and the first match wins, so a hero is always reported as a hero.
		/// </summary>
		static string Zone(ShadowEraCard card)
		{
			bool own = card.ownerSide == GameModel.CurSide();
			if (GameModel.GetFirstHero() == card || GameModel.GetSecondHero() == card)
				return "[hero]";
			// Hand, deck and resources are chosen by comparing the owner with the current side;
			// allies, items and graveyard use one check for both sides.
			if (own ? GameModel.HandContains(card) : GameModel.EnemyHandContains(card))
				return "[hand]";
			if (own ? GameModel.DeckContains(card) : GameModel.EnemyDeckContains(card))
				return "[deck]";
			if (own ? GameModel.ResourcesContains(card) : GameModel.EnemyResourcesContains(card))
				return "[resource]";
			if (GameModel.AlliesContains(card))
				return "[ally]";
			if (GameModel.ItemsContains(card))
				return "[item]";
			if (GameModel.GraveyardContains(card))
				return "[graveyard]";
			return "[other]";
		}
	}
}
