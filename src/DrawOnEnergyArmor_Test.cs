/*
 * Four tests for the draw-on-energy armor: turn-start damage, the ability's damage and two draws,
 * drawing when the opponent uses shadow energy, and the armor appearing among action-ready cards.
 */
using SharpUnit;



public class DrawOnEnergyArmor_Test : TestCase
{
	ShadowEraCard testCard;
	public DrawOnEnergyArmor_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(140, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestHeroTakeDamageEveryTurn()
	{
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		int expectedHealth = hero.curHealth;
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		GameModel.EndTurn();
		GameModel.EndTurn();
		// Over two turn ends, the expectation is exactly one hit of 1 damage on side 0's hero.
		Assert.AreEqual(expectedHealth - 1, hero.curHealth);
	}
	[Test]
	public void TestUseAbility()
	{
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));

		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		int expectedHealth = hero.curHealth;
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);

		// A second Cast of the armor already in play is expected to fire its ability: the hero
		// loses 2 health and the hand grows to 2.
		GameModel.Cast(this.testCard);

		Assert.AreEqual(expectedHealth - 2, hero.curHealth);
		Assert.AreEqual(2, GameModel.HandCount());
	}
	[Test]
	public void TestDrawOnUsedShadowEnergy()
	{
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		ShadowEraCard enemy = new ShadowEraCard(5, 1);
		GameModel.SetHero(enemy);
		enemy.shadowEnergy = 10;
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		// The owner's own hero uses shadow energy here, so the armor draws nothing and the hand
		// stays at 0.
		GameModel.Cast(hero);
		Assert.AreEqual(0, GameModel.HandCount());
		GameModel.EndTurn();
		// After EndTurn, the opposing hero's energy use triggers the armor. Seen from side 1, the
		// owner's two new cards are the enemy hand.
		GameModel.Cast(enemy);
		Assert.AreEqual(2, GameModel.EnemyHandCount());
	}
	[Test]
	public void TestCantUseAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 1;
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		// With only 1 shadow energy the armor is still expected to be highlighted, consistent with
		// its ability costing 0.
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		GameModel.GetActionReadyCards();
		Assert.True(GameModel.highlightedCards.Contains(this.testCard));
	}
}
