/*
 * Tests expansion card 16: four allies placed straight into the graveyard plus a fifth killed on
 * the field must give it 1 more attack and 1 more current health.
 */
using UnityEngine;
using SharpUnit;

public class ex016_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex016_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(16, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestIncreaseAttackAndHealth() {
		GameModel.AddAlly(testCard);
		int attack = testCard.attack;
		// The variable holds the starting current health, which the buff is expected to raise by
		// one.
		int maxHealth = testCard.curHealth;
		
		ShadowEraCard graveyard1 = new ShadowEraCard(21, 0);
		ShadowEraCard graveyard2 = new ShadowEraCard(21, 0);
		ShadowEraCard graveyard3 = new ShadowEraCard(21, 0);
		ShadowEraCard graveyard4 = new ShadowEraCard(21, 0);
		ShadowEraCard graveyard5 = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(graveyard1);
		GameModel.AddGraveyard(graveyard2);
		GameModel.AddGraveyard(graveyard3);
		GameModel.AddGraveyard(graveyard4);
		GameModel.AddAlly(graveyard5);
		
		// Damage of 99 kills the fifth ally, and Update(2f) lets its death play out before the
		// checks run.
		graveyard5.Damage(99);
		graveyard5.Update(2f);
		
		Assert.AreEqual(attack + 1, testCard.attack);
		Assert.AreEqual(maxHealth + 1, testCard.curHealth);
	}
}
