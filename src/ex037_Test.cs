/*
 * Checks that the card under test, cast on side 0, lets the hero attack again after a lethal
 * attack on an enemy ally. After EndTurn the card is in the graveyard, and a later lethal attack
 * leaves the hero unable to attack.
 */
using UnityEngine;

using SharpUnit;

public class ex037_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex037_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(37, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestUse()
	{
		ShadowEraCard hero = new ShadowEraCard(3,0);
		GameModel.SetHero( hero );
		ShadowEraCard gleeise_armor = new ShadowEraCard(185,0);
		GameModel.AddHand( gleeise_armor );
		GameModel.Cast(gleeise_armor);
		
		ShadowEraCard enemyA = new ShadowEraCard(47,1);
		ShadowEraCard enemyB = new ShadowEraCard(47,1);
		ShadowEraCard enemyC = new ShadowEraCard(47,1);
		GameModel.AddAlly(enemyA);
		GameModel.AddAlly(enemyB);
		GameModel.AddAlly(enemyC);
		GameModel.SetCurSide(0);
		
		GameModel.Cast(testCard);
		Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		
		GameModel.Attack(hero, enemyA);
		hero.Update(5);
		enemyA.Update(5);
		
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.True( GameModel.GraveyardContains(enemyA) );
		// CanAttack still true means the kill did not exhaust the hero.
		Assert.True( hero.CanAttack() );
		
		GameModel.EndTurn();
		Assert.True( GameModel.GraveyardContains(testCard) );
		
		// The second EndTurn returns the turn to side 0 for the follow-up attack.
		GameModel.EndTurn();
		GameModel.Attack(hero, enemyB);
		hero.Update(5);
		enemyB.Update(5);
		Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
		Assert.True( GameModel.GraveyardContains(enemyA) );
		Assert.True( GameModel.GraveyardContains(enemyA) );
		Assert.False( hero.CanAttack() );
	}
}
