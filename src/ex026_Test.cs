/*
 * Tests expansion card 26. Both heroes are card 16, and five cards are put in the graveyard. After
 * the turn ends, the enemy hero uses its ability, and card 26 must then give its owner one shadow
 * energy and one more card in hand.
 */
using UnityEngine;
using SharpUnit;

public class ex026_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex026_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(26, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestAbility() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard heroOne = new ShadowEraCard(16, 0);
		GameModel.SetHero(heroOne);
		
		ShadowEraCard heroTwo = new ShadowEraCard(16, 1);
		GameModel.SetHero(heroTwo);
		
		// we can abuse the fact that there is no difference between
		// yours and the enemy's cards
		ShadowEraCard one = new ShadowEraCard(22, 1);
		ShadowEraCard two = new ShadowEraCard(88, 1);
		ShadowEraCard three = new ShadowEraCard(21, 1);
		ShadowEraCard four = new ShadowEraCard(22, 1);
		ShadowEraCard five = new ShadowEraCard(82, 1);
		GameModel.AddGraveyard(one);
		GameModel.AddGraveyard(two);
		GameModel.AddGraveyard(three);
		GameModel.AddGraveyard(four);
		GameModel.AddGraveyard(five);
		
		ShadowEraCard six = new ShadowEraCard(21, 0);
		GameModel.AddDeck(six);
		
		// Both heroes start at 5 energy, so the check compares against a known base.
		heroOne.shadowEnergy = 5;
		heroTwo.shadowEnergy = 5;
		int oldEnergy = heroOne.shadowEnergy;
		
		GameModel.SetCurSide(0);
		GameModel.Cast(testCard);
		int oldHand = GameModel.HandCount();
		
		GameModel.EndTurn();
		// After EndTurn, side 1 is current, so EnemyHandCount below is expected to read the hand
		// of card 26's owner.
		Assert.AreEqual(5, GameModel.GraveyardCount());
		
		// The hero's ability is aimed at the first target it offers, and what that ability does is
		// what card 26 is expected to react to.
		heroTwo.SetTarget(heroTwo.GetAbilityTargets()[0]);
		heroTwo.OnUseAbility();
		Assert.AreEqual(oldEnergy, heroOne.shadowEnergy - 1);
		Assert.AreEqual(oldHand + 1, GameModel.EnemyHandCount());
	}
}
