/*
 * Tests card 43 by calling OnCast directly on two side-1 allies, which skips targeting and cost
 * checks. The order of the SetTarget calls decides which ally takes 3 damage and is set on fire,
 * and which takes 1.
 */
using UnityEngine;
using SharpUnit;

public class CommonMageFireAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonMageFireAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(43, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestFireDamage() {
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        ShadowEraCard enemyCard2 = new ShadowEraCard(21, 1);
       
        int cardBaseHealth = enemyCard.curHealth;
        int cardBaseHealth2 = enemyCard2.curHealth;
        
        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemyCard2);
        
        testCard.SetTarget(enemyCard);
        testCard.SetTarget(enemyCard2);
        testCard.OnCast();
        
        // Health is checked straight after OnCast with no Update call, so the test relies on
        // Damage lowering curHealth at once.
        Assert.AreEqual(cardBaseHealth - 3, enemyCard.curHealth);
        Assert.True(enemyCard.isOnFire);
        Assert.AreEqual(cardBaseHealth2 - 1, enemyCard2.curHealth);
    }
}
