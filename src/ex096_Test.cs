/*
 * Tests card 96 of the Expansion set. In the first test, card 128 gives the other side-0 allies +2
 * attack and leaves them at 1 health, while card 96 keeps both its attack and health. After
 * EndTurn, enemy cards 71 and 73 offer only the two other allies, while card 67 still offers all
 * three. The second test uses card 96's ability on an item and checks +1 base attack and a heal of
 * 1.
 */
using UnityEngine;
using SharpUnit;

public class ex096_Test : TestCase
{
    ShadowEraCard testCard;

    public ex096_Test()
    {

    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(96, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestImmuneToNegativeEffectsAndShard()
    {
        // ally from both side
        ShadowEraCard sCard1 = new ShadowEraCard(67, 1);
        ShadowEraCard sCard2 = new ShadowEraCard(71, 1);
        ShadowEraCard sCard3 = new ShadowEraCard(73, 1);
        ShadowEraCard sCard0_1 = new ShadowEraCard(44, 0);
        ShadowEraCard sCard0_2 = new ShadowEraCard(47, 0);
        GameModel.AddAlly(sCard0_1);
        GameModel.AddAlly(sCard0_2);

        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);

        int attack0_1 = sCard0_1.attack;
        int attack0_2 = sCard0_2.attack;
        int attackTestCard = testCard.attack;

        int healthTestCard = testCard.curHealth;

        // damage 2
        ShadowEraCard sCard0_d = new ShadowEraCard(128, 0);
        // Card 128 is cast through its OnCast directly, and each ally is advanced by Update before
        // its values are read.
        sCard0_d.OnCast();

        sCard0_1.Update(5.0f);
        sCard0_2.Update(5.0f);
        testCard.Update(5.0f);

        // check health  and attack
        Assert.AreEqual(attack0_1 + 2, sCard0_1.attack);
        Assert.AreEqual(attack0_2 + 2, sCard0_2.attack);
        Assert.AreEqual(attackTestCard, testCard.attack);
        Assert.AreEqual(1, sCard0_1.curHealth);
        Assert.AreEqual(1, sCard0_2.curHealth);
        Assert.AreEqual(healthTestCard, testCard.curHealth);

        // end turn to get the skill works
        GameModel.EndTurn();

        Assert.AreEqual(2, sCard2.GetTargets().Count);
        Assert.True(sCard2.GetTargets().Contains(sCard0_1));
        Assert.True(sCard2.GetTargets().Contains(sCard0_2));

        Assert.AreEqual(2, sCard3.GetTargets().Count);
        Assert.True(sCard3.GetTargets().Contains(sCard0_1));
        Assert.True(sCard3.GetTargets().Contains(sCard0_2));

        // Card 67 does offer card 96, so only some enemy effects leave it out.
        Assert.AreEqual(3, sCard1.GetTargets().Count);
        Assert.True(sCard1.GetTargets().Contains(sCard0_1));
        Assert.True(sCard1.GetTargets().Contains(sCard0_2));
        Assert.True(sCard1.GetTargets().Contains(testCard));
    }

    [SharpUnit.Test]
    public void TestDestroyArtifact()
    {
        // artifact from my side
        ShadowEraCard artifact0 = new ShadowEraCard(90, 0);
        GameModel.AddItem(artifact0);

        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);

        int attackTestCard = testCard.baseAttack;
        // Health is set to 2 so that the heal of 1 shows as 3.
        testCard.curHealth = 2;

        testCard.SetTarget(artifact0);
        testCard.OnUseAbility();

        testCard.Update(5.0f);

        // check health  and attack
        Assert.AreEqual(attackTestCard + 1, testCard.baseAttack);
        Assert.AreEqual(3, testCard.curHealth);

    }
}
