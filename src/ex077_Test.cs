/*
 * Tests that when a side 1 hero's ability targets expansion card 77, side 1's hand shrinks by one.
 */
using UnityEngine;
using SharpUnit;

public class ex077_Test : TestCase {

    ShadowEraCard testCard;

    public ex077_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(77, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestDiscardCard() {
        GameModel.AddAlly(testCard);
        testCard.curHealth = 10;
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(21, 1));
        int oldHandCount = GameModel.HandCount(1);

        ShadowEraCard hero = new ShadowEraCard(5, 1);
        // The hero gets 10 energy and side 1 becomes current before its ability is used on the
        // card.
        hero.shadowEnergy = 10;
        GameModel.SetCurSide(1);
        hero.SetTarget(testCard);
        hero.OnUseAbility();
        GameModel.Update(10);
        // Side 1's 3 cards in hand must drop to 2.
        Assert.AreEqual(oldHandCount - 1, GameModel.HandCount(1));
    }
}
