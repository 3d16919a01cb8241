/*
 * Builds a hunter item card that, while in play, adds 1 to the summoning cost of expensive cards,
 * along with its tests. When the card itself is destroyed, its owner draws a card. OnCast adds the
 * parent to the items. OnDestroyed is called for destroyed cards in general and so filters on the
 * parent. GetSummoningCostIncrease is asked per card with no side check. The tests cover the cost
 * change, the draw, and the mana a six-cost card needs.
 */
using SharpUnit;
using UnityEngine;
public class DrawOnItemLossCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Ability;
    parent.isItemCard = true;
    parent.castCost = 4;
  }
  public override bool CanCast()
  {
    return CanCastOnlyOneItem(127, CardSet.Expansion);
  }//CanCast
  public override void OnCast()
  {
    GameModel.AddItem(parent);
  }//OnCast
  public override void OnDestroyed(ShadowEraCard card)
  {
    // Other cards' destruction is ignored, so the draw happens only when this item is lost.
    if(card != parent)
    {
      return;
    }//if
    // Draws for the owner of this item, on either side's turn.
    GameModel.Draw(parent.ownerSide);
  }//OnDestroyed
  public override int GetSummoningCostIncrease(ShadowEraCard card)
  {
    // Cost 4 stays 4, while cost 5 becomes 6, as the test asserts. No side check is made, so the
    // card being costed can belong to either side.
    if(card.castCost < 5)
    {
      return 0;
    }//if
    return 1;
  }//GetSummoningCostIncrease
}//DrawOnItemLossCard
public class DrawOnItemLossCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      127, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestAbility()
  {
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.True(GameModel.ItemsContains(testCard));
    ShadowEraCard cost1 = new ShadowEraCard(
      21, 0);
    cost1.castCost = 1;
    GameModel.AddHand(cost1);
    Assert.AreEqual(1, GameModel.GetSummoningCost(cost1));
    cost1.castCost = 5;
    Assert.AreEqual(6, GameModel.GetSummoningCost(cost1));
    GameModel.AddDeck(new ShadowEraCard(21, 0));//so Draw does not cause a loss
    // 99 damage destroys the item. The hand is then expected to hold cost1 plus the drawn card.
    testCard.Damage(99);
    Assert.AreEqual(2, GameModel.HandCount());
  }//TestAbility
  [Test]
  public void TestScourgeColossus()
  {
    // Six resources are not enough for the six-cost card after the +1 increase. A seventh makes it
    // castable, and casting it spends all 7 mana.
    ShadowEraCard cost6 = new ShadowEraCard(
      30, CardSet.Expansion, 0);
    GameModel.AddHand(cost6);
    Assert.AreEqual(6, cost6.castCost);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.GameStateActivate(GameModel.GameStateType.action);
    GameModel.GetActionReadyCards();
    Assert.False(GameModel.highlightedCards.Contains(cost6));
    GameModel.AddResource(new ShadowEraCard(21, 0));
    GameModel.GameStateActivate(GameModel.GameStateType.action);
    GameModel.GetActionReadyCards();
    Assert.True(GameModel.highlightedCards.Contains(cost6));
    Assert.AreEqual(7, GameModel.availableMana);
    GameModel.Cast(cost6);
    Assert.AreEqual(0, GameModel.availableMana);
  }//TestScourgeColossus
}//DrawOnItemLossCard_Test
