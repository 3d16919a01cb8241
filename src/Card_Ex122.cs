/*
 * One-shot ability that destroys a card in either player's item row that is not flagged as an item
 * card. GetTargets scans both rows, so the camera shows the whole board while targeting; the
 * chosen card takes 99 damage from the caster's hero and the cast card is then moved to the
 * graveyard. In the test only card 141 qualifies, not 146.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NonItemRemovalCard : SpecificCard
{
	public NonItemRemovalCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow | UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		return (GetTargets().Count > 0);
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetItems(i);
			// Cards with isItemCard set are excluded, so only non-item cards sitting in an item
			// row can be chosen.
			if (!card.isItemCard)
				result.Add(card);
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if (!card.isItemCard)
				result.Add(card);
		}
		return result;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override void StartTargeting()
	{
		// The camera is moved before the card is moved aside.
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveCardOutOfTheWay();
	}

	public override void OnCast()
	{
		targets[0].Damage(99, 0, GameModel.GetHero());
		MoveCastCardToGraveyard();
	}
}

public class ex122_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex122_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(122, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);

		ShadowEraCard t1 = new ShadowEraCard(141, 0);
		GameModel.AddItem(t1);
		ShadowEraCard t2 = new ShadowEraCard(146, 0);
		GameModel.AddItem(t2);

		List<ShadowEraCard> targets = testCard.GetTargets();
		SharpUnit.Assert.AreEqual(1, targets.Count);
		SharpUnit.Assert.True(targets.Contains(t1));
		SharpUnit.Assert.False(targets.Contains(t2));
		
		GameModel.Cast(testCard);
		testCard.SetTarget(t1);
		testCard.OnCast();
		t1.Update(2);
		SharpUnit.Assert.True(GameModel.GraveyardContains(t1));
	}
}
