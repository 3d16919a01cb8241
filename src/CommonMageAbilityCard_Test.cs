/*
 * Tests card 42 end to end. It is cast through GameModel.Cast onto the side-0 hero's weapon. An
 * attack by that hero must then deal the weapon's attack as damage and leave the target's frozen
 * countdown at 2.
 */
using UnityEngine;
using SharpUnit;

public class CommonMageAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonMageAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(42, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestFrozenWhenAttackByWeapon() {
        ShadowEraCard enemyCard = new ShadowEraCard(1, 0);
        GameModel.SetHero(enemyCard);
        
        ShadowEraCard enemyWeapon = new ShadowEraCard(186, 0);
        GameModel.AddItem(enemyWeapon);
        
        GameModel.AddHand(testCard);
        testCard.SetTarget(enemyWeapon);
        GameModel.Cast(testCard);
        Assert.True(enemyWeapon.attachedCards.Contains(testCard));
        
        ShadowEraCard myCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(myCard);
        // A starting value other than 2 makes the final check show that Freeze(2) ran during the
        // attack.
        myCard.frozenCountdown = 1;
        int curHealth = myCard.curHealth;
        GameModel.Attack(enemyCard, myCard);
        
        Assert.AreEqual(curHealth - enemyWeapon.attack, myCard.curHealth);
        Assert.AreEqual(2, myCard.frozenCountdown);
    }
}
