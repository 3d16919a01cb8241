/*
 * Tests for the Wisp attachment ally. They cover the +1 attack and +1 health per attachment and
 * its reversal when the attachment is destroyed. On death, own-side attachments go to hand while
 * opposing ones stay in the graveyard. Leaving play at positive health returns nothing, and two
 * Expansion attachments both return on death. SetUp gives each test a new GameModel.model.
 */
using SharpUnit;

public class WispAttachmentAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public WispAttachmentAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (10, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

	[Test]
  public void TestAttachmentBuff() {
    GameModel.AddAlly(testCard);
    int attack = testCard.attack;
    int health = testCard.curHealth;
    ShadowEraCard attachment = new ShadowEraCard(88,0);
    // Calling SetTarget and OnCast directly attaches card 88 without going through Cast.
    attachment.SetTarget(testCard);
    attachment.OnCast();
    Assert.AreEqual(1, testCard.attachedCards.Count);
    Assert.AreEqual((attack + 1), testCard.attack);
    Assert.AreEqual((health + 1), testCard.curHealth);
    // Destroying the attachment detaches it, and attack and health drop back to their starting
    // values.
    attachment.Damage(99);
    Assert.AreEqual(0, testCard.attachedCards.Count);
    Assert.AreEqual(attack, testCard.attack);
    Assert.AreEqual(health, testCard.curHealth);
  }

  // if it dies, put all non-Crystal Guidance back in hand
  [Test]
  public void TestOnDeath() {
    GameModel.AddAlly(testCard);
    ShadowEraCard attachment1 = new ShadowEraCard(88,0);
    attachment1.SetTarget(testCard);
    attachment1.OnCast();
    Assert.AreEqual(1, testCard.attachedCards.Count);
    // This attachment belongs to side 1, so the death handling must leave it in the graveyard.
    ShadowEraCard attachment2 = new ShadowEraCard(88,1);
    attachment2.SetTarget(testCard);
    attachment2.OnCast();
    Assert.AreEqual(2, testCard.attachedCards.Count);
    testCard.Damage(99);
    // Damage(99) brings health to 0 or below; Update(10) lets the kill and OnKilled run.
    testCard.Update(10);
    Assert.True(GameModel.GraveyardContains(attachment2));
    // The side-0 attachment moves from graveyard to hand.
    Assert.True(GameModel.HandContains(attachment1));
    Assert.False(GameModel.GraveyardContains(attachment1));
  }

  [Test]
  public void TestAbilityWhenNotKilled() {
    GameModel.AddAlly(testCard);
    ShadowEraCard attachment1 = new ShadowEraCard(88,0);
    attachment1.SetTarget(testCard);
    attachment1.OnCast();
    Assert.AreEqual(1, testCard.attachedCards.Count);
    ShadowEraCard attachment2 = new ShadowEraCard(88,1);
    attachment2.SetTarget(testCard);
    attachment2.OnCast();
    Assert.AreEqual(2, testCard.attachedCards.Count);
    ShadowEraCard sacrifice = new ShadowEraCard(132,0);
    GameModel.AddHand(sacrifice);
    GameModel.Cast(sacrifice);
    sacrifice.SetTarget(testCard);
    // Card 132 sends the ally to hand rather than killing it, so health stays above 0.
    sacrifice.OnCast();
    testCard.Update(10);
    Assert.True(GameModel.HandContains(testCard));
    Assert.True(GameModel.GraveyardContains(attachment2));
    Assert.False(GameModel.HandContains(attachment1));
    // With no kill, even the side-0 attachment ends in the graveyard instead of the hand.
    Assert.True(GameModel.GraveyardContains(attachment1));

  }

  // returns all to hand, including superiors
  [Test]
  public void TestWithMoreAttachments() {
    GameModel.AddAlly(testCard);
    ShadowEraCard superior = new ShadowEraCard(109, CardSet.Expansion, 0);
    GameModel.AddHand(superior);
    // Each Expansion card is added to hand and cast before targeting, so casting takes it out of
    // hand.
    GameModel.Cast(superior);
    superior.SetTarget(testCard);
    superior.OnCast();
    ShadowEraCard superior2 = new ShadowEraCard(123, CardSet.Expansion, 0);
    GameModel.AddHand(superior2);
    GameModel.Cast(superior2);
    superior2.SetTarget(testCard);
    superior2.OnCast();
    Assert.AreEqual(2, testCard.attachedCards.Count);
    testCard.Damage(99);
    testCard.Update(10);
    Assert.True(GameModel.HandContains(superior));
    Assert.True(GameModel.HandContains(superior2));
    // Exactly two cards in hand shows both attachments came back and nothing else, the ally
    // included, is in hand.
    Assert.AreEqual(2, GameModel.HandCount());
  }
}
