/*
 * Tests expansion card 75 placed directly among side 0's items. Its ability must give the hero a
 * stealth countdown of 1. An enemy attack on the hero must send the card to the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class ex075_Test : TestCase {

    ShadowEraCard testCard;

    public ex075_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(75, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestAbility() {
        ShadowEraCard card = new ShadowEraCard(1, 0);
        GameModel.SetHero(card);
        GameModel.AddItem(testCard);
        testCard.SetTarget(card);
        testCard.OnUseAbility();
        Assert.AreEqual(1, card.stealthCountdown);

        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(0, card.frozenCountdown);
    }

    [Test]
    public void TestDestroyWhenTakeDamage() {
        ShadowEraCard card = new ShadowEraCard(1, 0);
        GameModel.SetHero(card);
        GameModel.AddItem(testCard);
        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemy);
        // A side 1 card attacks the hero; the test expects the item in the graveyard once damage
        // is applied.
        GameModel.Attack(enemy, card);
        GameModel.Update(10);
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
