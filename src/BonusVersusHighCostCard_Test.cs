/*
 * Checks when the cost-based bonus applies: on attack against a costly ally, but not when the card
 * defends or attacks a hero. Targets get 0 attack and 10 health so only the card's own damage is
 * measured.
 */
using UnityEngine;
using SharpUnit;

public class BonusVersusHighCostCard_Test : TestCase {
	private ShadowEraCard testCard;
	
	public BonusVersusHighCostCard_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( 2, CardSet.Expansion, 0 );
	}
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
		GameModel.AddAlly( testCard );
		ShadowEraCard target = new ShadowEraCard( 21, 1 );
		GameModel.AddAlly( target );
		target.castCost = 1;
		target.attack = 0;
		target.maxHealth = 10;
		target.curHealth = 10;
		Assert.AreEqual( 3, testCard.attack );
		GameModel.Attack( testCard, target );
		Assert.AreEqual( target.maxHealth - testCard.attack, target.curHealth );
		target.curHealth = target.maxHealth;
		target.castCost = 5;
		GameModel.Attack( testCard, target );
		// Cast cost 5 meets the threshold: 10 - 3 - 1 leaves 6 health, against 7 after the cost-1
		// attack above.
		Assert.AreEqual( target.maxHealth - testCard.attack-1, target.curHealth );
	}

	[Test]
	public void TestNoBonusOnDefend() {
		GameModel.AddAlly( testCard );
		ShadowEraCard target = new ShadowEraCard( 21, 1 );
		GameModel.AddAlly( target );
		target.castCost = 5;
		target.attack = 0;
		target.maxHealth = 10;
		target.curHealth = 10;
		Assert.AreEqual( 3, testCard.attack );
		GameModel.Attack( target, testCard );
		// Here the costly ally is the attacker, so the card's return hit stays at 3 and leaves the
		// ally at 7.
		Assert.AreEqual( target.maxHealth - testCard.attack, target.curHealth );
	}

	[Test]
	public void TestNoBonusOnHero() {
		ShadowEraCard target = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( target );
		GameModel.Attack( testCard, target );
		Assert.AreEqual( target.maxHealth - testCard.attack, target.curHealth );
	}
}
