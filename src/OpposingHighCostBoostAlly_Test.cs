/*
 * Tests the opposing-cost boost ally. Three side-1 allies are added against the side-0 test card,
 * and the test expects attack and current health each to rise by 2. SetUp resets GameModel.model
 * before each test.
 */
using SharpUnit;

public class OpposingHighCostBoostAlly_Test : TestCase {

  private ShadowEraCard testCard;

  public OpposingHighCostBoostAlly_Test () {

  }

  public override void SetUp() {
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard (11, CardSet.Expansion, 0);
  }

  public override void TearDown() {

  }

  [Test]
  public void TestAttackAndHealthIncreased() {
    GameModel.AddAlly(testCard);
    int attack = testCard.attack;
    int health = testCard.curHealth;
    ShadowEraCard exp23 = new ShadowEraCard(23, 1);
    ShadowEraCard exp29 = new ShadowEraCard(29, 1);
    ShadowEraCard exp21 = new ShadowEraCard(21, 1);
    GameModel.AddAlly(exp23);
    GameModel.AddAlly(exp29);
    GameModel.AddAlly(exp21);
    testCard.GetAttackValueChange(testCard); // need to use GetAttackValueChange since this isn't getting reset here
    // Confirms the opposing side now has more allies than the test card's side.
    Assert.True(GameModel.AlliesCount(0) < GameModel.AlliesCount(1));
    // Of the three opposing allies, the expectations require exactly two to count toward the
    // boost.
    Assert.AreEqual(attack + 2, testCard.attack);
    Assert.AreEqual(health + 2, testCard.curHealth);
  }
}
