/*
 * Tests expansion card 19. Its attack must rise by the attacker's attack after taking a hit. Card
 * 128 is expected to add 2 attack when cast and 1 more once it is destroyed with 99 damage.
 */
using UnityEngine;
using SharpUnit;

public class ex019_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex019_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(19, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestAttackIncreaseByDamage() {
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		
		ShadowEraCard attacker = new ShadowEraCard(22, 1);
		GameModel.AddAlly(attacker);
		
		GameModel.Attack(attacker, testCard);
		Assert.AreEqual(attack + attacker.attack, testCard.attack);
	}
	
	[Test]
	public void TestWithShardOfPower() {
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		
		ShadowEraCard card = new ShadowEraCard(128, 0);
		GameModel.AddHand(card);
		
		GameModel.Cast(card);
		
		Assert.AreEqual(attack + 2, testCard.attack);
		
		card.Damage(99);
		Assert.AreEqual(attack + 3, testCard.attack);
	}
}
