/*
 * Unit tests for expansion card 152, the number HeroGuardAlly's CanCast checks. A second copy
 * cannot be cast while one copy is an ally. The guard strikes back at units that attack its hero,
 * and it does not strike back once its attack is 0.
 */
using SharpUnit;

public class ex152_Test : TestCase {

    private ShadowEraCard testCard;

    public ex152_Test() {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(152, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestUnique() {
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        Assert.True(testCard.CanCast());
		GameModel.AddAlly(testCard);
		
		ShadowEraCard unique = new ShadowEraCard(152, CardSet.Expansion, 0);
		GameModel.AddHand(unique);
		Assert.False(unique.CanCast());
    }
    
    [Test]
    public void TestAbility() {
        ShadowEraCard heroA = new ShadowEraCard(1, 0);
        ShadowEraCard heroB = new ShadowEraCard(9, 1);
        GameModel.SetHero(heroA);
        GameModel.SetHero(heroB);
        
		ShadowEraCard ally = new ShadowEraCard(47, 1);
		GameModel.AddAlly(ally);
        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);
		GameModel.EndTurn();
		
		GameModel.Attack(ally, heroA);
		// After Update(8), the attacker is expected in the graveyard and the guard still
		// unexhausted, so striking back must not exhaust it.
		ally.Update(8);
		Assert.True(GameModel.GraveyardContains(ally));
		Assert.False(testCard.isExhausted);
		
		int oldHealth = heroB.curHealth;
		ShadowEraCard healAura = new ShadowEraCard(185, 1);
		GameModel.AddHand(healAura);
		healAura.OnCast();
        GameModel.Attack(heroB, heroA);
		heroB.Update(8);
		// The enemy hero loses exactly the guard's attack, and the guard loses the aura card's
		// attack value.
		Assert.AreEqual(oldHealth - testCard.attack, heroB.curHealth);
		Assert.AreEqual(testCard.maxHealth - healAura.attack, testCard.curHealth);
    }
    
    [Test]
    public void TestAbilityWhenCantAttack() {
        ShadowEraCard heroA = new ShadowEraCard(1, 0);
        ShadowEraCard heroB = new ShadowEraCard(9, 1);
        GameModel.SetHero(heroA);
        GameModel.SetHero(heroB);
        
		ShadowEraCard ally = new ShadowEraCard(47, 1);
		GameModel.AddAlly(ally);
        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);
		GameModel.EndTurn();
		
		ShadowEraCard use = new ShadowEraCard(67, 1);
		GameModel.AddHand(use);
		GameModel.Cast(use);
		use.SetTarget(testCard);
		use.OnCast();
		// With attack at 0, the attack > 0 condition in OnExitCombat fails, so the attacking ally
		// is expected to stay in play at full health.
		Assert.AreEqual(0, testCard.attack);
		
		GameModel.Attack(ally, heroA);
		ally.Update(8);
		Assert.AreEqual(ally.maxHealth, ally.curHealth);
		Assert.True(GameModel.AlliesContains(ally));
    }
    
    	
}
