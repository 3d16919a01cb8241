/*
 * Checks that the card attaches to an ally and that 3 damage then leaves the ally only 2 below its
 * maximum.
 */
using SharpUnit;

public class ex106_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex106_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(106, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[Test]
	public void TestReducedDamage() {
		ShadowEraCard target = new ShadowEraCard(21);

		GameModel.AddAlly(target);

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();

		Assert.True(target.attachedCards.Contains(testCard));

		target.Damage(3);

		// The update gives the damage time to resolve before current health is read.
		GameModel.Update(10.0f);

		Assert.AreEqual(target.maxHealth-2, target.curHealth);
    }
}
