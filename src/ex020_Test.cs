/*
 * Tests expansion card 20's ability to attack through stealth and protector. Each test compares
 * GetAttackTargets for card 20 with the result for a plain card 21 on the same side, which must
 * see fewer targets.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ex020_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex020_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(20, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {}

	[Test]
	public void TestIgnoreStealth() {
		GameModel.AddAlly(testCard);
		
		// Card 29 on side 1 is expected to be stealthed, so card 20 finds 1 target while the plain
		// attacker finds 0.
		ShadowEraCard theStealsh = new ShadowEraCard(29, 1);
		GameModel.AddAlly(theStealsh);
		
		List<ShadowEraCard> cards = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, cards.Count);
		
		ShadowEraCard attacker = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attacker);
		// green goblin is now stealthed, so normal attackers wont see him
		cards = GameModel.GetAttackTargets(attacker, false);
		Assert.AreEqual(0, cards.Count);
	}
	
	[Test]
	public void TestIgnoreProtector() {
		GameModel.AddAlly(testCard);
		
		ShadowEraCard lionHeart = new ShadowEraCard(40, 1);
		GameModel.AddAlly(lionHeart);
		
		ShadowEraCard knightOfAesop = new ShadowEraCard(21, 1);
		GameModel.AddAlly(knightOfAesop);
		
		List<ShadowEraCard> cards = GameModel.GetAttackTargets(testCard, false);
		// Card 40 on side 1 is expected to act as a protector: card 20 sees both enemy allies,
		// while the plain attacker sees only 1.
		Assert.AreEqual(2, cards.Count);
		
		ShadowEraCard attacker = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attacker);
		cards = GameModel.GetAttackTargets(attacker, false);
		Assert.AreEqual(1, cards.Count);
	}
	
	[Test]
	public void TestIgnoreStealthOnHero() {
		GameModel.AddAlly(testCard);
		testCard.SetExhausted(false);
		
		// Enemy hero 18 is the only target at first. After Cast hides it, card 20 must still see
		// it, while the plain attacker must see nothing.
		ShadowEraCard dg = new ShadowEraCard(18, 1);
		GameModel.SetHero(dg);
		
		List<ShadowEraCard> cards = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, cards.Count);
		
		// once dg uses his ability, he hides
		GameModel.Cast(dg);
		
		cards = GameModel.GetAttackTargets(testCard, false);
		Assert.AreEqual(1, cards.Count);
		
		ShadowEraCard attacker = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attacker);
		
		cards = GameModel.GetAttackTargets(attacker, false);
		Assert.AreEqual(0, cards.Count);
	}
}
