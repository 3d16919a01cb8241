using SharpUnit;

/// <summary>
/// Where Playmat lays out the hand and the deck.
/// </summary>
public class Playmat_Test : TestCase {

	public Playmat_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
	}

	public override void TearDown() {
	}

	/// <summary>
	/// A card returned to the hand is not held to the limit of 7, so a hand can hold 8, and each
	/// of them has a place.
	/// </summary>
	[Test]
	public void TestEightCardHand() {
		for (int i = 0; i < 8; i++) {
			GameModel.AddHand(new ShadowEraCard(21, 0));
		}
		Assert.True(Playmat.HandLocation(0, 0).x > Playmat.HandLocation(0, 7).x);
	}

	/// <summary>
	/// The player's top card, when it may be seen, is the one turned face up on either side's turn.
	/// </summary>
	[Test]
	public void TestTopCardShownOnEnemyTurn() {
		for (int i = 0; i < 3; i++) {
			GameModel.AddDeck(new ShadowEraCard(21, 0));
		}
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.SetCurSide(0);
		GameModel.SetCanViewTopCard(true);
		GameModel.SetCurSide(1);

		Assert.True(Playmat.DeckRotation(0, 2).z == 0);
		Assert.True(Playmat.DeckRotation(0, 0).z == 180);
	}
}
