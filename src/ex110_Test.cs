/*
 * Tests an attachment that adds 2 attack and 2 health to an ally and takes both back when the card
 * is destroyed.
 */
using SharpUnit;

public class ex110_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex110_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(110, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[SharpUnit.Test]
	public void TestIncreaseAttackAndHealth() {
		ShadowEraCard target = new ShadowEraCard(21);

		GameModel.AddAlly(target);

		int curAttack = target.attack;
		int curHealth = target.curHealth;

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();

		Assert.True(target.attachedCards.Contains(testCard));
		Assert.AreEqual(curAttack+2, target.attack);
		Assert.AreEqual(curHealth+2, target.curHealth);

		// Destroying the card must undo both bonuses, leaving attack and health at their starting
		// values.
		testCard.Damage(99);

		Assert.AreEqual(curAttack, target.attack);
		Assert.AreEqual(curHealth, target.curHealth);
    }
}
