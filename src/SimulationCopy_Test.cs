/*
 * Checks the copies the AI plays on. TestModelCopy builds a board on the static GameModel.model,
 * swaps a copy in its place, and checks that every static read now sees the same side, state,
 * turn, mana, zone counts and hero health while the cards are new objects. It then damages the
 * copy's ally to show the live ally keeps its health. TestCardCopy sets many fields of one card
 * and checks each on its copy. SetUp gives each test a fresh model, since all GameModel calls go
 * through that static field.
 */
using SharpUnit;

/// <summary>
/// The copies the AI simulates on: GameModel(GameModel) and ShadowEraCard(ShadowEraCard) must keep
/// every value the rules read, on new card objects.
/// </summary>
public class SimulationCopy_Test : TestCase
{
	public override void SetUp()
	{
		GameModel.model = new GameModel();
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestModelCopy()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(26, 1);
		GameModel.AddAlly(ally);
		GameModel.AddHand(new ShadowEraCard(26, 1));
		GameModel.AddDeck(new ShadowEraCard(26, 1));
		GameModel.AddGraveyard(new ShadowEraCard(26, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.SetCurSide(1);
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		GameModel.turnCounter = 3;

		GameModel live = GameModel.model;
		// From here every static GameModel call reads the copy, not the board built above.
		GameModel.model = new GameModel(live);
		Assert.True(GameModel.isSimulating);
		Assert.AreEqual(1, GameModel.CurSide());
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.action);
		Assert.AreEqual(3, GameModel.turnCounter);
		Assert.AreEqual(2, GameModel.availableMana);
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.AreEqual(2, GameModel.ResourcesCount());
		Assert.AreEqual(7, GameModel.MaxHandSize());
		Assert.True(GameModel.GetHero() != hero);
		Assert.AreEqual(hero.curHealth, GameModel.GetHero().curHealth);
		// Playing on the copy leaves the live board alone.
		Assert.True(GameModel.GetAlly(0) != ally);
		// Damage on the copy must not reach the live ally, which still has full health.
		GameModel.GetAlly(0).Damage(1);
		Assert.AreEqual(ally.maxHealth, ally.curHealth);
		// Putting the live model back turns isSimulating off again.
		GameModel.model = live;
		Assert.False(GameModel.isSimulating);
	}

	[Test]
	public void TestCardCopy()
	{
		ShadowEraCard card = new ShadowEraCard(26, 1);
		GameModel.AddAlly(card);
		// Side 1 made the card and side 0 now owns it, so the copy must keep both ownerSide 0 and
		// originalOwner 1.
		card.ownerSide = 0;
		// The damage makes curHealth differ from maxHealth, so the copy is checked against the
		// card's own value.
		card.Damage(1);
		card.maxHealth = 4;
		card.baseAttack = 3;
		card.attack = 5;
		card.castCost = 1;
		card.shadowEnergy = 2;
		card.attackBonusEndTurn = 1;
		card.attackCount = 1;
		card.frozenCountdown = 2;
		card.stealthCountdown = 1;
		card.disabledCountdown = 1;
		card.wasDisabled = true;
		card.isOnFire = true;
		card.isPoisoned = true;
		card.justSummoned = false;
		card.canGainBonus = false;
		ShadowEraCard attached = new ShadowEraCard(27, 1);
		card.AttachCard(attached);

		ShadowEraCard copy = new ShadowEraCard(card);
		Assert.True(copy != card);
		Assert.AreEqual(26, copy.cardNumber);
		Assert.AreEqual(0, copy.ownerSide);
		Assert.AreEqual(1, copy.originalOwner);
		Assert.AreEqual(card.curHealth, copy.curHealth);
		Assert.AreEqual(4, copy.maxHealth);
		Assert.AreEqual(3, copy.baseAttack);
		Assert.AreEqual(5, copy.attack);
		Assert.AreEqual(1, copy.castCost);
		Assert.AreEqual(2, copy.shadowEnergy);
		Assert.AreEqual(1, copy.attackBonusEndTurn);
		Assert.AreEqual(1, copy.attackCount);
		Assert.AreEqual(card.isExhausted, copy.isExhausted);
		Assert.AreEqual(2, copy.frozenCountdown);
		Assert.AreEqual(1, copy.stealthCountdown);
		Assert.AreEqual(1, copy.disabledCountdown);
		Assert.True(copy.wasDisabled);
		Assert.True(copy.isOnFire);
		Assert.True(copy.isPoisoned);
		Assert.False(copy.justSummoned);
		Assert.False(copy.canGainBonus);
		Assert.AreEqual(1, copy.attachedCards.Count);
		Assert.True(copy.attachedCards[0] != attached);
		// The attached copy must point back to the new card, not to the original.
		Assert.True(copy.attachedCards[0].attachedTo == copy);
	}
}
