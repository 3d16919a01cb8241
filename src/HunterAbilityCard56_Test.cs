/*
 * Records side 0's hand size on its own turn, passes the turn to side 1, and has side 1 turn a
 * hand card into a resource. It then expects side 0's hand, now the enemy hand, to be one card
 * larger.
 */
using UnityEngine;
using SharpUnit;

public class HunterAbilityCard56_Test : TestCase {


	private ShadowEraCard testCard;

	public HunterAbilityCard56_Test () {
	}

	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (56, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void TestDrawACard() {
		ShadowEraCard hero1 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (11, 1);
		GameModel.SetHero (hero2);
		GameModel.AddDeck(new ShadowEraCard (21,0));
		GameModel.AddDeck(new ShadowEraCard (21,0));
		GameModel.AddDeck(new ShadowEraCard (21,0));
		ShadowEraCard waterElemental = new ShadowEraCard (29, 1);
		GameModel.AddHand (waterElemental);
		GameModel.SetCurSide (0);
		// opHand is side 0's hand size, taken while side 0 is current.
		int opHand = GameModel.HandCount ();
		GameModel.EndTurn();
		GameModel.AddResource (waterElemental);
		// After EndTurn side 0 is the enemy, so EnemyHandCount is compared with opHand plus one.
		Assert.AreEqual(GameModel.EnemyHandCount(), opHand + 1);
		
	}


	
}
