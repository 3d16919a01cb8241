/*
 * Tests card 100 attacking two enemy allies of card 47. Each attack that destroys one sends it to
 * the graveyard and adds 1 shadow energy to hero0, once on side 0's turn and once after EndTurn,
 * for 2 in all.
 */
using UnityEngine;
using SharpUnit;

public class ex100_Test : TestCase
{
    ShadowEraCard testCard;

    public ex100_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(100, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestUse()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);

        ShadowEraCard sCard0_1 = new ShadowEraCard(47, 1);
        ShadowEraCard sCard0_2 = new ShadowEraCard(47, 1);

        GameModel.AddAlly(sCard0_1);
        GameModel.AddAlly(sCard0_2);
        GameModel.AddAlly(testCard);

        GameModel.SetCurSide(0);
        int shadowEnergy = hero0.shadowEnergy;
        Assert.AreEqual(2, GameModel.EnemyAlliesCount());
        GameModel.Attack(testCard, sCard0_1);
        sCard0_1.Update(5.0f);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.True(GameModel.GraveyardContains(sCard0_1));
        Assert.AreEqual(shadowEnergy + 1, hero0.shadowEnergy);

        GameModel.EndTurn();
        GameModel.Attack(testCard, sCard0_2);
        sCard0_2.Update(5.0f);
        // After EndTurn, AlliesCount reads side 1, so 0 means both enemy allies are gone.
        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.True(GameModel.GraveyardContains(sCard0_2));
        Assert.AreEqual(shadowEnergy + 2, hero0.shadowEnergy);
    }
}
