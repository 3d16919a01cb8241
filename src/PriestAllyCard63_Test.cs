/*
 * Tests the id 63 Priest ally in two parts. The first is its hand cost cut, which applies to cards
 * costing 5 or more and lasts only while the ally is in play. The second is the damage reduction
 * and targeting change it gets while it carries an attachment.
 */
using UnityEngine;
using SharpUnit;

public class PriestAllyCard63_Test : TestCase {
	
	
	private ShadowEraCard testCard;
	
	public PriestAllyCard63_Test () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (63, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {
		
	}


	[Test]
	public void TestCostReducedBy1() {
		ShadowEraCard cost2 = new ShadowEraCard (22, 0);
		ShadowEraCard cost5 = new ShadowEraCard (29, 0);
		ShadowEraCard cost6 = new ShadowEraCard (40, 0);
		GameModel.AddHand (cost2);
		GameModel.AddHand (cost5);
		GameModel.AddHand (cost6);
		GameModel.SetCurSide (0);

		Assert.AreEqual (2, cost2.castCost);
		Assert.AreEqual (5, cost5.castCost);
		Assert.AreEqual (6, cost6.castCost);
		
		// Only cards with castCost of 5 or more are cut, so the 2-cost card stays at 2 while 5 and
		// 6 become 4 and 5.
		GameModel.AddAlly (testCard);
		Assert.True (GameModel.AlliesContains (testCard));
		Assert.AreEqual (2, cost2.castCost);
		Assert.AreEqual (4, cost5.castCost);
		Assert.AreEqual (5, cost6.castCost);

		testCard.Damage (10);
		testCard.Update (5);

		// Once 10 damage against its 4 health destroys the ally, the cut is gone and each cost is
		// back to its printed value.
		Assert.True (GameModel.GraveyardContains (testCard));
		Assert.AreEqual (2, cost2.castCost);
		Assert.AreEqual (5, cost5.castCost);
		Assert.AreEqual (6, cost6.castCost);

	}

	[Test]
	public void TestBearAttachment() {
		GameModel.AddAlly(testCard);
		int testCardHealth = testCard.curHealth;
		ShadowEraCard regenerationTotem = new ShadowEraCard(132, 1);
		ShadowEraCard vampirism = new ShadowEraCard (94, 1);
		ShadowEraCard reanimateStrong = new ShadowEraCard(22, 1);
		GameModel.AddAlly(reanimateStrong);
		GameModel.AddHand(regenerationTotem);
		GameModel.AddHand (vampirism);
		GameModel.SetCurSide (1);
		GameModel.Attack (reanimateStrong, testCard);
		testCard.Update (5);
		Assert.AreEqual (0, testCard.attachedCards.Count);
		// With no attachment there is no reduction, so the full 2-point hit from reanimateStrong
		// lands.
		Assert.AreEqual (testCardHealth-2, testCard.curHealth);

		Assert.AreEqual (2, regenerationTotem.GetTargets().Count);
		Assert.True (regenerationTotem.GetTargets().Contains(testCard));
		ShadowEraCard animateDead = new ShadowEraCard (67, 1);
		GameModel.AddHand (animateDead);
		animateDead.SetTarget (testCard);
		animateDead.OnCast ();
		Assert.AreEqual (1, testCard.attachedCards.Count);
		// Health is set to a fixed 4 so that the later drops can be measured from a known value.
		testCard.curHealth = 4;
		int newMuchTestCardHP = testCard.curHealth;
		
		GameModel.Attack (reanimateStrong, testCard);
		testCard.Update (5);
		// With one attachment, GetDamageReduction takes 1 off the same 2-point hit, so health goes
		// from 4 to 3.
		Assert.AreEqual (newMuchTestCardHP-1, testCard.curHealth);

		vampirism.OnCast ();
		testCard.Update (5);
		// Casting vampirism is expected to take one more point, leaving 2 of the 4.
		Assert.AreEqual (newMuchTestCardHP-2, testCard.curHealth);

		Assert.AreEqual (1, regenerationTotem.GetTargets().Count);
		// While it holds an attachment, testCard drops out of regenerationTotem's targets, so the
		// count falls from 2 to 1.
		Assert.False (regenerationTotem.GetTargets().Contains(testCard));
	
	}

}
