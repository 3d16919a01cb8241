/*
 * Tests expansion card 24's ability on enemy card 43. While the ability is active, a friendly
 * ally's attack must deal full damage. After two EndTurn calls the effect must have lapsed, so 1
 * less damage lands.
 */
using UnityEngine;
using SharpUnit;

public class ex024_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex024_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(24, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestOnUseAbility() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard defender = new ShadowEraCard(21, 0);
		GameModel.AddAlly(defender);
		
		ShadowEraCard attacked = new ShadowEraCard(43, 1);
		GameModel.AddAlly(attacked);
		GameModel.SetCurSide(0);
		
		// target card before the next step.
		// The OnSelect event does this.
		testCard.SetTarget(attacked);
		testCard.OnUseAbility();
		
		GameModel.Attack(defender, attacked);
		Assert.AreEqual(attacked.maxHealth - defender.attack, attacked.curHealth);
		
		// Both cards are set back to full health so the second attack is measured from the same
		// starting point.
		defender.curHealth = defender.maxHealth;
		attacked.curHealth = attacked.maxHealth;
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Attack(defender, attacked);
		Assert.AreEqual(attacked.maxHealth - defender.attack + 1, attacked.curHealth);
	}
}
