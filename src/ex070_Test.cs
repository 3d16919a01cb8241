/*
 * Tests expansion card 70 as a side 0 ally. The first test checks healing from a cast card and
 * from hero1's ability. The second test adds attachments from both sides, passes turns and removes
 * attachments. It checks the number of attached cards and the card's attack after each step.
 */
using System;
using UnityEngine;
using SharpUnit;

public class ex070_Test : TestCase {

    ShadowEraCard testCard;
    public ex070_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(70, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestHealDamage() {
        ShadowEraCard card1 = new ShadowEraCard(21, 0);
        GameModel.AddDeck(card1);

        ShadowEraCard hero1 = new ShadowEraCard(8, 0);
        GameModel.SetHero(hero1);
        GameModel.AddAlly(testCard);
        testCard.curHealth = 4;
        hero1.curHealth = 18;
        ShadowEraCard card = new ShadowEraCard(135, 0);
        GameModel.AddHand(card);
        GameModel.Cast(card);

        // Casting card 135 takes testCard from 4 to 6 and hero1 from 18 to 20.
        Assert.AreEqual(6, testCard.curHealth);
        Assert.AreEqual(20, hero1.curHealth);

        testCard.curHealth = 2;
        hero1.curHealth = 17;
        hero1.SetTarget(testCard);
        hero1.OnUseAbility();
        testCard.Update(5);
        hero1.Update(5);
        // hero1's ability then takes testCard from 2 to 5 and hero1 from 17 to 20.
        Assert.AreEqual(5, testCard.curHealth);
        Assert.AreEqual(20, hero1.curHealth);
    }

    [Test]
    public void TestAttachment() {
        ShadowEraCard attachment1 = new ShadowEraCard(67, 1);
        ShadowEraCard attachment2 = new ShadowEraCard(66, 0);
        ShadowEraCard attachment3 = new ShadowEraCard(154, 0);
        GameModel.AddHand(attachment1);
        GameModel.AddHand(attachment2);
        GameModel.AddHand(attachment3);

        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);

        Assert.AreEqual(0, testCard.attachedCards.Count);
        
        // Attack is measured against prevAttack: +1 after attachment2, then +4 after attachment3.
        int prevAttack = testCard.attack;
        attachment2.SetTarget(testCard);
        attachment2.OnCast();
        Assert.AreEqual(1, testCard.attachedCards.Count);
        Assert.AreEqual(prevAttack + 1, testCard.attack);

        attachment3.SetTarget(testCard);
        attachment3.OnCast();
        Assert.AreEqual(2, testCard.attachedCards.Count);
        Assert.AreEqual(prevAttack + 4, testCard.attack);

        // On the other side's turn attachment1, built with a trailing 1, becomes the third
        // attachment and attack drops back to prevAttack.
        GameModel.EndTurn();
        attachment1.SetTarget(testCard);
        attachment1.OnCast();
        Assert.AreEqual(3, testCard.attachedCards.Count);
        Assert.AreEqual(prevAttack, testCard.attack);

        GameModel.EndTurn();
        // Two attachments remain; the later removals show these are attachment1 and attachment2,
        // so attachment3 is the one gone.
        Assert.AreEqual(2, testCard.attachedCards.Count);
        Assert.AreEqual(prevAttack, testCard.attack);

        testCard.RemoveAttachedCard(attachment1);
        Assert.AreEqual(1, testCard.attachedCards.Count);
        // With only attachment2 left, attack is prevAttack + 1; removing it too returns attack to
        // prevAttack.
        Assert.AreEqual(prevAttack + 1, testCard.attack);

        testCard.RemoveAttachedCard(attachment2);
        Assert.AreEqual(0, testCard.attachedCards.Count);
        Assert.AreEqual(prevAttack, testCard.attack);
    }
}
