/*
 * Builds a hunter item card that adds one resource at the first turn end after it is cast, and
 * takes that resource back when it is destroyed, along with a test. The used and resource fields
 * link the hooks. OnCast clears used, OnTurnEnd creates and records the resource once, and
 * OnDestroyed removes that same recorded card.
 */
using SharpUnit;
using UnityEngine;
public class TurnEndResourceCard : SpecificCard {
  public bool used;
  private ShadowEraCard resource;
  public override void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Ability;
    parent.isItemCard = true;
    parent.castCost = 3;
  }//Init
  public override bool CanCast() {
    return (CanCastOnlyOneItem(129, CardSet.Expansion));
  }//CanCast
  public override void OnCast() {
    used = false;
    GameModel.AddItem(parent);
  }//OnCast
  public override void OnTurnEnd()
  {
    if(used == false)
    {
      // The resource goes to the side returned by CurSide. Setting used stops later turn ends from
      // adding more, and the test sees the count stay at 1 after two more EndTurn calls.
      resource = new ShadowEraCard(0, GameModel.CurSide());
      GameModel.AddResource(resource);
      used = true;
    }//if
  }//OnTurnEnd
  public override void OnDestroyed(ShadowEraCard card)
  {
    if(card != parent)
    {
      return;
    }//if
    // The stored reference lets exactly the granted card be removed.
    GameModel.RemoveResource(resource);
  }//OnDestroyed
}//TurnEndResourceCard
public class TurnEndResourceCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      129, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestUse()
  {
    GameModel.SetCurSide(0);
    Assert.AreEqual(0, GameModel.ResourcesCount());
    Assert.AreEqual(0, GameModel.ItemsCount());
    GameModel.AddHand(testCard);
    testCard.OnCast();
    Assert.AreEqual(1, GameModel.ItemsCount());
    GameModel.EndTurn();
    GameModel.SetCurSide(0);
    Assert.AreEqual(1, GameModel.ResourcesCount());
    //once used, doesn't add another resource at start of following turn
    GameModel.EndTurn();
    GameModel.EndTurn();
    Assert.AreEqual(1, GameModel.ResourcesCount());
    ShadowEraCard fireball = new ShadowEraCard(
      159, 0);
    GameModel.AddHand(fireball);
    // Casting the targeted card at the item is expected to destroy it. The granted resource then
    // goes, and the count drops from 1 to 0.
    fireball.SetTarget(testCard);
    fireball.OnCast();
    Assert.AreEqual(0, GameModel.ResourcesCount());
  }//TestUse
}//TurnEndResourceCard_Test
