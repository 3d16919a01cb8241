/*
 * Tests card 88 cast on side 0 with card1 as the only other card in hand. OnCast in
 * UncommonValnotecAbilityCard88 therefore picks card1, saves its cost and sets that cost to 0.
 */
using UnityEngine;
using SharpUnit;

public class ex088_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex088_Test() {
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(88, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	//sample test
	public void SampleTest() {

		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		ShadowEraCard card1 = new ShadowEraCard(22, 0);
		GameModel.AddHand(card1);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(5);

		// Each pair of EndTurn calls is one round. The cost stays 0 while turns is 1 to 3.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Update(5);
		Assert.AreEqual(card1.castCost, 0);

		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Update(5);
		Assert.AreEqual(card1.castCost, 0);

		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Update(5);
		Assert.AreEqual(card1.castCost, 0);

		
		// In the fourth round turns passes 3 and card1 is still in hand, so its saved cost of 2 is
		// restored.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Update(5);
		Assert.AreEqual(card1.castCost, 2);

	}
}
