/*
 * Tests for the suppressing ally. They check that a suppressed card takes full damage, loses
 * stealth, and has no on-death effect on the hero, and that cancelling targeting still puts the
 * ally in play. Each test uses a fresh GameModel.model.
 */
using SharpUnit;

public class SuppressingAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public SuppressingAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (6, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

	// allies with stealth will not prevent targeting, they will remove stealth for one turn
	[Test]
	public void TestAbility() {
    ShadowEraCard target = new ShadowEraCard(43,1);
    GameModel.AddAlly(target);
    GameModel.Cast(testCard);
    testCard.SetTarget(target);
    testCard.OnCast();
    Assert.True(GameModel.AlliesContains(testCard));
    target.Damage(2);
    // Full damage is expected, meaning no passive reduction applied to the suppressed card.
    Assert.AreEqual((target.maxHealth - 2), target.curHealth);
  }
  [Test]
  public void TestCancel() {
    PlayerController controller = new PlayerController();
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.True (GameModel.CurGameState() == GameModel.GameStateType.target);
    controller.CancelTargeting();
    // Update(3) lets the cancel finish before the state and allies are checked.
    testCard.Update(3);
    Assert.True (GameModel.CurGameState() == GameModel.GameStateType.action);
    Assert.True(GameModel.AlliesContains(testCard));

  }

  [Test]
  public void TestRemoveStealth() {
    ShadowEraCard target = new ShadowEraCard(29,1);
    GameModel.AddAlly(target);
    // Before suppression the target cannot be attacked; once its passives are off, it can.
    Assert.False(target.CanBeAttacked());
    GameModel.Cast(testCard);
    testCard.SetTarget(target);
    testCard.OnCast();
    Assert.True(target.CanBeAttacked());
  }

  [Test]
  public void TestWithDeathbone() {
    ShadowEraCard hero = new ShadowEraCard(1,0);
    GameModel.SetHero(hero);
    ShadowEraCard deathbone = new ShadowEraCard(41,1);
    GameModel.AddAlly(deathbone);
    GameModel.Cast(testCard);
    testCard.SetTarget(deathbone);
    testCard.OnCast();
    // Deals lethal damage credited to the side-0 hero, then Update lets any death effects run.
    deathbone.Damage(10,0, hero);
    deathbone.Update(10);
    // The hero must stay at full health, so the suppressed card's death changes nothing for it.
    Assert.AreEqual(hero.maxHealth, hero.curHealth);
  }
}
