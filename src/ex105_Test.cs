/*
 * Checks that casting the card on a graveyard card leaves 3 of the 5 graveyard cards and raises
 * the hero's shadow energy by 1.
 */
using SharpUnit;

public class ex105_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex105_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(105, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[Test]
	public void TestRemoveCards() {

		GameModel.AddHand(testCard);

		ShadowEraCard target = new ShadowEraCard(21);

		// Three graveyard cards share number 21, and the target is one of them.
		GameModel.AddGraveyard(target);
		GameModel.AddGraveyard(new ShadowEraCard(21));
		GameModel.AddGraveyard(new ShadowEraCard(21));
		GameModel.AddGraveyard(new ShadowEraCard(22));
		GameModel.AddGraveyard(new ShadowEraCard(23));

		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);

		int curEnergy = hero.shadowEnergy;

		GameModel.Cast(testCard);

		testCard.SetTarget(target);

		testCard.OnCast();
		GameModel.Update(10.0f);

		// Two cards must have left the graveyard, taking it from 5 to 3.
		Assert.AreEqual(3, GameModel.GraveyardCount());
		Assert.AreEqual(curEnergy+1, hero.shadowEnergy);
    }
}
