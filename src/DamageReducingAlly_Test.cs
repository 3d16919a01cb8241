/*
 * SharpUnit tests for the Expansion 8 ally. They check three things: a hero's item-armed attack is
 * cut to 1 point, direct Damage calls are not reduced, and the +1 attack appears only when a
 * second Expansion 8 ally joins. SetUp builds a fresh GameModel.model before each test so board
 * state never carries over.
 */
using SharpUnit;

public class DamageReducingAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public DamageReducingAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (8, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

  // attacks by items are considered attacks by heroes - they will also reduce damage for items
	[Test]
	public void TestDamageReduction() {
    GameModel.AddAlly(testCard);
    ShadowEraCard hero = new ShadowEraCard(1,1);
    GameModel.SetHero(hero);
    ShadowEraCard lethalBlade = new ShadowEraCard(194, 1);
    GameModel.AddItem(lethalBlade);
    // The item's attack of 2 makes the hero's hit large enough to show the reduction; the asserts
    // expect 2 to drop to 1.
    Assert.AreEqual(2, lethalBlade.attack);
    GameModel.Attack(hero, testCard);
    Assert.AreEqual((testCard.maxHealth - 1), testCard.curHealth);
  }

  [Test]
  public void TestDamageNotReduced() {
    GameModel.AddAlly(testCard);
    // Damage called outright is not combat damage, so GetDamageReduction returns 0 and the full 2
    // lands.
    testCard.Damage(2);
    Assert.AreEqual((testCard.maxHealth - 2), testCard.curHealth);
  }

  [Test]
  public void TestBuffedByAlly() {
    GameModel.AddAlly(testCard);
    int attackValue = testCard.attack;
    // An ally that is not Expansion 8 must leave attack unchanged; only the second Expansion 8
    // copy adds exactly 1.
    GameModel.AddAlly(new ShadowEraCard(21,0));
    Assert.AreEqual(attackValue, testCard.attack);
    GameModel.AddAlly(new ShadowEraCard(8, CardSet.Expansion, 0));
    Assert.AreEqual((attackValue + 1), testCard.attack);
  }
}
