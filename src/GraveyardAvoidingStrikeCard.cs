/*
 * Builds a hunter item card, flagged usableByAnyone, that refuses graveyard cards as targets and
 * whose ability, for 2 shadow energy, destroys the item itself. It comes with its tests. CanCast
 * allows a single copy, OnCast places the parent among the items, and OnUseAbility deals 99 damage
 * to the parent. The tests build graveyards, heroes and turn changes on one fresh model. They
 * check graveyard and hand counts against hero abilities, ability highlighting as shadow energy
 * changes, the energy spent, and the item reaching the graveyard for both sides.
 */
using SharpUnit;
using UnityEngine;
public class GraveyardAvoidingStrikeCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Ability;
    parent.isItemCard = true;
    parent.castCost = 3;
    parent.usableByAnyone = true;
    parent.usesShadowEnergy = true;
  }
  public override bool CanCast()
  {
    return CanCastOnlyOneItem(128, CardSet.Expansion);
  }//CanCast
  public override bool CanBeTargeted(ShadowEraCard check)
  {
    // Any card the graveyard holds is refused. Everything else is accepted, with no side or type
    // check.
    if(GameModel.GraveyardContains(check))
    {
      return false;
    }//if
    return true;
  }//CanBeTargeted
  public override void OnCast()
  {
    GameModel.AddItem(parent);
  }//OnCast
  public override int AbilityCost()
  {
    return 2;
  }//AbilityCost
  public override bool CanUseAbility()
  {
    return true;
  }//CanUseAbility
  public override void OnUseAbility()
  {
    // The 99 damage to the parent destroys the item in one hit. The tests then find it gone from
    // the items and in the graveyard.
    parent.Damage(99);
  }//OnUseAbility
}//GraveyardAvoidingStrikeCard
public class GraveyardAvoidingStrikeCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      128, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestCanNotTargetGraveyard()
  {
    ShadowEraCard p0card1 = new ShadowEraCard(
      22, 0);
    ShadowEraCard p0card2 = new ShadowEraCard(
      89, 0);
    ShadowEraCard p0card3 = new ShadowEraCard(
      90, 0);
    GameModel.AddGraveyard(p0card1);
    GameModel.AddGraveyard(p0card2);
    GameModel.AddGraveyard(p0card3);
    ShadowEraCard p1card1 = new ShadowEraCard(
      82, 1);
    ShadowEraCard p1card2 = new ShadowEraCard(
      86, 1);
    GameModel.AddGraveyard(p1card1);
    GameModel.AddGraveyard(p1card2);
    ShadowEraCard p0hero = new ShadowEraCard(16, 0);
    ShadowEraCard p1hero = new ShadowEraCard(3, 1);
    GameModel.SetHero(p0hero);
    GameModel.SetHero(p1hero);
    ShadowEraCard p0ally = new ShadowEraCard(40, 0);
    GameModel.SetCurSide(1);
    //ability should retarget to next card
    Assert.AreEqual(2, GameModel.GraveyardCount());
    Assert.AreEqual(0, GameModel.HandCount());
    p1hero.SetTarget(p0ally);
    p1hero.OnUseAbility();
    Assert.AreEqual(1, GameModel.GraveyardCount());
    Assert.AreEqual(1, GameModel.HandCount());
    ShadowEraCard moved = GameModel.GetHand(0);
    Assert.True(moved.usableBy == UsableBy.Hunter ||
      (moved.cardNumber >= 81 && moved.cardNumber <= 90));
    //ability should not retarget item, no call to take damage
    //so card still remains in hand
    GameModel.EndTurn();
    p0hero.shadowEnergy = 4;
    Assert.True(p0hero.CanUseAbility());
    // After EndTurn the counts switch to side 0. Side 0 has an empty hand and three graveyard
    // cards.
    Assert.AreEqual(0, GameModel.HandCount());
    Assert.AreEqual(3, GameModel.GraveyardCount());
    ShadowEraCard p1item = new ShadowEraCard(24, 0);
    GameModel.AddAlly(p1item);
    Assert.AreEqual(1, GameModel.HandCount());
    Assert.True(GameModel.GetHand(0).isItemCard);
    Assert.AreEqual(2, GameModel.GraveyardCount());
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.False(p0hero.CanUseAbility());
    //ability should not retarget null
    ShadowEraCard p1item2 = new ShadowEraCard(24, 0);
    GameModel.AddAlly(p1item2);
    Assert.AreEqual(1, GameModel.HandCount());
    Assert.AreEqual(2, GameModel.GraveyardCount());
    GameModel.EndTurn();
    p1hero.SetTarget(p0ally);
    p1hero.OnUseAbility();
    Assert.AreEqual(1, GameModel.GraveyardCount());
    Assert.AreEqual(1, GameModel.HandCount());
  }//TestCanNotTargetGraveyard
  [Test]
  public void TestDestroy()
  {
    ShadowEraCard heroP0 = new ShadowEraCard(
      1, 0);
    ShadowEraCard heroP1 = new ShadowEraCard(
      1, 1);
    GameModel.SetHero(heroP0);
    GameModel.SetHero(heroP1);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.AreEqual(1, GameModel.ItemsCount());
    // With 0 shadow energy nothing is highlighted. At 3, the item alone is highlighted.
    Assert.AreEqual(0, heroP0.shadowEnergy);
    GameModel.GetActionReadyCards();
    Assert.AreEqual(0, GameModel.highlightedCards.Count);
    heroP0.shadowEnergy = 3;
    GameModel.GetActionReadyCards();
    Assert.AreEqual(1, GameModel.highlightedCards.Count);
    Assert.True(GameModel.highlightedCards[0] == testCard);
    // Cast on the item that is already in play uses its ability. Energy falls by AbilityCost, so 3
    // - 2 = 1, and the item moves to the graveyard.
    GameModel.Cast(testCard);
    Assert.AreEqual(3 - testCard.AbilityCost(), heroP0.shadowEnergy);
    Assert.AreEqual(0, GameModel.ItemsCount());
    Assert.True(GameModel.GraveyardContains(testCard));
    ShadowEraCard p1card = new ShadowEraCard(
      128, CardSet.Expansion, 0);
    GameModel.AddHand(p1card);
    GameModel.Cast(p1card);
    Assert.True(GameModel.ItemsContains(p1card));
    // heroP1 starts at 2 shadow energy. The assertion below shows it reaching 3 by the time the
    // action state is active.
    heroP1.shadowEnergy = 2;
    GameModel.EndTurn();
    GameModel.Update(10);
    GameModel.Update(10);
    GameModel.Update(10);
    GameModel.GameStateActivate(GameModel.GameStateType.action);
    GameModel.GetActionReadyCards();
    Assert.AreEqual(1, GameModel.highlightedCards.Count);
    Assert.True(GameModel.highlightedCards[0] == p1card);
    Assert.AreEqual(3, heroP1.shadowEnergy);
    // The same accounting applies on the other side: 3 - 2 leaves 1, no enemy items remain, and
    // the item is in the graveyard.
    GameModel.Cast(p1card);
    Assert.AreEqual(3 - p1card.AbilityCost(), heroP1.shadowEnergy);
    Assert.AreEqual(0, GameModel.EnemyItemsCount());
    Assert.True(GameModel.GraveyardContains(p1card));
  }//TestDestroy
}//GraveyardAvoidingStrikeCard_Test
