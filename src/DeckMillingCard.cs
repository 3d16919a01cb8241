/*
 * Builds a hunter item card whose ability mills both decks in one use, along with a test stub.
 * CanCast allows only one copy as an item, and OnCast puts the parent into the items.
 * CanUseAbility reports true unconditionally. On use, each side loses the card at the last index
 * of its deck. If that deck is empty, that side's hero takes 1 damage instead.
 */
using SharpUnit;
using UnityEngine;
public class DeckMillingCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Ability;
    parent.isItemCard = true;
    parent.castCost = 4;
  }
  public override bool CanCast()
  {
    return CanCastOnlyOneItem(130, CardSet.Expansion);
  }//CanCast
  public override void OnCast()
  {
    GameModel.AddItem(parent);
  }//OnCast
  public override int AbilityCost()
  {
    return 3;
  }//AbilityCost
  public override bool CanUseAbility()
  {
    return true;
  }//CanUseAbility
  public override void OnUseAbility()
  {
    if(GameModel.DeckCount() > 0)
    {
      // The index is DeckCount minus 1, so for a 5-card deck the card at index 4 is moved to the
      // graveyard.
      ShadowEraCard card = GameModel.GetDeck(
        GameModel.DeckCount() - 1);
      GameModel.RemoveDeck(card);
      GameModel.AddGraveyard(card);
    }//if
    else
    {
      // An empty deck turns the mill into 1 damage to that side's hero. If no hero is set, nothing
      // happens.
      ShadowEraCard hero = GameModel.GetHero();
      if(hero != null)
      {
        hero.Damage(1, 0f, null);
      }
    }//else
    // The enemy side is handled separately, so an empty deck on one side still lets the other side
    // be milled.
    if(GameModel.EnemyDeckCount() > 0)
    {
      ShadowEraCard card = GameModel.GetEnemyDeck(
        GameModel.EnemyDeckCount() - 1);
      GameModel.RemoveDeck(card);
      GameModel.AddGraveyard(card);
    }//if
    else
    {
      ShadowEraCard hero = GameModel.GetEnemyHero();
      if(hero != null)
      {
        hero.Damage(1, 0f, null);
      }
    }//else
  }//OnUseAbility
}//DeckMillingCard
public class DeckMillingCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      130, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void SampleTest()
  {
  }//SampleTest
}//DeckMillingCard_Test
