/*
 * Tests card 115 from the expansion set cast onto an attacking ally: each attack, first on an
 * enemy ally and then on the enemy hero, must deal the attacker's attack value plus 2. The victim
 * gets 10 health so it survives to be checked.
 */
using UnityEngine;

public class ex115_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex115_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(115, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void SampleTest()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard attacker = new ShadowEraCard(29, 0);
		GameModel.AddAlly(attacker);
		ShadowEraCard victim = new ShadowEraCard(26, 1);
		GameModel.AddAlly(victim);
		victim.curHealth = 10;
		victim.maxHealth = 10;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(attacker);
		testCard.OnCast();
		GameModel.Attack(attacker, victim);

		// Update lets the attack resolve before health is read.
		attacker.Update(5);

		SharpUnit.Assert.AreEqual(victim.maxHealth - attacker.attack - 2, victim.curHealth);

		GameModel.Attack(attacker, hero2);

		attacker.Update(5);

		SharpUnit.Assert.AreEqual(hero2.maxHealth - attacker.attack - 2, hero2.curHealth);
	}
}
