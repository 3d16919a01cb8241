/*
 * Tests expansion card 81 cast by side 0 with a hero on each side. The first test follows side 0's
 * hand over four rounds of turns. The second checks that hero1's health stays unchanged for three
 * rounds of turns, with card 65 items added in between, and rises by 10 only after the fourth. The
 * third reads the attack targets after hero1 uses its ability in each round: it expects 1 on the
 * other side's turn and 0 in the fourth round.
 */
using System;
using UnityEngine;
using SharpUnit;
using System.Collections.Generic;

public class ex081_Test : TestCase {

    ShadowEraCard testCard;

    public ex081_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(81, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }


    [Test]
    public void TestDrawAdditionalCard() {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The deck holds 4 cards and the cast has drawn one of them, leaving 3.
        GameModel.Update(5);

        int oldHandCount = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        // Each of the next three rounds adds exactly one card to the hand, which uses up the 3
        // cards left in the deck.
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());

        oldHandCount = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());

        oldHandCount = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        Assert.AreEqual(oldHandCount + 1, GameModel.HandCount());

        oldHandCount = GameModel.HandCount();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);
        // In the fourth round the deck is already empty, so the count stays the same.
        Assert.AreEqual(oldHandCount, GameModel.HandCount());//抽到空牌库
        oldHandCount = GameModel.HandCount();
    }

    [Test]
    public void TestCantGainLifeOfHero() {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);
        // The deck is filled with card 65, so the cast and the later turns draw those cards.
        GameModel.AddDeck(new ShadowEraCard(65, 0));
        GameModel.AddDeck(new ShadowEraCard(65, 0));
        GameModel.AddDeck(new ShadowEraCard(65, 0));
        GameModel.AddDeck(new ShadowEraCard(65, 0));
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Update(5);

        int curHealth = hero1.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5); // 有牌可抽 无牌效果

        GameModel.AddItem(new ShadowEraCard(65, 0));

        // Through the first three rounds health must stay equal to the value read before each
        // round, although card 65 items are added to play.
        Assert.AreEqual(curHealth, hero1.curHealth);
        curHealth = hero1.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        GameModel.AddItem(new ShadowEraCard(65, 0));

        Assert.AreEqual(curHealth, hero1.curHealth);
        curHealth = hero1.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        GameModel.AddItem(new ShadowEraCard(65, 0));

        Assert.AreEqual(curHealth, hero1.curHealth);
        curHealth = hero1.curHealth;
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        GameModel.AddItem(new ShadowEraCard(65, 0));

        // Only after the fourth round does health rise, by exactly 10.
        Assert.AreEqual(curHealth + 10, hero1.curHealth);//抽到空牌库
    }


    [Test]
    public void TestCantStealthOfHero() {
        ShadowEraCard hero1 = new ShadowEraCard(18, 0);
        ShadowEraCard hero2 = new ShadowEraCard(18, 1);
        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);

        // Before the cast, with no side set, one attack target is expected.
        List<ShadowEraCard> targets = GameModel.GetAttackTargets();
        Assert.AreEqual(1, targets.Count);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Update(5);

        GameModel.EndTurn();
        GameModel.EndTurn(); // 无牌 开始回合

        hero1.shadowEnergy = 3;
        hero1.OnUseAbility();
        GameModel.EndTurn();
        // In each of the first three rounds the targets are read after one more EndTurn, on side
        // 1's turn, and exactly 1 is expected.
        targets = GameModel.GetAttackTargets();
        Assert.AreEqual(1, targets.Count);
        GameModel.EndTurn();

        hero1.shadowEnergy = 3;
        hero1.OnUseAbility();
        GameModel.EndTurn();
        targets = GameModel.GetAttackTargets();
        Assert.AreEqual(1, targets.Count);
        GameModel.EndTurn();

        hero1.shadowEnergy = 3;
        hero1.OnUseAbility();
        GameModel.EndTurn();
        targets = GameModel.GetAttackTargets();
        Assert.AreEqual(1, targets.Count);
        GameModel.EndTurn();

        hero1.shadowEnergy = 3;
        hero1.OnUseAbility();
        targets = GameModel.GetAttackTargets();
        // The last read is taken on side 0's own turn, after an even number of EndTurn calls since
        // the cast, and expects 0 targets.
        Assert.AreEqual(0, targets.Count);
    }
}
