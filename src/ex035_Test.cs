/*
 * Two tests for the card under test. It lowers a side-0 armor's castCost by 1 only while it is in
 * play. In a second setup, cast with item 128 as target, it makes ally 47 ignore ally 44's attack
 * twice and lose 1 health on the third attack.
 */
using UnityEngine;

using SharpUnit;

public class ex035_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex035_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(35, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestArmorCost1LessResource()
	{
		ShadowEraCard leather_armor = new ShadowEraCard(162,0);
		GameModel.AddHand(leather_armor);
		
		int basecost = leather_armor.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual( basecost-1, leather_armor.castCost );
		// Moving the card to the graveyard removes the discount, so castCost reads basecost again.
		GameModel.AddGraveyard(testCard);
		Assert.AreEqual( basecost, leather_armor.castCost );
	}
	
	[Test]
	public void TestTargetAndDestroyItem()
	{
		ShadowEraCard allyTest = new ShadowEraCard(47,0);
		GameModel.AddAlly(allyTest);
		ShadowEraCard allyEnemy = new ShadowEraCard(44,1);
		GameModel.AddAlly(allyEnemy);
		ShadowEraCard enemyItem = new ShadowEraCard(128,0);
		GameModel.AddHand(enemyItem);
		GameModel.Cast(enemyItem);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(enemyItem);
		testCard.OnCast();
		
		int baseAttacked = allyTest.curHealth;
		
		GameModel.Attack(allyEnemy, allyTest);
		allyTest.Update(5);
		Assert.AreEqual( baseAttacked, allyTest.curHealth );
		
		GameModel.EndTurn();
		GameModel.Attack(allyEnemy, allyTest);
		allyTest.Update(5);
		Assert.AreEqual( baseAttacked, allyTest.curHealth );

		// After the second EndTurn the protection is gone and the hit costs 1 health.
		GameModel.EndTurn();
		GameModel.Attack(allyEnemy, allyTest);
		allyTest.Update(5);
		Assert.AreEqual( baseAttacked - 1, allyTest.curHealth );
	}
}
