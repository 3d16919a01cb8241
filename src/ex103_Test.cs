/*
 * Tests card 103 attached to enemy ally 40. The ally holds the card, loses 1 attack, and can no
 * longer act as Protector or use Stealth.
 */
using UnityEngine;
using SharpUnit;

public class ex103_Test : TestCase
{
    ShadowEraCard testCard;

    public ex103_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(103, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestRemovePassiveAndDecreaseAttack()
    {
        GameModel.AddHand(testCard);
        ShadowEraCard testee = new ShadowEraCard(40, 1);
        GameModel.AddAlly(testee);

        int attack = testee.attack;
        GameModel.Cast(testCard);
        testCard.SetTarget(testee);
        testCard.OnCast();

        Assert.True(testee.attachedCards.Contains(testCard));
        Assert.AreEqual(attack - 1, testee.attack);
        Assert.False(testee.IsProtector());
        Assert.False(GameModel.CheckCanUseStealth(testee));
    }
}
