/*
 * Checks GameModel's turn change, drawing, paying costs and the end of a match, on a fresh model
 * with a card 1 hero for side 0 and for side 1. Tests that damage a hero call its Update with a
 * time step before reading health or game state, so that the damage has been applied when they
 * check.
 */
using SharpUnit;

/// <summary>
/// Turn, hand, deck, cost and match-ending rules of GameModel.
/// </summary>
public class GameModel_Test : TestCase
{
	ShadowEraCard hero0;
	ShadowEraCard hero1;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestTurnOrder()
	{
		ShadowEraCard ally = new ShadowEraCard(26, 0);
		GameModel.AddAlly(ally);
		ShadowEraCard res = new ShadowEraCard(21, 0);
		GameModel.AddResource(res);
		res.SetCard(-1, 0);
		ShadowEraCard next = new ShadowEraCard(26, 1);
		GameModel.AddDeck(next);
		// Side 1's energy is read before the turn passes so that the one point it gains can be
		// checked.
		int energy = hero1.shadowEnergy;

		GameModel.EndTurn();
		// The ending side is readied, then the new side draws and gains one shadow energy.
		Assert.False(ally.isExhausted);
		Assert.AreEqual(0, res.cardNumber);
		Assert.AreEqual(1, GameModel.CurSide());
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.draw);
		Assert.True(GameModel.HandContains(next));
		Assert.AreEqual(energy + 1, hero1.shadowEnergy);
	}

	[Test]
	public void TestFirstTurnHasNoDraw()
	{
		GameModel.AddDeck(new ShadowEraCard(26, 0));
		// Entering the draw state on the opening turn leaves the deck card where it is and grants
		// no energy.
		GameModel.GameStateActivate(GameModel.GameStateType.draw);
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(0, hero0.shadowEnergy);
	}

	[Test]
	public void TestHandLimit()
	{
		for (int i = 0; i < 6; i++) {
			GameModel.AddHand(new ShadowEraCard(26, 0));
		}
		GameModel.AddDeck(new ShadowEraCard(26, 0));
		GameModel.AddDeck(new ShadowEraCard(26, 0));
		// Six cards in hand plus this draw make 7.
		GameModel.Draw(0);
		Assert.AreEqual(7, GameModel.HandCount());
		// A full hand of 7 draws nothing and leaves the deck as it is.
		GameModel.Draw(0);
		Assert.AreEqual(7, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}

	[Test]
	public void TestDrawFromEmptyDeck()
	{
		int health = hero0.curHealth;
		GameModel.Draw(0);
		// An empty deck costs the drawing hero 1 health instead of a card; Update applies it, and
		// side 1's hero stays at full health.
		hero0.Update(1.0f);
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(health - 1, hero0.curHealth);
		Assert.AreEqual(hero1.maxHealth, hero1.curHealth);
	}

	[Test]
	public void TestPayCostWithResources()
	{
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		ShadowEraCard ally = new ShadowEraCard(26, 0);
		GameModel.AddHand(ally);
		GameModel.Cast(ally);
		// Cost 2 taps two of the three resources.
		Assert.True(GameModel.AlliesContains(ally));
		// availableMana counts the one untapped resource left, and ResourcesCount stays 3 because
		// paying taps resources without removing any.
		Assert.AreEqual(1, GameModel.availableMana);
		Assert.AreEqual(3, GameModel.ResourcesCount());
	}

	[Test]
	public void TestHeroDeathIsDefeat()
	{
		// Action state is entered first so the test shows the hero's death moving it to defeat.
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		hero0.Damage(99);
		// 99 is more than the hero's health, and the 5 second step gives the damage time to land
		// before the state is read.
		hero0.Update(5.0f);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.defeat);
	}

	[Test]
	public void TestEnemyHeroDeathIsVictory()
	{
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		hero1.Damage(99);
		hero1.Update(5.0f);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.victory);
		// The match is over: later state changes are ignored.
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.victory);
	}
}
