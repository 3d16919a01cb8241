/*
 * Tests the id 66 Priest item across three targeted casts, one by side 0 and two by side 1. After
 * each cast both heroes should be 2 health lower, and only side 0, the item's owner, should have
 * drawn a card.
 */
using UnityEngine;
using SharpUnit;

public class PriestItemCard66_Test : TestCase {
	
	
	private ShadowEraCard testCard;
	
	public PriestItemCard66_Test () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (66, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {
		
	}
	
	
	[Test]
	public void TestUse() {
		ShadowEraCard hero1 = new ShadowEraCard (3, 0); //p1
		ShadowEraCard hero2 = new ShadowEraCard (18, 1); //p2
		GameModel.SetHero (hero1);
		GameModel.SetHero (hero2);

		ShadowEraCard cE1 = new ShadowEraCard (26, 0);
		ShadowEraCard cE2 = new ShadowEraCard (47, 1);
		GameModel.AddAlly (cE1);
		GameModel.AddAlly (cE2);

		ShadowEraCard es1 = new ShadowEraCard (67, 1);
		ShadowEraCard ps1 = new ShadowEraCard (66, 1);
		ShadowEraCard hs1 = new ShadowEraCard (154, 0);

		GameModel.AddHand (es1);
		GameModel.AddHand (ps1);
		GameModel.AddHand (hs1);

		ShadowEraCard ss1 = new ShadowEraCard (22, 0);
		ShadowEraCard ss2 = new ShadowEraCard (22, 0);
		ShadowEraCard ss3 = new ShadowEraCard (22, 0);
		ShadowEraCard ss4 = new ShadowEraCard (22, 0);

		// Both decks are stocked so that draws have cards to take: four cards for side 0 and three
		// for side 1.
		GameModel.AddDeck (ss1);
		GameModel.AddDeck (ss2);
		GameModel.AddDeck (ss3);
		GameModel.AddDeck (ss4);

		ShadowEraCard ss11 = new ShadowEraCard (44, 1);
		ShadowEraCard ss12 = new ShadowEraCard (44, 1);
		ShadowEraCard ss13 = new ShadowEraCard (44, 1);

		GameModel.AddDeck (ss11);
		GameModel.AddDeck (ss12);
		GameModel.AddDeck (ss13);

		int p1Health = hero1.curHealth;
		int p2Health = hero2.curHealth;
		GameModel.SetCurSide (0);
		// The item goes into play on side 0's turn before any targeted cast, and the hand sizes
		// are read only after that.
		testCard.OnCast ();
		int p1OldHand = GameModel.HandCount (0);
		int p2OldHand = GameModel.HandCount (1);
		hs1.SetTarget (cE1);
		hs1.OnCast ();
		// hs1 targeting cE1 triggers the item once: 2 damage to each hero, one draw for side 0,
		// and no change to side 1's hand.
		Assert.AreEqual (p1Health - 2, hero1.curHealth);
		Assert.AreEqual (p2Health - 2, hero2.curHealth);
		Assert.AreEqual (p1OldHand + 1, GameModel.HandCount (0));
		Assert.AreEqual (p2OldHand, GameModel.HandCount (1));

		GameModel.EndTurn ();
		// The baselines are taken again after EndTurn, so any card drawn at the start of side 1's
		// turn is left out of the comparison.
		p1OldHand = GameModel.HandCount (0);
		p2OldHand = GameModel.HandCount (1);
		ps1.SetTarget (cE2);
		ps1.OnCast ();
		// Here side 1 casts on its own ally cE2. The item still fires, because its check is on the
		// targeter's card type, not its side. The draw goes to the item's owner, side 0, not to
		// the current side.
		Assert.AreEqual (p1Health - 4, hero1.curHealth);
		Assert.AreEqual (p2Health - 4, hero2.curHealth);
		Assert.AreEqual (p1OldHand + 1, GameModel.HandCount (0));
		Assert.AreEqual (p2OldHand, GameModel.HandCount (1));

		es1.SetTarget (cE1);
		es1.OnCast ();
		// After three triggers the damage totals 6. Side 0's hand is compared with the baseline
		// taken after EndTurn, so +2 counts the draws from both side 1 casts.
		Assert.AreEqual (p1Health - 6, hero1.curHealth);
		Assert.AreEqual (p2Health - 6, hero2.curHealth);
		Assert.AreEqual (p1OldHand + 2, GameModel.HandCount (0));
		Assert.AreEqual (p2OldHand, GameModel.HandCount (1));
	
	}
}
