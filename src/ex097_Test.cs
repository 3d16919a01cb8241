/*
 * Tests card 97 across four turn ends. Before the cast, enemy card 67 may target side 0's ally.
 * After the cast, the ally has +2 attack and is hidden from card 67 during the enemy's turn, while
 * own card 66 still targets it. By side 0's next turn the bonus is gone and a newly added ally
 * gets none. On the following enemy turn both allies are targetable again.
 */
using UnityEngine;
using SharpUnit;

public class ex097_Test: TestCase
{
    ShadowEraCard testCard;

	public ex097_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(97, CardSet.Expansion, 0);
    }

	public override void TearDown()
	{

	}

    [SharpUnit.Test]
	public void TestUse()
	{
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard sCard0_1 = new ShadowEraCard(22, 0);
        GameModel.AddAlly(sCard0_1);
        
        ShadowEraCard sCard0_2 = new ShadowEraCard(66, 0);
        GameModel.AddHand(sCard0_2);
        ShadowEraCard sCard1_2 = new ShadowEraCard(67, 1);
        GameModel.AddHand(sCard1_2);

        GameModel.SetCurSide(0);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(sCard0_2.GetTargets().Contains(sCard0_1));

        int attack0_1 = sCard0_1.attack;
        GameModel.EndTurn();
        Assert.True(sCard1_2.GetTargets().Contains(sCard0_1));

        GameModel.EndTurn();
        testCard.SetTarget(hero);
        testCard.OnCast();
        Assert.AreEqual(attack0_1 + 2, sCard0_1.attack);
        // The block applies only to the enemy, so own card 66 still sees the ally.
        Assert.True(sCard0_2.GetTargets().Contains(sCard0_1));

        GameModel.EndTurn();
        Assert.False(sCard1_2.GetTargets().Contains(sCard0_1));

        GameModel.EndTurn();
        ShadowEraCard sCard0_3 = new ShadowEraCard(26, 0);
        int attack0_3 = sCard0_3.attack;
        GameModel.AddAlly(sCard0_3);
        Assert.AreEqual(2, GameModel.AlliesCount());
        // The +2 has ended, and an ally added now is left unchanged.
        Assert.AreEqual(attack0_1, sCard0_1.attack);
        Assert.AreEqual(attack0_3, sCard0_3.attack);

        GameModel.EndTurn();
        Assert.True(sCard1_2.GetTargets().Contains(sCard0_1));
        Assert.True(sCard1_2.GetTargets().Contains(sCard0_3));
    }
}
