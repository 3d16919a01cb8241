/*
 * Tests card 102. Its cast adds 1 to an ally's current health, and destroying it with 99 damage
 * brings that health back. Its ability, used either from its own side or from the enemy's turn,
 * takes 2 of a hero's 10 shadow energy and sends the item to the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class ex102_Test: TestCase
{
    ShadowEraCard testCard;

	public ex102_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new ShadowEraCard(102, CardSet.Expansion, 0);
    }

	public override void TearDown()
	{

	}

    [SharpUnit.Test]
    public void TestIncreaseHealth()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);

        ShadowEraCard sCard0_1 = new ShadowEraCard(21, 0);
        int health = sCard0_1.curHealth;
        GameModel.AddAlly(sCard0_1);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        sCard0_1.Update(2.0f);
        Assert.AreEqual(health + 1, sCard0_1.curHealth);

        testCard.Damage(99);
        testCard.Update(2.0f);
        // Destroying the item undoes the extra point.
        Assert.AreEqual(health, sCard0_1.curHealth);
    }

    [SharpUnit.Test]
    public void TestActivateByYourOwn()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);

        hero0.shadowEnergy = 10;

        GameModel.AddItem(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(10.0f);

        // 10 minus the cost of 2 leaves 8, so the cost is paid in shadow energy.
        Assert.AreEqual(8, hero0.shadowEnergy);
        Assert.True(GameModel.GraveyardContains(testCard));
    }
    [SharpUnit.Test]
    public void TestActivateByYourEnemy()
    {
        // The hero here belongs to side 1. EndTurn makes side 1 current, so the item's ability is
        // used by the enemy.
        ShadowEraCard hero0 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero0);

        hero0.shadowEnergy = 10;

        GameModel.AddItem(testCard);
        GameModel.EndTurn();
        GameModel.Update(10.0f);

        Assert.True(testCard.CanUseAbility());
        GameModel.Cast(testCard);
        GameModel.Update(10.0f);

        Assert.AreEqual(8, hero0.shadowEnergy);
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
