/*
 * Tests expansion card 78. Of three cards in side 0's graveyard only one may be a target. Casting
 * the card at card 63 in the graveyard must put that card among the items in play.
 */
using System;
using UnityEngine;
using SharpUnit;

public class ex078_Test : TestCase {

    ShadowEraCard testCard;

    public ex078_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(78, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestGetTarget() {
        ShadowEraCard item = new ShadowEraCard(63, 0);
        GameModel.AddGraveyard(item);
        GameModel.AddGraveyard(new ShadowEraCard(21, 0));
        GameModel.AddGraveyard(new ShadowEraCard(64, 0));
        // Cards 63, 21 and 64 are in the graveyard, and exactly one of them must qualify.
        Assert.AreEqual(1, testCard.GetTargets().Count);
    }

    [Test]
    public void TestGetItemFromGraveyard() {
        ShadowEraCard item = new ShadowEraCard(63, 0);
        GameModel.AddGraveyard(item);
        GameModel.AddHand(testCard);
        // The graveyard card is set as the target before the cast, so the cast acts on that card.
        testCard.SetTarget(item);
        GameModel.Cast(testCard);
        GameModel.Update(5);
        // After the cast, the items in play contain the revived item.
        Assert.True(GameModel.ItemsContains(item));
    }
}
