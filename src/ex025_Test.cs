/*
 * Tests that expansion card 25, cast from hand at an enemy ally, sends that ally to the enemy hand
 * and leaves the caster's hand empty.
 */
using UnityEngine;
using SharpUnit;

public class ex025_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex025_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(25, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestAbility() {
		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// The target is set and OnCast is called directly after Cast, so the effect runs against
		// the chosen ally.
		testCard.SetTarget(target);
		testCard.OnCast();
		
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.True(GameModel.EnemyHandContains(target));
	}
}
