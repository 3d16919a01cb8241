/*
 * Tests the shadow-energy-immune ally. A side-1 hero spends shadow energy and the ally must take
 * no damage while the other side-0 allies are hit. A later test expects a weapon attack after a
 * cast to deal its full damage. SetUp resets GameModel.model each time.
 */
using SharpUnit;

public class ShadowEnergyImmuneAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public ShadowEnergyImmuneAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (12, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

	[Test]
	public void TestImmuneShadowAbilities() {
    GameModel.AddAlly(testCard);
    int health = testCard.curHealth;
    ShadowEraCard ally1 = new ShadowEraCard(21, 0);
    ShadowEraCard ally2 = new ShadowEraCard(31, 0);
    GameModel.AddAlly(ally1);
    GameModel.AddAlly(ally2);
    ShadowEraCard heatBot = new ShadowEraCard(5, 1);
    GameModel.SetHero(heatBot);
    heatBot.shadowEnergy = 5;
    // Casting the hero with 5 energy spent should kill ally1 and leave ally2 at 2, while the
    // immune ally keeps its health.
    GameModel.Cast(heatBot);
    Assert.AreEqual(0, ally1.curHealth);
    Assert.AreEqual(2, ally2.curHealth);
    Assert.AreEqual(health, testCard.curHealth);
  }

  [Test]
  public void TestWithLogan() {
    GameModel.AddAlly(testCard);
    ShadowEraCard vera = new ShadowEraCard(12, 1);
    GameModel.SetHero(vera);
    vera.shadowEnergy = 10;
    ShadowEraCard logan = new ShadowEraCard(184, 1);
    GameModel.AddItem(logan);
    GameModel.Cast(vera);
    GameModel.Attack(vera, testCard);
    // Updating both cards lets the pending attack finish before health is read.
    testCard.Update(10);
    vera.Update(10);
    // The test expects exactly the item's attack to be removed from max health.
    Assert.AreEqual(testCard.maxHealth - logan.attack, testCard.curHealth);
  }
}
