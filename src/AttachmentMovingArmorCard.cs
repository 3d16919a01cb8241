/*
 * Builds an armor card whose ability detaches a card from any targetable hero or ally and recasts
 * it onto a second target, along with a test. Targeting runs in two stages over the inherited
 * targets list. With nothing picked yet, GetAbilityTargets collects attachments from both sides.
 * Once an attachment is picked, the list comes from that attachment's own legal targets.
 * OnUseAbility then detaches targets[0] and casts it at targets[1].
 */
using SharpUnit;
using System.Collections.Generic;
using UnityEngine;
public class AttachmentMovingArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Epic;
    parent.usableBy = UsableBy.Elemental;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 5;
    parent.defense = 2;
    parent.durability = 3;
    parent.usesShadowEnergy = true;
  }
  public override int AbilityCost()
  {
    return 3;
  }//AbilityCost
  public override int NumberOfAbilityTargets()
  {
    return 2;
  }//NumberOfAbilityTargets
  public override bool CanUseAbility()
  {
    // With no target picked yet, this needs at least one attached card on a holder the player's
    // hero can target.
    return (GetAbilityTargets().Count > 0);
  }//CanUseAbility
  public override void StartTargeting()
  {
    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
  }//StartTargeting
  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> check = new List<ShadowEraCard>();
    // The first stage scans the player's hero, the player's allies, the enemy hero and the enemy
    // allies, in that order. It skips any holder that the player's hero cannot target.
    if(targets.Count == 0)
    {
      ShadowEraCard hero = GameModel.GetHero();
      if(hero != null && hero.CanBeTargetedBy(hero))
      {
        for(int i = 0; i < hero.attachedCards.Count; i++)
        {
          check.Add(hero.attachedCards[i]);
        }//for
      }//if
      for(int i = 0; i < GameModel.AlliesCount(); i++)
      {
        ShadowEraCard ally = GameModel.GetAlly(i);
        if(ally.CanBeTargetedBy(hero))
        {
          for(int j = 0; j < ally.attachedCards.Count; j++)
          {
            check.Add(ally.attachedCards[j]);
          }//for
        }//if
      }//for
      ShadowEraCard enemyHero = GameModel.GetEnemyHero();
      if(enemyHero != null && enemyHero.CanBeTargetedBy(hero))
      {
        for(int i = 0; i < enemyHero.attachedCards.Count; i++)
        {
          check.Add(enemyHero.attachedCards[i]);
        }//for
      }//if
      for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
      {
        ShadowEraCard ally = GameModel.GetEnemyAlly(i);
        if(ally.CanBeTargetedBy(hero))
        {
          for(int j = 0; j < ally.attachedCards.Count; j++)
          {
            check.Add(ally.attachedCards[j]);
          }//for
        }//if
      }//for
    }//if
    else
    {
      // ownerSide is set to this card's side only while GetTargets runs, so the second list is
      // computed as if this side owned the attachment. The old owner is put back right afterwards.
      int oldOwner = targets[0].ownerSide;
      targets[0].ownerSide = parent.ownerSide;
      check = targets[0].GetTargets();
      targets[0].ownerSide = oldOwner;
    }//else
    return check;
  }//GetAbilityTargets
  public override void OnUseAbility()
  {
    // The attachment is taken off its holder and out of the graveyard list. Only then is it
    // retargeted and cast again, which is how the test finds it on p0hero.
    targets[0].attachedTo.RemoveAttachedCard(targets[0]);
    GameModel.RemoveGraveyard(targets[0]);
    targets[0].SetTarget(targets[1]);
    targets[0].OnCast();
  }//OnUseAbility
}//AttachmentMovingArmorCard
public class AttachmentMovingArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      136, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestMoveAttachment()
  {
    ShadowEraCard p0hero = new ShadowEraCard(
      19, 0);
    GameModel.SetHero(p0hero);
    ShadowEraCard p1hero = new ShadowEraCard(
      1, 1);
    GameModel.SetHero(p1hero);
    ShadowEraCard p1card = new ShadowEraCard(
      65, 1);
    GameModel.SetCurSide(1);
    GameModel.AddHand(p1card);
    GameModel.Cast(p1card);
    Assert.True(p1hero.attachedCards.Contains(p1card));
    GameModel.SetCurSide(0);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    // The first SetTarget gives the attachment and the second gives the new holder, matching the
    // order in which OnUseAbility reads targets.
    testCard.SetTarget(p1card);
    testCard.SetTarget(p0hero);
    testCard.OnUseAbility();
    Assert.True(p0hero.attachedCards.Contains(p1card));
  }//TestMoveAttachment
}//AttachmentMovingArmorCard_Test
