/*
 * Tests expansion card 71 as a side 0 ally. It must gain stealth once three side 1 allies enter
 * play, and its owner's hand must grow by one when an attack leaves it at 0 health.
 */
using UnityEngine;
using SharpUnit;

public class ex071_Test : TestCase {

    ShadowEraCard testCard;

    public ex071_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(71, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestStealthAbility() {
        GameModel.AddAlly(testCard);
        // Alone in play the card has no stealth; after three side 1 allies are added its countdown
        // must be above 0.
        Assert.False(testCard.stealthCountdown > 0);
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        Assert.True(testCard.stealthCountdown > 0);
    }
    //被攻击时无目标抽卡
    [Test]
    public void TestDrawCardWhenKilled() {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        int oldHandCount = GameModel.HandCount();
        GameModel.AddAlly(testCard);
        // The attacker, with attack 10, is built inline and never added to play; the hit must
        // leave 0 health and one more card in hand.
        GameModel.Attack(new ShadowEraCard(21, 1) { attack = 10}, testCard);
        GameModel.Update(10);
        Assert.AreEqual(0, testCard.curHealth);
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());
    }
}
