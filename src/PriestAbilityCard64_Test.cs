/*
 * Tests the id 64 Priest ability on two enemy allies. One was played by side 1 itself and goes
 * back to side 1's deck. The other came from side 0's deck and goes back to side 0's deck through
 * originalOwner.
 */
using UnityEngine;
using SharpUnit;

public class PriestAbilityCard64_Test : TestCase {
	
	
	private ShadowEraCard testCard;
	
	public PriestAbilityCard64_Test () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (64, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {
		
	}
	
	
	[Test]
	public void TestUse() {
		ShadowEraCard priest1 = new ShadowEraCard (22, 1);
		ShadowEraCard priest2 = new ShadowEraCard (26, 1);

		GameModel.AddAlly (priest1);
		GameModel.AddAlly (priest2);
		GameModel.SetCurSide (1);
		Assert.AreEqual (0, GameModel.DeckCount ());
		Assert.AreEqual (2, GameModel.AlliesCount ());
		GameModel.EndTurn ();
		// EndTurn makes side 0 current, so side 1's allies are the enemy allies this card can
		// target.
		testCard.SetTarget (priest1);
		testCard.OnCast ();
		Assert.AreEqual (1, GameModel.AlliesCount (1));
		Assert.AreEqual (1, GameModel.DeckCount (1));
		Assert.True (GameModel.DeckContains (priest1));
	}

	[Test]
	public void TestWithStolenCard() {
		ShadowEraCard cE1 = new ShadowEraCard (21, 0);
		GameModel.AddDeck (cE1);
		ShadowEraCard hero1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (1, 1);
		GameModel.SetHero (hero2);
		ShadowEraCard stealCard = new ShadowEraCard (182, 0);
		GameModel.AddItem (stealCard);
		GameModel.SetCurSide (1);
		// After this attack, cE1 is in side 1's hand, as the next asserts show. It is then cast
		// there, so its ownerSide is 1, while the final asserts rely on its originalOwner still
		// being 0.
		GameModel.Attack (hero1, hero2);
		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (cE1));
		GameModel.Cast (cE1);
		Assert.AreEqual (0, GameModel.DeckCount (0));
		Assert.AreEqual (1, GameModel.AlliesCount (1));

		GameModel.EndTurn ();
		testCard.SetTarget (cE1);
		testCard.OnCast ();
		// OnCast sets ownerSide back to originalOwner before AddDeck, so cE1 lands in side 0's
		// deck, not side 1's.
		Assert.AreEqual (0, GameModel.AlliesCount (1));
		Assert.AreEqual (1, GameModel.DeckCount (0));
		Assert.True (GameModel.DeckContains (cE1));
	}

}
