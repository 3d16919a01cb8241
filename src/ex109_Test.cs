/*
 * Tests a card that gives its host +1 attack and, when the host dies, draws cards: two for itself
 * and one more for each other card on the host.
 */
using SharpUnit;

public class ex109_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex109_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(109, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[Test]
	public void TestIncreaseAttack() {
		ShadowEraCard target = new ShadowEraCard(21);

		GameModel.AddAlly(target);

		int curAttack = target.attack;

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();

		Assert.AreEqual(curAttack+1, target.attack);
    }

	[Test]
	public void TestWhenAllyIsKilled() {
		// Three deck cards, one more than the two draws expected, so the deck does not limit the
		// draw count.
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));

		ShadowEraCard target = new ShadowEraCard(21);

		GameModel.AddAlly(target);

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();

		target.Damage(99);

		target.Update(2); // Wait for destroy
		GameModel.Update(5.0f);	// Enough to draw 2 cards

		Assert.True(GameModel.GraveyardContains(target));
		Assert.AreEqual(2, GameModel.HandCount());
	}

	[Test]
	public void TestWithMoreAttachments() {
		// Ten deck cards leave room for every draw the test expects.
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));

		ShadowEraCard target = new ShadowEraCard(21);

		GameModel.AddAlly(target);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();

		// A second attachment, card 110, gives the host two attached cards and so one extra draw.
		ShadowEraCard testCard2 = new ShadowEraCard(110, CardSet.Expansion);
		GameModel.AddHand(testCard2);
		GameModel.Cast(testCard2);
		testCard2.SetTarget(target);
		testCard2.OnCast();

		Assert.AreEqual(2, target.attachedCards.Count);

		target.Damage(99);

		target.Update(2); // Wait for destroy
		GameModel.Update(5.0f);	// Enough to draw 3 cards

		Assert.True(GameModel.GraveyardContains(target));
		// Two draws plus one for the other attachment make 3 cards in hand.
		Assert.AreEqual(3, GameModel.HandCount());
	}
}
