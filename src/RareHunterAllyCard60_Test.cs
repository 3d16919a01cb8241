/*
 * Checks the trap cost cut of the id 60 Hunter ally. With six resources and matching mana, the
 * ally is cast first, then goblinFlame, and goblinFlame's castCost is read afterwards.
 */
using UnityEngine;
using SharpUnit;

public class RareHunterAllyCard60_Test : TestCase {


	private ShadowEraCard testCard;

	public RareHunterAllyCard60_Test () {
	}

	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (60, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void SampleTest() {
		ShadowEraCard hero1 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (3, 1);
		GameModel.SetHero (hero2);

		ShadowEraCard goblinFlame = new ShadowEraCard (85, 0);

		GameModel.AddHand (goblinFlame);
		GameModel.AddHand (testCard);

		ShadowEraCard forest1 = new ShadowEraCard (21, 0);
		GameModel.AddResource (forest1);
		ShadowEraCard forest2 = new ShadowEraCard (21, 0);
		GameModel.AddResource (forest2);
		ShadowEraCard forest3 = new ShadowEraCard (21, 0);
		GameModel.AddResource (forest3);
		ShadowEraCard forest4 = new ShadowEraCard (21, 0);
		GameModel.AddResource (forest4);
		ShadowEraCard forest5 = new ShadowEraCard (21, 0);
		GameModel.AddResource (forest5);
		ShadowEraCard forest6 = new ShadowEraCard (21, 0);
		GameModel.AddResource (forest6);

		GameModel.SetCurSide (0);

		Assert.AreEqual (6, GameModel.ResourcesCount());

		// availableMana is set straight from the resource count, 6, to fund both casts.
		GameModel.availableMana = GameModel.ResourcesCount();

		// The ally is cast first so that its reduction is in effect when goblinFlame is cast.
		// IsReduced cuts only trap cards whose castCost is above 0, so this card's cut never takes
		// a cost below 0.
		testCard.OnCast ();
		goblinFlame.OnCast ();
		// The expected 2 is goblinFlame's cost after the ally's cut of 1.
		Assert.AreEqual (2, goblinFlame.castCost);
	}


	
}
