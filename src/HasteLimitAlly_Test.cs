/*
 * Tests for the haste-limiting ally. It runs on side 0 against side-1 allies, covering the haste
 * block, the block lifting while disabled, and the health-based attack restriction. SetUp gives
 * each test a new GameModel.model.
 */
using System.Collections.Generic;
using SharpUnit;

public class HasteLimitAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public HasteLimitAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (5, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

	// weakling without haste
	[Test]
	public void TestNoHaste() {
    GameModel.AddAlly(testCard);
    GameModel.EndTurn();
    ShadowEraCard jade = new ShadowEraCard(25,1);
    GameModel.AddAlly(jade);
    // With the limiter able to act, the side-1 ally must come in exhausted and unable to attack.
    Assert.False(jade.CanAttack());
    Assert.True(jade.isExhausted);
  }

  [Test]
	public void TestStillHasteWhenDisabled() {
    GameModel.AddAlly(testCard);
    // Disabling the limiter for one turn stops it attacking or defending, so the side-1 ally keeps
    // haste.
    testCard.Disable(1);
    GameModel.EndTurn();
    ShadowEraCard jade = new ShadowEraCard(25,1);
    GameModel.AddAlly(jade);
    Assert.True(jade.CanAttack());
    Assert.False(jade.isExhausted);
  }

  [Test]
  public void TestCantAttack() {
    GameModel.AddAlly(testCard);
    ShadowEraCard weak = new ShadowEraCard(21,1);
    // Health 1 is at or under the limit of 3, so the weak ally gets no targets. The strong ally at
    // 5 gets one target, the limiter.
    weak.curHealth = 1;
    GameModel.AddAlly(weak);
    ShadowEraCard strong = new ShadowEraCard(21,1);
    strong.curHealth = 5;
    GameModel.AddAlly(strong);
    GameModel.EndTurn();
    List<ShadowEraCard> targets = GameModel.GetAttackTargets(weak, false);
    Assert.AreEqual(0, targets.Count);
    targets = GameModel.GetAttackTargets(strong, false);
    Assert.AreEqual(1, targets.Count);
  }
}
