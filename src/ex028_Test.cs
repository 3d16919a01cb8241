/*
 * Checks the card under test cast from hand: it must take 2 health from one ally on each side,
 * ignore fire damage to itself, and end in the graveyard once frozen and updated.
 */
using UnityEngine;

using SharpUnit;

public class ex028_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex028_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(28, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbility()
	{
        ShadowEraCard heroAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(heroAlly);
        ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        
        GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
        
        Assert.AreEqual(heroAlly.maxHealth-2 ,heroAlly.curHealth);
        Assert.AreEqual(enemyAlly.maxHealth-2,enemyAlly.curHealth);
        
        // Null source and fire type; health must stay at max, so all of the fire damage is
        // cancelled.
        testCard.Damage(1, 0, null, false, false, AttackTypeEnum.Fire);
        Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
        
        testCard.Freeze(1);
        testCard.Update(2);
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
