using UnityEngine;
using SharpUnit;

public class HunterAllyCard58_Test : TestCase {


	private ShadowEraCard testCard;

	public HunterAllyCard58_Test () {
	}

	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (58, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void TestGainAttackWeapons() {
		// Follows side 0's weapon attack as the id 58 ally is summoned and two of its owner's
		// turns start: from 2 to 3 to 4, then held at 4.
		ShadowEraCard hero1 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (3, 1);
		GameModel.SetHero (hero2);
		ShadowEraCard weapon = new ShadowEraCard (182, 0);
		GameModel.AddItem (weapon);
		Assert.AreEqual (2, weapon.attack);
		GameModel.SetCurSide (0);
		GameModel.AddAlly (testCard);
		Assert.AreEqual (3, weapon.attack);
		// Two EndTurns bring the turn back to side 0, whose turn start adds one more point, taking
		// 3 to 4.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		Assert.AreEqual (4, weapon.attack);
		// A further turn start leaves the attack at 4, because the boost applies only while attack
		// is below 4.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		Assert.AreEqual (4, weapon.attack);
	}
	
}
