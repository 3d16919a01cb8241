/*
 * Tests card 49's target filter and its kill.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class UncommonMageFreezeAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public UncommonMageFreezeAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(49, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {

    }
    
    [Test]
    public void TestAllTargetsAreFrozen() {
        // Every listed card must have a positive frozen countdown for the two counts to match.
        List<ShadowEraCard> targets = testCard.GetTargets();
        int validTargetCount = 0;
        foreach(ShadowEraCard card in targets) {
            if(card.frozenCountdown > 0) {
                validTargetCount++;
            }
        }
        Assert.AreEqual(validTargetCount, targets.Count);
    }
    
    [Test]
    public void TestFrozenTargetAreKilled() {
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        // A countdown above 0 marks the ally frozen, the same test GetTargets applies.
        enemyCard.frozenCountdown = 1;
        
        testCard.SetTarget(enemyCard);
        testCard.OnCast();
        // The 99 damage is checked only after Update(10.0f) has run on the model.
        GameModel.Update(10.0f);
        
        Assert.AreEqual(0, enemyCard.curHealth);
    }
}
