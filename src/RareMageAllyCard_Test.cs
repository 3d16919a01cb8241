/*
 * Tests card 50's three rules separately, each on a fresh model: freezing what it damages in
 * combat, shedding freeze and ice damage, and losing base attack to fire damage.
 */
using UnityEngine;
using SharpUnit;

public class RareMageAllyCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public RareMageAllyCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(50, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestTargetAreFrozen() {
        GameModel.AddAlly(testCard);
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        // The countdown is cleared first, so a value of 1 afterwards can only come from Freeze(1)
        // in OnAttackDamage.
        enemyCard.frozenCountdown = 0;
        GameModel.Attack(testCard, enemyCard);
        Assert.AreEqual(1, enemyCard.frozenCountdown);
    }
    
    [Test]
    public void TestIgnoreFrozenAndIceDamage() {
        GameModel.AddAlly(testCard);
        int cardHealthBefore = testCard.curHealth;
        
        ShadowEraCard attackCard = new ShadowEraCard(72, 1);
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        // The test relies on attackType setting the damage type of this ally's attack;
        // GetDamageReduction cancels ice damage in full, so health must not change.
        enemyCard.attackType = AttackTypeEnum.Ice;
        attackCard.SetTarget(testCard);
        // The countdown of 0 checked next is expected because OnFrozen sets it back to 0 whenever
        // the card is frozen.
        attackCard.OnCast();
        Assert.AreEqual(0, testCard.frozenCountdown);
        
        GameModel.Attack(enemyCard, testCard);
        Assert.AreEqual(cardHealthBefore, testCard.curHealth);
    }
    
    [Test]
    public void TestReduceDamgeByFire() {
        GameModel.AddAlly(testCard);
        int cardBaseAttack = testCard.baseAttack;        
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        enemyCard.attackType = AttackTypeEnum.Fire;
        
        GameModel.Attack(enemyCard, testCard);
        // OnDamage stops lowering at 0, so this check needs a starting base attack above 0.
        Assert.AreEqual(cardBaseAttack - 1, testCard.baseAttack);
    }
}
