/*
 * Tests for the cleanser. Fire and Ice attacks deal one point less, the ability clears poison and
 * frozen, CanUseAbility tracks whether any negative effect exists, and a hero-damaging card shows
 * the reduction on the owner's hero only. Each test starts from a new GameModel.model.
 */
using SharpUnit;

public class NegativeEffectCleanser_Test : TestCase {

    private ShadowEraCard testCard;

    public NegativeEffectCleanser_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (13, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

  [Test]
  public void TestReduceFireDamage() {
    GameModel.AddAlly(testCard);
    int health = testCard.curHealth;
    ShadowEraCard ally = new ShadowEraCard(21,1);
    ally.attackType = AttackTypeEnum.Fire;
    GameModel.Attack(ally, testCard);
    // Expected health is health - attack + 1: a 3-attack fire hit on 6 health leaves 4, not 3.
    Assert.AreEqual(health - ally.attack + 1, testCard.curHealth);
  }

  [Test]
  public void TestReduceIceDamage() {
    GameModel.AddAlly(testCard);
    int health = testCard.curHealth;
    ShadowEraCard ally = new ShadowEraCard(21,1);
    ally.attackType = AttackTypeEnum.Ice;
    GameModel.Attack(ally, testCard);
    Assert.AreEqual(health - ally.attack + 1, testCard.curHealth);
  }

  [Test]
  public void TestAbility() {
    GameModel.AddAlly(testCard);
    ShadowEraCard hero = new ShadowEraCard(1,0);
    GameModel.SetHero(hero);
    // Setting isPoisoned alone gives the hero a negative effect to remove.
    hero.isPoisoned = true;
    testCard.SetTarget(hero);
    testCard.OnUseAbility();
    Assert.AreEqual(false, hero.isPoisoned);
  }

  [Test]
  public void TestWithFrozenAlly() {
    GameModel.AddAlly(testCard);
    // The ally is made unexhausted, and two resources plus UpdateAvailableMana give exactly the 2
    // mana the ability costs.
    testCard.SetExhausted(false);
    GameModel.AddResource(new ShadowEraCard(21,0));
    GameModel.AddResource(new ShadowEraCard(21,0));
    GameModel.UpdateAvailableMana();
    ShadowEraCard ally = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally);
    // No ally has a negative effect yet, so there is nothing to target and the ability is
    // unavailable.
    Assert.False(testCard.CanUseAbility());
    // Freezing is enough to make the ally a valid target.
    ally.Freeze(2);
    Assert.True (ally.HasNegativeEffects());
    Assert.True(testCard.CanUseAbility());
    GameModel.Cast(testCard);
    testCard.SetTarget(ally);
    testCard.OnUseAbility();
    Assert.False(ally.HasNegativeEffects());
  }

  [Test]
  public void CheckWithSupernova() {
    GameModel.AddAlly(testCard);
    ShadowEraCard hero = new ShadowEraCard(1,0);
    GameModel.SetHero(hero);
    ShadowEraCard hero2 = new ShadowEraCard(1,1);
    GameModel.SetHero(hero2);
    ShadowEraCard supernova = new ShadowEraCard(78,0);
    GameModel.AddHand(supernova);
    GameModel.Cast(supernova);
    // The side-0 hero loses one point less than the side-1 hero (4 against 5), because side 0 owns
    // the cleanser.
    Assert.AreEqual(hero.maxHealth - 4, hero.curHealth);
    Assert.AreEqual(hero2.maxHealth - 5, hero2.curHealth);
  }

}
