/*
 * Tests card 47 attached to the side-0 hero. Each attack on that hero deals 1 extra damage. Of two
 * casts of card 72 in one turn, only the first costs 1 less. SetUp gives side 0 six resources so
 * both casts can be paid for.
 */
using UnityEngine;
using SharpUnit;

public class UncommonMageResourceAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public UncommonMageResourceAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(47, CardSet.Expansion, 0);
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestIncreaseDamageToHero() {
        ShadowEraCard myHero = new ShadowEraCard(1, 0);
        GameModel.SetHero(myHero);
        int myHeroHealth = myHero.curHealth;
        
        testCard.SetTarget(myHero);
        testCard.OnCast();

        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        
        GameModel.Attack(enemyCard, myHero);
        // GetAttackDamageReduction returns -1 for the hero the card is attached to, so the hero
        // loses the attacker's attack plus 1.
        Assert.AreEqual(myHeroHealth - enemyCard.attack - 1, myHero.curHealth);
    }
    
    [Test]
    public void TestFirstMageAbilityCast() {
        ShadowEraCard myHero = new ShadowEraCard(1, 0);
        GameModel.SetHero(myHero);
        // The mana baseline is taken after UpdateAvailableMana and before either cast.
        GameModel.UpdateAvailableMana();
        int availableMana = GameModel.availableMana;
        
        testCard.SetTarget(myHero);
        testCard.OnCast();
        
        ShadowEraCard myCard1 = new ShadowEraCard(72, 0);
        ShadowEraCard myCard2 = new ShadowEraCard(72, 0);
        GameModel.AddHand(myCard1);
        GameModel.AddHand(myCard2);
        int castCost = myCard1.castCost;
        
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        myCard1.SetTarget(enemyCard);
        // This is the first paid ability cast of the turn, so it spends the discount and mana
        // drops by castCost minus 1.
        GameModel.Cast(myCard1);
        Assert.AreEqual(availableMana - castCost + 1, GameModel.availableMana);
        
        availableMana = GameModel.availableMana;
        
        myCard2.SetTarget(enemyCard);
        // usedThisTurn stays set until OnTurnStart, so a second cast in the same turn pays the
        // full cost.
        GameModel.Cast(myCard2);
        Assert.AreEqual(availableMana - castCost, GameModel.availableMana);
    }
}
