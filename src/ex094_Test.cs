/*
 * Tests card 94. Its ability can be used only when the deck has cards, whatever the mana. Using it
 * on the second card from the top moves that card to hand and the top card out of the deck, so the
 * deck shrinks by two. The card leaves play after three EndTurn calls.
 */
using System;
using UnityEngine;
using SharpUnit;

public class ex094_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex094_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(94, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestCostResourceAndCanCast() {
		GameModel.SetCurSide (0);
		
		testCard.OnCast ();
		Assert.AreEqual (0, GameModel.availableMana);
		// With an empty deck, GetTargets starts at count − 1 = −1 and returns nothing, so
		// CanUseAbility is false.
		Assert.AreEqual (0, testCard.GetTargets().Count);
		Assert.False (testCard.CanUseAbility ());
		
		
		
		ShadowEraCard res1 = new ShadowEraCard(26, 0);
		ShadowEraCard res2 = new ShadowEraCard(26, 0);
		GameModel.AddResource(res1);
		GameModel.AddResource(res2);
		
		Assert.AreEqual(2, GameModel.ResourcesCount());
		
		GameModel.UpdateAvailableMana();
		Assert.AreEqual(2, GameModel.availableMana);
		
		Assert.AreEqual (0, testCard.GetTargets().Count);
		// Mana 2 equals AbilityCost, but CanUseAbility checks only that targets exist, so it stays
		// false.
		Assert.False (testCard.CanUseAbility ());
		
		ShadowEraCard card1 = new ShadowEraCard(22, 0);
		ShadowEraCard card2 = new ShadowEraCard(30, 0);
		GameModel.AddDeck (card1);
		GameModel.AddDeck (card2);
		
		// Two deck cards give GetTargets the indices 1 and 0.
		Assert.True (testCard.CanUseAbility ());
		
		testCard.SetTarget (card2);
		testCard.OnUseAbility ();
		
		int discardedCount = 0;
		int needCostDiscard = testCard.AbilityCost();
		int discardIndex = 0;
		// The loop pays AbilityCost, 2, by calling SetCard(-1, discardIndex) on resources whose
		// cardNumber is 0.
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
		// 2 − 2 = 0.
		Assert.AreEqual(0, GameModel.availableMana);
	}
	
	[Test]
	public void TestUse() {
		ShadowEraCard card1 = new ShadowEraCard(22, 0);
		ShadowEraCard card2 = new ShadowEraCard(30, 0);
		ShadowEraCard card3 = new ShadowEraCard(40, 0);
		ShadowEraCard card4 = new ShadowEraCard(61, 0);
		ShadowEraCard card5 = new ShadowEraCard(63, 0);
		ShadowEraCard card6 = new ShadowEraCard(64, 0);
		ShadowEraCard card7 = new ShadowEraCard(65, 0);
		ShadowEraCard card8 = new ShadowEraCard(66, 0);
		GameModel.AddDeck (card1);
		GameModel.AddDeck (card2);
		GameModel.AddDeck (card3);
		GameModel.AddDeck (card4);
		GameModel.AddDeck (card5);
		GameModel.AddDeck (card6);
		GameModel.AddDeck (card7);
		GameModel.AddDeck (card8);
		
		testCard.OnCast ();
		
		GameModel.SetCurSide (0);
		int deck = GameModel.DeckCount ();
		int hand = GameModel.HandCount ();
		// With 8 cards, GetTargets walks i from 7 down to 6: card8 on top and card7 beneath it.
		Assert.AreEqual (2, testCard.GetTargets().Count);
		Assert.True (testCard.GetTargets().Contains(GameModel.GetDeck(deck - 1)));
		Assert.True (testCard.GetTargets().Contains(GameModel.GetDeck(deck - 2)));
		testCard.SetTarget (GameModel.GetDeck(deck - 2));
		testCard.OnUseAbility ();
		
		
		Assert.AreEqual (deck - 2, GameModel.DeckCount());
		Assert.AreEqual (hand + 1, GameModel.HandCount());
		// card7 was at index deck − 2 = 6, so it is the target moved to hand. OnUseAbility sends
		// the top card, card8, to the graveyard.
		Assert.True (card7.cardNumber == GameModel.GetHand(hand).cardNumber);
		
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		
		// OnTurnEnd destroys the card once turnEnds reaches 2.
		Assert.True (GameModel.GraveyardContains (testCard));
	}
}
