/*
 * Tests that while expansion card 74 is in play, a stealthed side 0 ally loses exactly 1 health
 * when a side 1 card 79 is cast at it.
 */
using UnityEngine;
using SharpUnit;

public class ex074_Test : TestCase {

    ShadowEraCard testCard;

    public ex074_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(74, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestIncreaseStealthAlliesAttack() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard ally1 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally1);
        // Stealth is set directly so the ally counts as stealthed when the damage lands.
        ally1.stealthCountdown = 1;
        int curHealth = ally1.curHealth;

        GameModel.AddHand(testCard);
        testCard.SetTarget(hero);
        GameModel.Cast(testCard);

        ShadowEraCard shadowPower = new ShadowEraCard(79, 1);
        shadowPower.SetTarget(ally1);
        shadowPower.OnCast();
        GameModel.Update(10);
        // Exactly 1 health lost from the starting value is expected.
        Assert.AreEqual(curHealth - 1, ally1.curHealth);
    }
}
