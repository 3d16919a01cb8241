/*
 * Tests expansion card 22 against an enemy hero's weapon, card 186, which starts at durability 5.
 * One hero attack on the card must take 2 durability, and killing the card must send the weapon to
 * the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class ex022_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex022_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(22, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestAbility() {
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		
		GameModel.AddAlly(testCard);
		
		ShadowEraCard weapon = new ShadowEraCard(186, 1);
		GameModel.AddItem(weapon);
		
		Assert.AreEqual(5, weapon.durability);
		int dur = weapon.durability;
		
		GameModel.Attack(hero, testCard);
		Assert.AreEqual(dur - 2, weapon.durability);
	}
	
	[Test]
	public void TestOnKilled() {
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		
		GameModel.AddAlly(testCard);
		// With 1 health the attack kills the card, and Update(2) on the weapon lets its
		// destruction finish before the graveyard check.
		testCard.curHealth = 1;
		
		ShadowEraCard weapon = new ShadowEraCard(186, 1);
		GameModel.AddItem(weapon);
		
		GameModel.Attack(hero, testCard);
		
		weapon.Update(2);
		Assert.True(GameModel.GraveyardContains(weapon));
	}
}
