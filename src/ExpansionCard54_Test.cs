/*
 * Checks expansion card 54 by casting it over a known hand and deck, then asserting that cards
 * have traded places between the two.
 */
using UnityEngine;
using SharpUnit;

public class ExpansionCard54_Test : TestCase {


	private ShadowEraCard testCard;

	public ExpansionCard54_Test () {
	}

	public override void SetUp() {
		// SetUp replaces the shared static GameModel.model before each test, so state from one
		// test does not carry into the next.
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (54, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void TestAbility() {
		GameModel.AddDeck (new ShadowEraCard (21,0));
		GameModel.AddDeck (new ShadowEraCard (21,0));
		GameModel.AddDeck (new ShadowEraCard (21,0));
		GameModel.AddDeck (new ShadowEraCard (21,0));
		GameModel.AddDeck (new ShadowEraCard (28,0));
		GameModel.AddDeck (new ShadowEraCard (28,0));
		GameModel.AddDeck (new ShadowEraCard (28,0));
		GameModel.AddDeck (new ShadowEraCard (28,0));
		GameModel.AddHand (new ShadowEraCard (29,0));
		GameModel.AddHand (new ShadowEraCard (29,0));
		GameModel.AddHand (new ShadowEraCard (29,0));
		GameModel.AddHand (new ShadowEraCard (29,0));
		GameModel.AddItem (testCard); // this card
		testCard.OnCast ();
		// The hand held only id 29 cards and the deck only 21 and 28. A 29 found in the deck and a
		// 21 or 28 found in the hand therefore both show the swap, and the second assert accepts
		// either deck id.
		Assert.True (GameModel.DeckContains (new ShadowEraCard (29, 0)));
		Assert.True (GameModel.HandContains (new ShadowEraCard (28, 0)) || GameModel.HandContains (new ShadowEraCard (21, 0)));
	}



}
