/*
 * Tests an item that raises an ally's attack and health by 1. Its ability destroys an enemy item,
 * and removing it on the opponent's turn restores its owner's ally while leaving the enemy ally
 * unchanged.
 */
using SharpUnit;

public class ex107_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex107_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(107, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[Test]
	public void TestIncreaseAttackAndHealth() {
		ShadowEraCard target = new ShadowEraCard(29);

		GameModel.AddAlly(target);

		int curAttack = target.attack;
		int curHealth = target.curHealth;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(curAttack+1, target.attack);
		Assert.AreEqual(curHealth+1, target.curHealth);
	}

	[Test]
	public void TestAbility() {
		ShadowEraCard testItem = new ShadowEraCard(116, 1);

		GameModel.AddItem(testItem);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Cast(testCard);

		testCard.SetTarget(testItem);
		testCard.OnUseAbility();

		GameModel.Update(10.0f);

		Assert.True(GameModel.GraveyardContains(testItem));
	}

	/// <summary>
	/// Destroyed on the opponent's turn, the item takes its bonus back from its owner's allies and
	/// leaves the opponent's allies alone.
	/// </summary>
	[Test]
	public void TestDestroyedOnEnemyTurn() {
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		ShadowEraCard own = new ShadowEraCard(29, 0);
		ShadowEraCard enemy = new ShadowEraCard(29, 1);
		GameModel.AddAlly(own);
		GameModel.AddAlly(enemy);
		int curAttack = own.attack;
		int curHealth = own.curHealth;

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.EndTurn();
		// Damage 99 destroys the item after the turn has passed to the other side; the update then
		// lets the destruction finish.
		testCard.Damage(99);
		testCard.Update(2.0f);

		Assert.AreEqual(curAttack, own.attack);
		Assert.AreEqual(curHealth, own.curHealth);
		// Max health back at its starting value shows the +1 was removed, not merely lost as
		// damage.
		Assert.AreEqual(curHealth, own.maxHealth);
		// The own and enemy allies share card number 29, so both start at the same health.
		Assert.AreEqual(curHealth, enemy.curHealth);
		Assert.AreEqual(curHealth, enemy.maxHealth);
	}
}
