/*
 * Tests the deck-swap ally. One test drives SetTarget and OnCast directly and checks that the hand
 * card and the deck card trade places. The other cancels targeting through PlayerController and
 * checks that the ally still enters play.
 */
using SharpUnit;

public class DeckSwapAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public DeckSwapAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (9, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

	[Test]
	public void TestAbility() {
    ShadowEraCard deckCard = new ShadowEraCard(21, 0);
    GameModel.AddDeck(deckCard);
    ShadowEraCard handCard = new ShadowEraCard(21, 0);
    GameModel.AddHand(handCard);
    // Cast is called before SetTarget and OnCast to mirror the normal casting order.
    GameModel.Cast(testCard);
    testCard.SetTarget(handCard);
    testCard.OnCast();
    Assert.True(GameModel.DeckContains(handCard));
    Assert.True(GameModel.HandContains(deckCard));
  }

  [Test]
  public void TestCancel() {
    PlayerController controller = new PlayerController();
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    // One required target puts the game into the target state.
    Assert.True (GameModel.CurGameState() == GameModel.GameStateType.target);
    controller.CancelTargeting();
    // Update(3) lets the card finish its cancel handling before the state and allies are checked.
    testCard.Update(3);
    Assert.True (GameModel.CurGameState() == GameModel.GameStateType.action);
    Assert.True(GameModel.AlliesContains(testCard));
  }

}
