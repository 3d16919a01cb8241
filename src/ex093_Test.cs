/*
 * Tests card 93 by setting both targets by hand and calling OnCast. An own ally and an enemy ally
 * each go to index 0 of their owner's deck, the bottom, so each deck grows from 1 card to 2.
 */
using System;
using UnityEngine;
using SharpUnit;

public class ex093_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex093_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(93, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}
	
	
	[Test]
	public void TestUse() {
		ShadowEraCard ally1 = new ShadowEraCard (22, 0);
		GameModel.AddAlly (ally1);
		
		ShadowEraCard ally2 = new ShadowEraCard (44, 1);
		ShadowEraCard ally3 = new ShadowEraCard (47, 1);
		ShadowEraCard ally4 = new ShadowEraCard (49, 1);
		
		GameModel.AddAlly (ally2);
		GameModel.AddAlly (ally3);
		GameModel.AddAlly (ally4);
		
		
		ShadowEraCard item1 = new ShadowEraCard (26, 0);
		ShadowEraCard item2 = new ShadowEraCard (51, 1);
		
		GameModel.AddDeck (item1);
		GameModel.AddDeck (item2);
		
		GameModel.SetCurSide (0);
		
		Assert.AreEqual (1, GameModel.DeckCount(0));
		Assert.AreEqual (1, GameModel.DeckCount(1));

		GameModel.AddHand(testCard);
		testCard.SetTarget (ally1);
		
		// With ally1 as targets[0], GetTargets keeps the enemy allies costing at most ally1's
		// cost. The test expects ally2 and ally3 to qualify and not ally4.
		Assert.AreEqual (2, testCard.GetTargets().Count);
		Assert.True (testCard.GetTargets().Contains(ally2));
		Assert.True (testCard.GetTargets().Contains(ally3));
		
		testCard.SetTarget (ally2);
		testCard.OnCast ();
	
		
		Assert.AreEqual (2, GameModel.DeckCount(0));
		Assert.AreEqual (2, GameModel.DeckCount(1));
		// Insert(0, …) puts each card first in its owner's list, so GetDeck(0) and GetEnemyDeck(0)
		// read them back.
		Assert.True (ally1 == GameModel.GetDeck(0));
		Assert.True (ally2 == GameModel.GetEnemyDeck (0));
	}
	
}
