/*
 * Tests that an ordinary enemy ally, card 22, attacking expansion card 18 leaves the card's health
 * unchanged.
 */
using UnityEngine;
using SharpUnit;

public class ex018_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex018_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(18, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestReduceDamage() {
		GameModel.AddAlly(testCard);
		int health = testCard.curHealth;
		
		ShadowEraCard attacker = new ShadowEraCard(22, 1);
		GameModel.AddAlly(attacker);
		
		GameModel.Attack(attacker, testCard);
		Assert.AreEqual(health, testCard.curHealth);
	}
}
