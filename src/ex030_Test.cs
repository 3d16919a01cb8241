/*
 * Three tests for the card under test. An attack on the enemy hero must send the single enemy item
 * to the graveyard. The same attack with item 164 on the enemy side must leave the enemy graveyard
 * empty. With twelve resources two copies in hand are both playable until one is cast.
 */
using UnityEngine;


using SharpUnit;

public class ex030_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex030_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(30, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbility()	
	{
		GameModel.AddAlly(testCard);
		
		ShadowEraCard hero = new ShadowEraCard(18, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard enemyItem = new ShadowEraCard(63, 1);
		GameModel.AddItem(enemyItem);
		
		GameModel.Attack(testCard , enemyHero);
		enemyItem.Update(2);
		
		Assert.True(GameModel.GraveyardContains(enemyItem));
    }
    
    [Test]
    public void TestWithNoDamage()
    {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard hero = new ShadowEraCard(18, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		
		// Only the item number differs from TestAbility, and the assertion expects the enemy
		// graveyard to stay empty after the same attack.
		ShadowEraCard enemyItem = new ShadowEraCard(164, 1);
		GameModel.AddItem(enemyItem);
		
		GameModel.Attack(testCard , enemyHero);
		enemyItem.Update(2);
		
		Assert.AreEqual(0 , GameModel.EnemyGraveyardCount());
    }
    
    [Test]
    public void TestUnique()
    {
		// Twelve resources are added so that both copies are highlighted as ready before either is
		// cast.
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		GameModel.AddResource(new ShadowEraCard(0,0));
		
		GameModel.AddHand(testCard);
		ShadowEraCard testCardClone = new ShadowEraCard(30, CardSet.Expansion, 0);
		GameModel.AddHand(testCardClone);
		
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		GameModel.GetActionReadyCards();
		Assert.AreEqual(2, GameModel.highlightedCards.Count);
		
		// After one copy is cast, no card is highlighted, so the remaining copy is blocked.
		GameModel.Cast(testCard);
		GameModel.GetActionReadyCards();
		Assert.AreEqual(0, GameModel.highlightedCards.Count);
	}
}
