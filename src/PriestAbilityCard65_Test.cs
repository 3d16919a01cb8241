/*
 * Tests the id 65 Priest ability. Cards from both sides give three side 0 allies two, one and no
 * attachments. Casting then strips every attachment and raises each ally's attack by the number it
 * lost.
 */
using UnityEngine;
using SharpUnit;

public class PriestAbilityCard65_Test : TestCase {
	
	
	private ShadowEraCard testCard;
	
	public PriestAbilityCard65_Test () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (65, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {
		
	}
	
	
	[Test]
	public void TestUse() {
		ShadowEraCard cs = new ShadowEraCard (67, 1);
		ShadowEraCard ps = new ShadowEraCard (66, 0);
		ShadowEraCard hs = new ShadowEraCard (154, 0);
		GameModel.AddHand (cs);
		GameModel.AddHand (ps);
		GameModel.AddHand (hs);
		ShadowEraCard cE1 = new ShadowEraCard (22, 0);
		ShadowEraCard cE2 = new ShadowEraCard (26, 0);
		ShadowEraCard cE3 = new ShadowEraCard (30, 0);
		GameModel.AddAlly (cE1);
		GameModel.AddAlly (cE2);
		GameModel.AddAlly (cE3);
		int cE1Attack = cE1.attack;
		int cE2Attack = cE2.attack;
		int cE3Attack = cE3.attack;

		// cs belongs to side 1, so it is cast on side 1's turn. ps and hs are cast after EndTurn
		// gives side 0 the turn.
		GameModel.SetCurSide (1);
		cs.SetTarget (cE1);
		cs.OnCast ();
		GameModel.EndTurn ();
		ps.SetTarget (cE1);
		ps.OnCast ();
		hs.SetTarget (cE2);
		hs.OnCast ();

		Assert.AreEqual (2, cE1.attachedCards.Count);
		Assert.AreEqual (1, cE2.attachedCards.Count);
		Assert.AreEqual (0, cE3.attachedCards.Count);

		// Attack was read before anything was attached, so the expected values are those readings
		// plus each ally's count: 2 for cE1, 1 for cE2 and 0 for cE3. cE3 confirms that an ally
		// with no attachment is left unchanged.
		testCard.OnCast ();
		Assert.AreEqual (0, cE1.attachedCards.Count);
		Assert.AreEqual (0, cE2.attachedCards.Count);
		Assert.AreEqual (0, cE3.attachedCards.Count);
		Assert.AreEqual (cE1Attack + 2, cE1.attack);
		Assert.AreEqual (cE2Attack + 1, cE2.attack);
		Assert.AreEqual (cE3Attack, cE3.attack);
	
	}
	
}
