/*
 * Item, limited to one copy, whose ability either player can use for 1 shadow energy to draw a
 * card for the side whose turn it is. The first Cast puts it into the item row; later Cast calls
 * in the tests trigger the ability. CanUseAbility requires a nonempty deck and room in the hand,
 * and the tests expect the paying hero to drop from 10 to 9 with 1 card in hand.
 */
using UnityEngine;
using System;

public class DrawAbilityItemCard : SpecificCard
{
	public DrawAbilityItemCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow | UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 3;
		// These flags make the ability cost shadow energy and open it to the opponent as well; on
		// the enemy's turn in the test, side 1's hero pays while side 0's stays at 10.
		parent.usesShadowEnergy = true;
		parent.usableByAnyone = true;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(125, CardSet.Expansion);
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override int AbilityCost()
	{
		return 1;
	}

	public override bool CanUseAbility()
	{
		// Both conditions must hold: an empty deck or a full hand disables the ability.
		return (GameModel.DeckCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize());
	}

	public override void OnUseAbility()
	{
		// Draws for CurSide rather than the card's owner, so whoever uses it on their turn draws.
		GameModel.Draw(GameModel.CurSide());
	}
}

public class ex125_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex125_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(125, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.AddDeck(new ShadowEraCard(21, 1));

		// Before energy is assigned nothing is highlighted; after both heroes get 10, this card is
		// the only action-ready card.
		GameModel.GetActionReadyCards();
		SharpUnit.Assert.AreEqual(0, GameModel.highlightedCards.Count);

		hero.shadowEnergy = 10;
		hero2.shadowEnergy = 10;

		GameModel.GetActionReadyCards();
		SharpUnit.Assert.AreEqual(1, GameModel.highlightedCards.Count);
		SharpUnit.Assert.True(GameModel.highlightedCards.Contains(testCard));

		GameModel.Cast(testCard);
		SharpUnit.Assert.AreEqual(9, hero.shadowEnergy);
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());

		GameModel.EndTurn();

		GameModel.GetActionReadyCards();
		SharpUnit.Assert.AreEqual(1, GameModel.highlightedCards.Count);
		SharpUnit.Assert.True(GameModel.highlightedCards.Contains(testCard));


	}

	[SharpUnit.Test]
	public void TestUseOnEnemysTurn()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		hero2.shadowEnergy = 10;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.AddDeck(new ShadowEraCard(21, 1));

		GameModel.SetCurSide(1);
		GameModel.Cast(testCard);
		SharpUnit.Assert.AreEqual(9, hero2.shadowEnergy);
		SharpUnit.Assert.AreEqual(10, hero.shadowEnergy);
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
	}
}
