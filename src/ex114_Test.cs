/*
 * Tests an attachment that, when its host kills an ally in combat, raises the host's base attack
 * by 1 and heals it by 1.
 */
using SharpUnit;

public class ex114_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex114_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(114, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[SharpUnit.Test]
	public void TestAbility() {
		ShadowEraCard target = new ShadowEraCard(29);
		GameModel.AddAlly(target);
		target.maxHealth = 10;

		int curAttack = target.baseAttack;
		int curHealth = target.curHealth;

		ShadowEraCard target2 = new ShadowEraCard(26);
		GameModel.AddAlly(target2);

		ShadowEraCard target3 = new ShadowEraCard(26);
		GameModel.AddAlly(target3);

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();

		GameModel.Attack(target, target2);
		// The update lets the kill and its follow-up resolve before the stats are read.
		target.Update(5.0f);

		Assert.AreEqual(curAttack+1, target.baseAttack);
		Assert.AreEqual(curHealth+1, target.curHealth);
	}
}
