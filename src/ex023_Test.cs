/*
 * Tests that expansion card 23, when killed by an enemy ally's attack, destroys that attacker.
 * Hero 16's ability used on the card must then cost that hero 2 health.
 */
using UnityEngine;
using SharpUnit;

public class ex023_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex023_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(23, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestOnUseAbility() {
		GameModel.AddAlly(testCard);
		testCard.curHealth = 1;
		
		ShadowEraCard hero = new ShadowEraCard(16, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard attacker = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attacker);
		
		GameModel.Attack(attacker, testCard);
		
		// Update(2) lets the attacker's death finish before the graveyard check.
		attacker.Update(2);
		Assert.True(GameModel.GraveyardContains(attacker));
		
		hero.SetTarget(testCard);
		hero.OnUseAbility();
		Assert.AreEqual(hero.maxHealth - 2, hero.curHealth);
	}
}
