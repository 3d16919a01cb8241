/*
 * Tests card 91's attack bonus. It rises as another card 91 and then a card 124 join side 0's
 * allies, and falls again as each is damaged to 0 and updated. A copy that goes to the graveyard
 * adds nothing to the one still in play.
 */
using UnityEngine;
using SharpUnit;

public class ex091_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex091_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(91, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestUse() {
		GameModel.AddAlly (testCard);
		Assert.AreEqual (0, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
		
		ShadowEraCard ally1 = new ShadowEraCard (91, CardSet.Expansion, 0);
		GameModel.AddAlly (ally1);
		
		// GetAttackValueChange counts ally1 as the other copy of card 91: 0 + 1 = 1.
		Assert.AreEqual (1, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
		Assert.AreEqual (1, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
		
		ShadowEraCard ally2 = new ShadowEraCard (124, 0);
		GameModel.AddAlly (ally2);
		
		// ally2 adds the second point: one other card 91 plus one card 124 makes 2.
		Assert.AreEqual (2, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
		Assert.AreEqual (2, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
		Assert.AreEqual (1, ally2.attack);
		Assert.AreEqual (1, ally2.curHealth);
		
		ally1.Damage (2);
		Assert.AreEqual (0, ally1.curHealth);
		
		// Update(7.0f) runs after ally1's health reaches 0. The check expects ally1 to be out of
		// the allies, so the bonus drops back to 1.
		ally1.Update (7.0f);
		Assert.AreEqual (1, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);

		ally2.Damage (2);
		Assert.AreEqual (0, ally2.curHealth);
		
		ally2.Update (7.0f);
		Assert.AreEqual (0, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
	}
	
	[Test]
	public void TestWithDeathTrap() {
		ShadowEraCard item0 = new ShadowEraCard(85, 1);
		GameModel.AddItem (item0);
		
		GameModel.AddAlly (testCard);
		testCard.Update (5.0f);
		
		// With item0 in play on side 1, testCard is expected in the graveyard after Update.
		Assert.True(GameModel.GraveyardContains(testCard));
		
		ShadowEraCard ally1 = new ShadowEraCard (91, CardSet.Expansion, 0);
		GameModel.AddAlly (ally1);
		
		Assert.AreEqual (0, ally1.attack);
		Assert.AreEqual (2, ally1.curHealth);
		
		ShadowEraCard item1 = new ShadowEraCard(85, 1);
		GameModel.AddItem (item1);
		
		ShadowEraCard ally2 = new ShadowEraCard (91, CardSet.Expansion, 0);
		GameModel.AddAlly (ally2);
		ally2.Update (5.0f);
		
		Assert.True(GameModel.GraveyardContains(ally2));
		
		// ally2 ended in the graveyard, so GetAttackValueChange does not find it among the allies
		// and ally1 keeps attack 0.
		Assert.AreEqual (0, ally1.attack);
		Assert.AreEqual (2, ally1.curHealth);
	}
}
