/*
 * Tests card 98 cast by side 0. It raises hero0 from 1 to 4 shadow energy. Each of hero1's turns
 * adds 1 to its energy, yet its ability stays unusable through its next turn. It becomes usable
 * again a full round later.
 */
using UnityEngine;
using SharpUnit;

public class ex098_Test : TestCase
{
    ShadowEraCard testCard;

    public ex098_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(98, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestUse()
    {
        ShadowEraCard hero0 = new ShadowEraCard(7, 0);
        ShadowEraCard hero1 = new ShadowEraCard(5, 1);
        GameModel.SetHero(hero0);
        GameModel.SetHero(hero1);

        ShadowEraCard sCard0 = new ShadowEraCard(22, 0);
        GameModel.AddAlly(sCard0);
        hero0.shadowEnergy = 1;
        hero1.shadowEnergy = 4;

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        testCard.OnCast();

        Assert.AreEqual(4, hero0.shadowEnergy);

        GameModel.EndTurn();
        // hero1 went from 4 to 5 during its turn, but its ability is still blocked.
        Assert.AreEqual(5, hero1.shadowEnergy);
        Assert.False(hero1.CanUseAbility());

        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(6, hero1.shadowEnergy);
        Assert.True(hero1.CanUseAbility());
    }   
}
