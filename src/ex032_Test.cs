/*
 * Tests the card under test across one turn. Cast from hand, it goes neither to the graveyard nor
 * back to the hand. It blocks all of enemy1's attack on ally1 but only part of enemy2's, and draws
 * one card when ally2 dies. After EndTurn it is in the graveyard, and the hand count stays at 1.
 */
using UnityEngine;

using SharpUnit;

public class ex032_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex032_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(32, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbility()
	{
        ShadowEraCard enemy1 = new ShadowEraCard(44, 1);
        ShadowEraCard enemy2 = new ShadowEraCard(45, 1);
        GameModel.AddAlly(enemy1);
        GameModel.AddAlly(enemy2);
        
        ShadowEraCard ally1 = new ShadowEraCard(26, 0);
        ShadowEraCard ally2 = new ShadowEraCard(26, 0);
        GameModel.AddAlly(ally1);
        GameModel.AddAlly(ally2);
        
        ShadowEraCard deck1 = new ShadowEraCard(137, 0);
        ShadowEraCard deck2 = new ShadowEraCard(138, 0);
        GameModel.AddDeck(deck1);
        GameModel.AddDeck(deck2);
        
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Both counts are 0 because the cast card stays in play rather than in the hand or the
        // graveyard.
        Assert.AreEqual(0,GameModel.GraveyardCount() );
        Assert.AreEqual(0,GameModel.HandCount() );
        
        int baseTestHealth1_first = ally1.curHealth;
        int baseTestHealth2_first = ally2.curHealth;
        
        GameModel.Attack(enemy1,ally1);
        ally1.Update(5);
        
        // Unchanged health means the reduction absorbed the whole of enemy1's hit.
        Assert.AreEqual( baseTestHealth1_first, ally1.curHealth );
        
        GameModel.Attack(enemy2,ally2);
        ally2.Update(5);
        
        // ally2 loses 2, so enemy2's hit exceeds the reduction.
        Assert.AreEqual( baseTestHealth2_first-2, ally2.curHealth );
        
        ally2.Damage(99);
        ally2.Update(3);
        // ally2's death draws one card, so the hand count goes from 0 to 1.
        Assert.AreEqual( 1,GameModel.GraveyardCount() );
        Assert.AreEqual( 1,GameModel.HandCount() );
        
        GameModel.EndTurn();
        Assert.True(GameModel.GraveyardContains(testCard));
        
        // Health is reset so the attack after expiry starts from max.
        ally1.curHealth = ally1.maxHealth;
        
        GameModel.Attack(enemy1,ally1);
        
        Assert.AreEqual( 2, ally1.curHealth );
        Assert.AreEqual( 1, GameModel.HandCount(0) );
    }
}
