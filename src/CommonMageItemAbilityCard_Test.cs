/*
 * Tests card 41 in two ways. Casting it must turn on the top-card view. Using its ability must
 * reorder a six-card deck whose cards all have different numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class CommonMageItemAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonMageItemAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(41, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {

    }
    
    [Test]
    public void TestCanViewTopCard() {
        // GameModel.Cast runs on a fresh model with no hand or mana set up; only the view flag is
        // checked afterwards.
        GameModel.Cast(testCard);
        Assert.True(GameModel.CanViewTopCard());
    }
    
    [Test]
    public void TestDeckIsShuffle() {
        GameModel.AddItem(testCard);
        
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(22, 0));
        GameModel.AddDeck(new ShadowEraCard(23, 0));
        GameModel.AddDeck(new ShadowEraCard(24, 0));
        GameModel.AddDeck(new ShadowEraCard(25, 0));
        GameModel.AddDeck(new ShadowEraCard(26, 0));
        
        // A copy is taken so that the later comparison sees the order from before the ability ran.
        List<ShadowEraCard> notShuffledDeck = new List<ShadowEraCard>(GameModel.model.deck[0]);
        testCard.OnUseAbility();
        
        int sameCardsCount = 0;
        for(int i = 0; i < GameModel.DeckCount(); i++) {
            if(notShuffledDeck[i].cardNumber == GameModel.GetDeck(i).cardNumber) {
                sameCardsCount ++;
            }
        }
        // The test passes when at least one of the six positions holds a different card number
        // than it did before the shuffle.
        Assert.True(sameCardsCount < GameModel.DeckCount());
    }
}
