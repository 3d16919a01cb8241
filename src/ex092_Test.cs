/*
 * Tests card 92 on side 0 in two ways. In the first, using its ability leaves 2 of 4 mana once the
 * test itself takes the cost from the resources. In the second, the ability moves a graveyard ally
 * into the deck, heals the hero from 10 to 11 and shuffles the deck.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ex092_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex092_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(92, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestCostResource() {
		GameModel.SetCurSide(0);

		ShadowEraCard res1 = new ShadowEraCard(26, 0);
		ShadowEraCard res2 = new ShadowEraCard(26, 0);
		ShadowEraCard res3 = new ShadowEraCard(26, 0);
		ShadowEraCard res4 = new ShadowEraCard(26, 0);
		GameModel.AddResource(res1);
		GameModel.AddResource(res2);
		GameModel.AddResource(res3);
		GameModel.AddResource(res4);
		
		ShadowEraCard hero1 = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero1);

		ShadowEraCard card1 = new ShadowEraCard(22, 0);
		GameModel.AddGraveyard(card1);
		
		GameModel.AddHand(testCard);
		// OnCast only adds the card to the items, where its ability can then be used.
		testCard.OnCast();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(4, GameModel.ResourcesCount());
		
		GameModel.UpdateAvailableMana();
		// Four resources give 4 available mana before the ability is paid for.
		Assert.AreEqual(4, GameModel.availableMana);
		
		testCard.SetTarget(card1);
		// OnUseAbility in CommonElementalItemCard92 spends no mana, so the loop below pays the
		// cost.
		testCard.OnUseAbility();
		
		int discardedCount = 0;
		int needCostDiscard = testCard.AbilityCost();
		int discardIndex = 0;
		// The loop calls SetCard(-1, discardIndex) on each resource whose cardNumber is 0,
		// stopping after AbilityCost of them, which is 2.
		for (int i = 0; i < GameModel.ResourcesCount(); i++) {
			if (GameModel.GetResource(i).cardNumber == 0) {
				GameModel.GetResource(i).SetCard(-1, discardIndex);
				discardedCount++;
				if (discardedCount == needCostDiscard) {
					break;
				}
			}
		}
		
		GameModel.UpdateAvailableMana();
		// 4 − 2 = 2 once two resources have been changed.
		Assert.AreEqual(2, GameModel.availableMana);
	}
	
	[Test]
	public void TestUse() {
		
		ShadowEraCard hero1 = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero1);
		// The heal of 1 from OnUseAbility is checked as 10 + 1 = 11.
		hero1.curHealth = 10;
		
		ShadowEraCard card1 = new ShadowEraCard(65, 0);
		ShadowEraCard card2 = new ShadowEraCard(67, 0);
		ShadowEraCard card3 = new ShadowEraCard(85, 0);
		GameModel.AddDeck(card1);
		GameModel.AddDeck(card2);
		GameModel.AddDeck(card3);
		
		// allowed keeps the order in which the three cards were added, for comparison after the
		// shuffle.
		List<int> allowed = new List<int>();
		allowed.Add(65);
		allowed.Add(67);
		allowed.Add(85);
		
		ShadowEraCard card4 = new ShadowEraCard(22, 0);
		ShadowEraCard card6 = new ShadowEraCard(44, 0);
		GameModel.AddGraveyard(card4);
		GameModel.AddGraveyard(card6);
		
		ShadowEraCard card7 = new ShadowEraCard(66, 0);
		ShadowEraCard card8 = new ShadowEraCard(85, 0);
		GameModel.AddGraveyard(card7);
		GameModel.AddGraveyard(card8);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		testCard.OnCast();
		
		// GetTargets keeps graveyard cards of Ally type that CanBeTargetedBy accepts; only card4
		// and card6 are expected to pass.
		Assert.AreEqual(2, testCard.GetTargets().Count);
		Assert.True(testCard.GetTargets().Contains(card4));
		Assert.True(testCard.GetTargets().Contains(card6));
		testCard.SetTarget(card6);
		// A fixed seed makes the shuffle the same every run; with this one it changes the order.
		UnityEngine.Random.seed = 2;
		testCard.OnUseAbility();
		
		card6.Update(5f);
		
		Assert.False(GameModel.GraveyardContains(card6));
		Assert.True(GameModel.DeckContains(card6));
		Assert.AreEqual(11, hero1.curHealth);
		
		//Check random, very very small probability equal
		int count = 0;
		// The deck order must differ from the order in which the cards were added.
		for (int i = 0; i < allowed.Count; i++) {
			// The comparison covers the first three deck positions, and the deck now holds card6
			// as well.
			if (allowed[i] != GameModel.GetDeck(i).cardNumber) {
				count++;
			}
		}
		
		Assert.True(count > 0);
		
	}
}
