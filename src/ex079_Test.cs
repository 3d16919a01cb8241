/*
 * Tests casting expansion card 79 from side 0. Side 0's hero must be exhausted for both attack and
 * ability. Each of two side 1 allies must get a disabled countdown of 1, and one card must be
 * drawn.
 */
using UnityEngine;
using SharpUnit;

public class ex079_Test : TestCase {

    ShadowEraCard testCard;

    public ex079_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(79, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestAbility() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        int oldHandCount = GameModel.HandCount();

        ShadowEraCard ally1 = new ShadowEraCard(21, 1);
        ShadowEraCard ally2 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally1);
        GameModel.AddAlly(ally2);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Update(10);

        Assert.True(hero.isExhausted);
        Assert.True(hero.isAbilityExhausted);
        Assert.AreEqual(1, ally1.disabledCountdown);
        Assert.AreEqual(1, ally2.disabledCountdown);
        // oldHandCount is read before testCard joins the hand, so + 1 is the one draw left once
        // the cast card has gone.
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());
    }
}
