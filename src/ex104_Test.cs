/*
 * Tests card 104 removing attachment 66 from enemy ally 21. The attachment ends up in a hand, and
 * the ally drops by 1 health.
 */
using UnityEngine;
using SharpUnit;

public class ex104_Test : TestCase
{
    ShadowEraCard testCard;

    public ex104_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(104, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestRemoveAttachment()
    {
        ShadowEraCard testee = new ShadowEraCard(21, 1);
        GameModel.AddAlly(testee);
        int hp = testee.curHealth;

        ShadowEraCard attachment = new ShadowEraCard(66, 1);
        testee.AttachCard(attachment);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(attachment);
        testCard.OnCast();
        GameModel.Update(10.0f);

        Assert.True(GameModel.HandContains(attachment));
        Assert.AreEqual(hp - 1, testee.curHealth);
    }
}
