/*
 * Tests an attachment cast on the enemy hero: the hero can neither attack nor defend, and after
 * four ended turns the card is in the graveyard.
 */
using SharpUnit;

public class ex108_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex108_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(108, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[Test]
	public void TestHeroCantDefendAndAttack () {
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(hero);
		testCard.OnCast();
		
		GameModel.Update(10.0f);

		Assert.False(hero.CanDefend());
		Assert.False(hero.CanAttack());
	}

	[Test]
	public void TestRemoveAfterTwoTurn() {
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);

		GameModel.AddHand(testCard);

		GameModel.Cast(testCard);

		testCard.SetTarget(hero);
		testCard.OnCast();

		// Two full rounds of turns pass before the graveyard is checked.
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		GameModel.EndTurn();
		GameModel.EndTurn();

		Assert.True(GameModel.GraveyardContains(testCard));
	}

}
