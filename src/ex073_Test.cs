/*
 * Tests that casting expansion card 73 from side 0's hand leaves the hand one card larger than
 * before the card was added.
 */
using UnityEngine;
using SharpUnit;

public class ex073_Test : TestCase {

    ShadowEraCard testCard;

    public ex073_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(73, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestDrawCard() {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        int oldHandCount = GameModel.HandCount();
        GameModel.AddHand(testCard);

        testCard.SetTarget(hero);
        GameModel.Cast(testCard);
        ShadowEraCard card = new ShadowEraCard(21, 0);
        GameModel.AddHand(card);
        GameModel.RemoveHand(card);
        GameModel.AddGraveyard(card);

        // Adding a card and moving it to the graveyard leaves the count unchanged, so the + 1
        // comes from the cast: the card leaves and one card is drawn.
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());
    }
}
