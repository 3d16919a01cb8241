/*
 * Tests expansion card 72 cast by side 0 with one side 0 ally in play. The card must leave the
 * hand and one card must be drawn. The ally must get stealth and ambush countdowns of 1 that are
 * back to 0 once play returns to side 0.
 */
using UnityEngine;
using SharpUnit;

public class ex072_Test : TestCase {

    ShadowEraCard testCard;

    public ex072_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(72, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestDrawCard() {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        ShadowEraCard card = new ShadowEraCard(21, 0);
        GameModel.AddAlly(card);
        int oldHandCount = GameModel.HandCount();
        GameModel.AddHand(testCard);
        testCard.SetTarget(card);
        GameModel.Cast(testCard);
        Assert.False(GameModel.HandContains(this.testCard));
        // oldHandCount is read before testCard is added, so the net + 1 is testCard joining (+1),
        // leaving on cast (-1) and one draw (+1).
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());
    }

    [Test]
    public void TestTargetHaveStealthAndAmbush() {
        ShadowEraCard card = new ShadowEraCard(21, 0);
        GameModel.AddAlly(card);
        GameModel.AddHand(testCard);
        testCard.SetTarget(card);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, card.stealthCountdown);
        Assert.AreEqual(1, card.ambushCountdown);
        GameModel.EndTurn();
        GameModel.EndTurn();
        // After two EndTurn calls both countdowns are 0 again.
        Assert.AreEqual(0, card.stealthCountdown);
        Assert.AreEqual(0, card.ambushCountdown);
    }
}
