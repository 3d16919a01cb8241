/*
 * Tests card 85 cast from hand on side 0, with three copies of card 21 among side 0's allies.
 * UncommonValnotecAbilityCard85.OnCast adds 1 to each ally's attackBonusEndTurn and calls
 * UpdateAttack on it.
 */
using UnityEngine;
using SharpUnit;

public class ex085_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex085_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(85, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestAdd1Attack() {
		ShadowEraCard ally0 = new ShadowEraCard (17, 0);
		GameModel.SetHero (ally0);

		ShadowEraCard ally1 = new ShadowEraCard (21, 0);
		// The second constructor argument is the side, so all three allies land on side 0 and
		// AlliesCount is 3 when OnCast loops.
		GameModel.AddAlly (ally1);
		ShadowEraCard ally2 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally2);
		ShadowEraCard ally3 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally3);

		ShadowEraCard item0 = new ShadowEraCard (21, 1);
		item0.curHealth = 10;
		ShadowEraCard targetAlly = new ShadowEraCard (115, 0);

		GameModel.SetCurSide (0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update (5);

		Assert.True(targetAlly.attack == 2);

	}
}
