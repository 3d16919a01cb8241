/*
 * Builds an armor card that gives its owner's allies 2 extra maximum health while it is in play,
 * along with a test. OnCast boosts the allies already present. OnSummoned boosts friendly allies
 * that arrive later. OnDestroyed takes the bonus back from every ally on the owner's side.
 */
using SharpUnit;
using UnityEngine;
public class HealthBoostArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Elemental | UsableBy.Warrior |
      UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 4;
    parent.defense = 1;
    parent.durability = 3;
  }
  public override void OnCast()
  {
    GameModel.AddItem(parent);
    for(int i = 0; i < GameModel.AlliesCount(); i++)
    {
      ShadowEraCard check = GameModel.GetAlly(i);
      // maxHealth rises before the heal, so the 2 points fit under the new maximum. An ally at 3
      // of 3 becomes 5 of 5.
      check.maxHealth += 2;
      check.Heal(2);
    }//for
  }//OnCast
  public override void OnSummoned(ShadowEraCard card)
  {
    // Only Ally cards summoned on the armor's side get the bonus. Heroes and enemy cards do not.
    if(card.ownerSide != parent.ownerSide)
    {
      return;
    }
    if(card.cardType != CardTypeEnum.Ally)
    {
      return;
    }
    card.maxHealth += 2;
    card.Heal(2);
  }//OnSummoned
  public override void OnDestroyed(ShadowEraCard card)
  {
    if(card != parent)
    {
      return;
    }//if
    // The loop walks allies on parent.ownerSide, lowering maxHealth by 2 and dealing 2 damage to
    // each. In the test, the ally returns to its starting health.
    for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
    {
      ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
      ally.maxHealth -= 2;
      ally.Damage(2, 0f, null, false, true);
    }//for
  }//OnDestroyed
}//HealthBoostArmorCard
public class HealthBoostArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      134, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestIncreaseHealth()
  {
    ShadowEraCard hero = new ShadowEraCard(7, 0);
    GameModel.SetHero(hero);
    ShadowEraCard minion = new ShadowEraCard(21, 0);
    GameModel.AddAlly(minion);
    int health = minion.curHealth;
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.AreEqual(health + 2, minion.curHealth);
    testCard.Damage(99);
    Assert.AreEqual(health, minion.curHealth);
  }//TestIncreaseHealth
}//HealthBoostArmorCard_Test
