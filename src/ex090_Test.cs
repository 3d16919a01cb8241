/*
 * Tests card 90 in two ways. A hit that takes it from 1 health to 0 should clear the allies and
 * draw the three deck cards. Its ability should make a card in hand cost 0.
 */
using UnityEngine;
using SharpUnit;

public class ex090_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex090_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(90, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestDraw3Cards() {
		GameModel.AddAlly (testCard);
		// At health 1 any hit of at least 1 brings curHealth to 0, the only case OnDamage in
		// RareValnotecAllyCard90 acts on.
		testCard.curHealth = 1;
		testCard.maxHealth = 1;	
		
		ShadowEraCard ally1 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally1);
		ShadowEraCard ally2 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally2);
		ShadowEraCard ally3 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally3);
		
		ShadowEraCard card1 = new ShadowEraCard (22, 0);
		ShadowEraCard card2 = new ShadowEraCard (22, 0);
		ShadowEraCard card3 = new ShadowEraCard (22, 0);
		
		// One deck card for each of the three Draw calls in OnDamage, so the hand count is
		// expected to reach 3.
		GameModel.AddDeck(card1);
		GameModel.AddDeck(card2);
		GameModel.AddDeck(card3);
		
		
		ShadowEraCard enemy = new ShadowEraCard (39, 0);
		GameModel.SetCurSide (1);
		GameModel.Attack (enemy, testCard);
		GameModel.EndTurn ();
		
		Assert.AreEqual(GameModel.AlliesCount(), 0);
		Assert.AreEqual(GameModel.HandCount(), 3);
	}
	
	[Test]
	public void TestNoCost() {
		GameModel.AddAlly (testCard);
		ShadowEraCard card1 = new ShadowEraCard(22, 0);
		GameModel.AddHand(card1);
		// OnUseAbility only sets targets[0].castCost to 0. It is called directly, so
		// GetAbilityTargets is not consulted.
		testCard.SetTarget (card1);
		testCard.OnUseAbility ();
		Assert.AreEqual (0, card1.castCost);
	}
}
