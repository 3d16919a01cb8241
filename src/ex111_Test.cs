/*
 * Tests an attachment that boosts a poisoned ally by 2 attack and 1 health, then removes itself
 * and restores the ally's stats once the poison is cleared. A second test checks that it takes
 * nothing back if destroyed before any negative effect appeared.
 */
using SharpUnit;

public class ex111_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex111_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(111, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[SharpUnit.Test]
	public void SampleTest() {
		ShadowEraCard hero1 = new ShadowEraCard(7);
		GameModel.SetHero(hero1);

		ShadowEraCard hero2 = new ShadowEraCard(7, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard target = new ShadowEraCard(21);

		GameModel.AddAlly(target);

		int curAttack = target.attack;
		int curHealth = target.curHealth;

		// Poisoning before the cast gives the host a negative effect, so the boost applies at
		// once.
		target.Poison(null);

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();

		Assert.AreEqual(curAttack+2, target.attack);
		Assert.AreEqual(curHealth+1, target.curHealth);

		target.RemoveNegativeEffects();

		// Two seconds of update let the card notice that the effect is gone and remove itself.
		testCard.Update(2.0f);

		Assert.AreEqual(0, target.attachedCards.Count);
		Assert.AreEqual(curAttack, target.attack);
		Assert.AreEqual(curHealth, target.curHealth);
	}

	/// <summary>
	/// Destroyed before its host ever had a negative effect, the card takes back nothing.
	/// </summary>
	[SharpUnit.Test]
	public void TestDestroyedUnused() {
		GameModel.SetHero(new ShadowEraCard(7));
		GameModel.SetHero(new ShadowEraCard(7, 1));
		ShadowEraCard target = new ShadowEraCard(21);
		GameModel.AddAlly(target);
		int curHealth = target.curHealth;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		// The host never had a negative effect, so destroying the card must leave max and current
		// health at their starting values.
		testCard.Damage(99);
		testCard.Update(2.0f);

		Assert.AreEqual(0, target.attachedCards.Count);
		Assert.AreEqual(curHealth, target.maxHealth);
		Assert.AreEqual(curHealth, target.curHealth);
	}
}
