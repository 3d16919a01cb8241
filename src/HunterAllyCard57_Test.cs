using UnityEngine;
using SharpUnit;
using System.Collections.Generic;

/// <summary>
/// Checks that the id 57 ally cannot be attacked on the opponent's first turn after it arrives but
/// can be on the next, by counting side 1's attack targets each time.
/// </summary>
public class HunterAllyCard57_Test : TestCase {


	private ShadowEraCard testCard;

	public HunterAllyCard57_Test () {
	}

	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (57, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void TestHidden() {
		ShadowEraCard hero1 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (11, 1);
		GameModel.SetHero (hero2);
		ShadowEraCard ally = new ShadowEraCard (21, 1);
		GameModel.AddAlly (ally);
		GameModel.SetCurSide (0);
		GameModel.AddAlly (testCard);

		GameModel.EndTurn ();
		// It is side 1's turn, and side 0 has hero1 and the new ally. A count of 1 leaves the
		// stealthed ally out.
		List<ShadowEraCard> targets = GameModel.GetAttackTargets (null, true);
		Assert.AreEqual (1, targets.Count);
		// This EndTurn starts side 0's turn, which runs the stealth countdown down from 1. The
		// next EndTurn gives side 1 the turn again.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		// Targets is fetched again, so this checks the current
		// list.
		targets = GameModel.GetAttackTargets (null, true);
		Assert.AreEqual (2, targets.Count);
	}


	
}
