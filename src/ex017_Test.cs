/*
 * Tests expansion card 17. An enemy hero ability that kills the card must cost that hero 1 health.
 * The card's own ability must put it in the graveyard and give back 2 mana at the next action
 * phase. Two copies fighting take only ordinary combat damage. Zero damage triggers nothing, while
 * 1 damage returns 1.
 */
using UnityEngine;
using SharpUnit;

public class ex017_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex017_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(17, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestDamageReturn() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard attacker = new ShadowEraCard(5, 1);
		GameModel.SetHero(attacker);
		int attackerHealth = attacker.curHealth;
		
		// Hero 5 on side 1 uses its ability, Update(7f) lets it resolve, and the card is expected
		// to end at 0 health.
		attacker.OnUseAbility();
		GameModel.Update(7f);
		
		Assert.AreEqual(0, testCard.curHealth);
		Assert.AreEqual(attackerHealth - 1, attacker.curHealth);
	}
	
	[Test]
	public void TestRenewResources() {
		GameModel.AddAlly(testCard);
		
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		
		// With three resources, the action phase gives 3 mana, and casting a 3-cost card spends
		// all of it.
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		Assert.AreEqual(3, GameModel.availableMana);
		
		ShadowEraCard castCard = new ShadowEraCard(21, 0);
		castCard.castCost = 3;
		GameModel.AddHand(castCard);
		GameModel.Cast(castCard);
		
		Assert.AreEqual(0, GameModel.availableMana);
		
		testCard.OnUseAbility();
		testCard.Update(2);
		
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		Assert.True(GameModel.GraveyardContains(testCard));
		// Only two of the three spent resources come back, matching a refill that stops after two.
		Assert.AreEqual(2, GameModel.availableMana);
	}
	
	[Test]
	public void TestTwoAllies() {
		GameModel.AddAlly(testCard);
		ShadowEraCard enemy = new ShadowEraCard(17, CardSet.Expansion, 1);
		GameModel.AddAlly(enemy);
		
		GameModel.Attack(testCard, enemy);
		
		// Each side loses exactly the other's attack, so combat damage adds no return hit.
		Assert.AreEqual(testCard.maxHealth - enemy.attack, testCard.curHealth);
		Assert.AreEqual(enemy.maxHealth - testCard.attack, enemy.curHealth);
	}
	
	[Test]
	public void TestNoDamage() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard enemy = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemy);
		enemy.attack = 0;
		
		// Non-combat damage of 0 must leave the source at full health, and a 1-damage hit must
		// cost it exactly 1.
		testCard.Damage(0, 0f, enemy, false, false);
		Assert.AreEqual(enemy.maxHealth, enemy.curHealth);
		
		testCard.Damage(1, 0f, enemy, false, false);
		Assert.AreEqual(enemy.maxHealth - 1, enemy.curHealth);
	}
}
