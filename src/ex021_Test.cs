/*
 * Tests that casting expansion card 21 at an ally leaves that ally unable to defend.
 */
using UnityEngine;
using SharpUnit;

public class ex021_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex021_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(21, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestOnCast() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard a = new ShadowEraCard(21, 0);
		GameModel.Cast(a);
		
		// SetTarget must come before OnCast so that the effect has a card to act on.
		testCard.SetTarget(a);
		testCard.OnCast();
		Assert.AreEqual(a.CanDefend(), false);
	}
}
