/*
 * Tests card 99 with four cards in each deck. At a turn end, the top deck card of the side whose
 * turn ended goes to the graveyard only when that side's hero has 3 or more shadow energy. Energy
 * is set to 0 before the first two turn ends and to 3 before the last two. SetCurSide picks which
 * side's graveyard and hand the counters read.
 */
using UnityEngine;
using SharpUnit;

public class ex099_Test : TestCase
{
    ShadowEraCard testCard;

    public ex099_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(99, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestUse()
    {
        ShadowEraCard hero0 = new ShadowEraCard(8, 0);
        ShadowEraCard hero1 = new ShadowEraCard(5, 1);
        GameModel.SetHero(hero0);
        GameModel.SetHero(hero1);

        ShadowEraCard sCard0_1 = new ShadowEraCard(22, 0);
        ShadowEraCard sCard0_2 = new ShadowEraCard(22, 0);
        ShadowEraCard sCard0_3 = new ShadowEraCard(22, 0);
        ShadowEraCard sCard0_4 = new ShadowEraCard(22, 0);
        GameModel.AddDeck(sCard0_1);
        GameModel.AddDeck(sCard0_2);
        GameModel.AddDeck(sCard0_3);
        GameModel.AddDeck(sCard0_4);

        ShadowEraCard sCard1_1 = new ShadowEraCard(47, 1);
        ShadowEraCard sCard1_2 = new ShadowEraCard(47, 1);
        ShadowEraCard sCard1_3 = new ShadowEraCard(47, 1);
        ShadowEraCard sCard1_4 = new ShadowEraCard(47, 1);
        GameModel.AddDeck(sCard1_1);
        GameModel.AddDeck(sCard1_2);
        GameModel.AddDeck(sCard1_3);
        GameModel.AddDeck(sCard1_4);

        GameModel.SetCurSide(0);
        testCard.SetTarget(hero0);
        testCard.OnCast();
        // hero0 is set to 0 after the cast, so the first turn end mills nothing.
        hero0.SetShadowEnergy(0);
        GameModel.EndTurn();

        GameModel.SetCurSide(0);
        Assert.AreEqual(0, hero0.shadowEnergy);
        Assert.AreEqual(0, GameModel.GraveyardCount());
        GameModel.SetCurSide(1);
        hero1.SetShadowEnergy(0);
        // A hand of 1 on side 1 shows one draw at its turn start.
        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.EndTurn();

        GameModel.SetCurSide(1);
        Assert.AreEqual(0, hero1.shadowEnergy);
        Assert.AreEqual(0, GameModel.GraveyardCount());
        GameModel.SetCurSide(0);
        hero0.shadowEnergy = 3;
        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.EndTurn();

        GameModel.SetCurSide(0);
        Assert.AreEqual(3, hero0.shadowEnergy);
        Assert.AreEqual(1, GameModel.GraveyardCount());
        // sCard0_4 was already drawn, so sCard0_3 is the last in the deck list and is the card
        // milled.
        Assert.True(GameModel.GraveyardContains(sCard0_3));
        GameModel.SetCurSide(1);
        hero1.shadowEnergy = 3;
        Assert.AreEqual(2, GameModel.HandCount());
        GameModel.EndTurn();

        GameModel.SetCurSide(1);
        Assert.AreEqual(3, hero1.shadowEnergy);
        Assert.AreEqual(1, GameModel.GraveyardCount());
        // Side 1 has drawn sCard1_4 and sCard1_3, so sCard1_2 is the card milled.
        Assert.True(GameModel.GraveyardContains(sCard1_2));
    }
}
