/*
 * Tests the id 62 Priest ability in two ways. Casting returns the first resource to the hand and
 * trades the next one for 1 shadow energy. CanCast is checked below the hand limit and at it.
 */
using UnityEngine;
using SharpUnit;

public class PriestAbilityCard62_Test : TestCase {
	
	
	private ShadowEraCard testCard;
	
	public PriestAbilityCard62_Test () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (62, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {
		
	}
	
	
	[Test]
	public void TestUse() {
		GameModel.SetCurSide (0);
		ShadowEraCard ss1 = new ShadowEraCard (22, 0);
		ShadowEraCard p1 = new ShadowEraCard (26, 0);
		ShadowEraCard ha1 = new ShadowEraCard (47, 0);
		GameModel.AddResource (ss1);
		GameModel.AddResource (p1);
		GameModel.AddResource (ha1);
		Assert.AreEqual (3, GameModel.ResourcesCount ());
		Assert.AreEqual (0, GameModel.HandCount ());
		
		ShadowEraCard hero = new ShadowEraCard (5, 0);
		GameModel.SetHero (hero);
		int heroShadowEnergy = hero.shadowEnergy;
		GameModel.AddHand (testCard);

		// Resources start as ss1, p1 and ha1, and OnCast takes index 0 twice. So ss1 goes to the
		// hand, p1 becomes shadow energy and ha1 stays, leaving 1 resource. The hand count of 1 is
		// ss1 alone, since MoveCastCardToGraveyard moves the cast card out.
		testCard.OnCast ();
		hero.Update (5);
		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (ss1));
		Assert.AreEqual (heroShadowEnergy+1, hero.shadowEnergy);
		Assert.AreEqual (1, GameModel.ResourcesCount ());
	
	}

	[Test]
	public void TestFullHands() {
		GameModel.AddHand (new ShadowEraCard (21, 0));
		GameModel.AddHand (new ShadowEraCard (21, 0));
		GameModel.AddHand (new ShadowEraCard (21, 0));
		GameModel.AddHand (new ShadowEraCard (21, 0));
		GameModel.AddHand (testCard);
		Assert.AreEqual (5, GameModel.HandCount ());
		Assert.True (testCard.CanCast());
		GameModel.AddHand (new ShadowEraCard (21, 0));
		GameModel.AddHand (new ShadowEraCard (21, 0));
		Assert.AreEqual (7, GameModel.HandCount ());
		// CanCast compares HandCount with MaxHandSize. True at 5 cards and false at 7 puts the
		// limit at 6 or 7.
		Assert.False (testCard.CanCast());
	}
}
