/*
 * Tests expansion card 80 as a side 0 ally. It must enter play with stealth and count only the
 * enemy item, not the enemy ally, as a target. Its ability must move an enemy item to side 0, put
 * the card in the graveyard and raise a side 0 ally's attack by 1.
 */
using System;
using UnityEngine;
using SharpUnit;

public class ex080_Test : TestCase {

    ShadowEraCard testCard;

    public ex080_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(80, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestAllyIsStealth() {
        GameModel.AddAlly(testCard);
        Assert.True(testCard.stealthCountdown > 0);
    }

    [Test]
    public void TestGetTarget() {
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddItem(new ShadowEraCard(62, 1));
        GameModel.AddAlly(testCard);
        // One side 1 ally and one side 1 item are in play, and exactly one target is expected.
        Assert.AreEqual(1, testCard.GetTargets().Count);
    }

    [Test]
    public void TestAbility() {
        ShadowEraCard target = new ShadowEraCard(63, 1);
        GameModel.AddItem(target);
        GameModel.AddAlly(testCard);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        int attack = ally.attack;
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        GameModel.Update(10);
        // After the ability, card 63 has the card's own side, the card is in the graveyard, and
        // the other side 0 ally's attack is 1 higher.
        Assert.True(target.ownerSide == testCard.ownerSide);
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(attack + 1, ally.attack);
    }
}
