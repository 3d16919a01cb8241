/*
 * Tests the damage ability of the id 59 Hunter item: an enemy ally on side 1 must lose exactly 1
 * health.
 */
using UnityEngine;
using SharpUnit;

public class HunterAbilityCard59_Test : TestCase {


	private ShadowEraCard testCard;

	public HunterAbilityCard59_Test () {
	}

	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (59, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void TestAbility() {

		ShadowEraCard target = new ShadowEraCard (21, 1);
		GameModel.AddAlly (target);
		int health = target.curHealth;
		GameModel.SetCurSide (0);
		GameModel.AddItem (testCard);
		testCard.SetTarget (target);
		// SetTarget and OnUseAbility are called directly, so only the damage is checked, not
		// AbilityCost or CanUseAbility.
		testCard.OnUseAbility ();
		Assert.AreEqual (health, target.curHealth + 1);
	}
	
}
