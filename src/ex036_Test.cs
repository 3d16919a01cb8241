/*
 * Checks that when side 1's hero, equipped with item 188 from its hand, attacks the card under
 * test, the ally keeps its health. EnemyHandCount goes from 0 to 1, and EnemyHandContains finds
 * the item.
 */
using UnityEngine;

using SharpUnit;

public class ex036_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex036_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(36, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestUse()
	{
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		int basehealth = testCard.curHealth;
		
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(0, GameModel.EnemyHandCount() );
		
		GameModel.EndTurn();
		ShadowEraCard hero = new ShadowEraCard(3,1);
		GameModel.SetHero( hero );
		ShadowEraCard leather_armor = new ShadowEraCard(188,1);
		GameModel.AddHand( leather_armor );
		GameModel.Cast(leather_armor);
		GameModel.Attack(hero, testCard);
		hero.Update(5);
		testCard.Update(5);
		
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(basehealth, testCard.curHealth);
		Assert.AreEqual(1, GameModel.EnemyHandCount() );
		
		Assert.True( GameModel.EnemyHandContains(leather_armor) );
	}
}
