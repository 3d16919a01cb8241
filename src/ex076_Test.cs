/*
 * Tests expansion card 76 cast by side 0. When side 0's turn ends, side 1 must hold one card fewer
 * and the graveyard exactly one card. When play returns to side 0, the hand must be one card
 * larger than before the cast.
 */
using UnityEngine;
using SharpUnit;

public class ex076_Test : TestCase {

    ShadowEraCard testCard;

    public ex076_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(76, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestOpponentDiscard() {
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));

        // Side 1 starts with 6 cards in hand; after side 0's turn ends it must hold 5.
        int oldHandCount = GameModel.HandCount(1);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Update(5);

        GameModel.EndTurn();
        GameModel.Update(5);
        Assert.AreEqual(oldHandCount - 1, GameModel.HandCount(1));
        Assert.AreEqual(1, GameModel.GraveyardCount());
    }

    [Test]
    public void TestDrawExtraCard() {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));

        int oldHandCount = GameModel.HandCount();

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);
        GameModel.Update(5);
        // Right after the cast the count equals the old one, since testCard joined the hand and
        // then left it.
        Assert.AreEqual(oldHandCount, GameModel.HandCount());
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        // After two EndTurn calls side 0's hand must be one above the count taken before the cast.
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());
    }
}
