using SharpUnit;

public class ex127_Test : TestCase {
	ShadowEraCard testCard;

	public ex127_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(127, CardSet.Expansion, 0);
	}

	public override void TearDown() {
	}

	/// <summary>
	/// Destroyed on the opponent's turn, the item draws a card for its owner, not for the opponent.
	/// </summary>
	[Test]
	public void TestDestroyedOnEnemyTurn() {
		GameModel.AddItem(testCard);
		GameModel.EndTurn();
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		int ownHand = GameModel.HandCount(0);

		testCard.Damage(99);

		Assert.AreEqual(ownHand + 1, GameModel.HandCount(0));
	}
}
