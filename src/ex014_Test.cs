/*
 * Tests expansion card 14: when it attacks an enemy ally left at 1 health, that ally must die, two
 * friendly allies must each gain 1 health, and card 14's own health must not change.
 */
using UnityEngine;
using SharpUnit;

public class ex014_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex014_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(14, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestIncreaseAllyHealth() {
		GameModel.AddAlly(testCard);
		int health = testCard.curHealth;
		
		ShadowEraCard newAlly = new ShadowEraCard(21, 0);
		GameModel.AddAlly(newAlly);
		
		ShadowEraCard secondAlly = new ShadowEraCard(22, 0);
		GameModel.AddAlly(secondAlly);
		
		int newHealth = newAlly.curHealth;
		int secondHealth = secondAlly.curHealth;
		
		ShadowEraCard attacker = new ShadowEraCard(22, 1);
		GameModel.AddAlly(attacker);
		// Setting health to 1 makes the attack lethal, and the test expects that death to raise
		// the other allies' health.
		attacker.curHealth = 1;
		
		GameModel.Attack(testCard, attacker);
		Assert.AreEqual(0, attacker.curHealth);
		Assert.AreEqual(newHealth + 1, newAlly.curHealth);
		Assert.AreEqual(secondHealth + 1, secondAlly.curHealth);
		Assert.AreEqual(health, testCard.curHealth);
	}
}
