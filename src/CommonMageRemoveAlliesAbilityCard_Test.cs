/*
 * Tests card 44 by calling OnCast directly with two ally cards in the enemy graveyard.
 */
using UnityEngine;
using SharpUnit;

public class CommonMageRemoveAlliesAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonMageRemoveAlliesAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(44, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestRemoveTopTwoAllies() {
        GameModel.AddGraveyard(new ShadowEraCard(21, 1));
        GameModel.AddGraveyard(new ShadowEraCard(21, 1));
        // With exactly two allies present, both are taken: the graveyard ends empty and the hand
        // holds two cards.
        testCard.OnCast();
        Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(2, GameModel.HandCount());
    }
}
