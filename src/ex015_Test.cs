/*
 * Tests expansion card 15. Its attack must grow by one for each friendly ally added and stay the
 * same for an enemy ally. When card 82 is cast at it, it must become poisoned but keep a
 * disabledCountdown of 0.
 */
using UnityEngine;
using SharpUnit;

public class ex015_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex015_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(15, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestIncreaseAttack() {
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		
		ShadowEraCard newAlly = new ShadowEraCard(21, 0);
		GameModel.AddAlly(newAlly);
		Assert.AreEqual(attack + 1, testCard.attack);
		
		ShadowEraCard secondAlly = new ShadowEraCard(22, 0);
		GameModel.AddAlly(secondAlly);
		Assert.AreEqual(attack + 2, testCard.attack);
		
		ShadowEraCard enemyAlly = new ShadowEraCard(22, 1);
		GameModel.AddAlly(enemyAlly);
		Assert.AreEqual(attack + 2, testCard.attack);
	}
	
	[Test]
	public void TestCantBeIncapacitated() {
		GameModel.AddAlly(testCard);
		
		// Card 82 on side 1 is given the test card as its target before OnCast runs, so the effect
		// lands on card 15.
		ShadowEraCard shadowJourneyman = new ShadowEraCard(82, 1);
		shadowJourneyman.SetTarget(testCard);
		shadowJourneyman.OnCast();
		Assert.True(testCard.isPoisoned);
		Assert.AreEqual(0, testCard.disabledCountdown);
	}
}
