/*
 * Tests card 101 on its own hero. A poisoned hero that is on fire loses both flags after the card
 * is cast on it and GameModel.Update runs for 10 seconds.
 */
using UnityEngine;
using SharpUnit;

public class ex101_Test : TestCase
{
    ShadowEraCard testCard;

    public ex101_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(101, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestRemoveNegativeEffects()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);

        hero0.isPoisoned = true;
        hero0.isOnFire = true;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(hero0);
        testCard.OnCast();
        GameModel.Update(10.0f);

        Assert.False(hero0.isPoisoned);
        Assert.False(hero0.isOnFire);
    }
}
