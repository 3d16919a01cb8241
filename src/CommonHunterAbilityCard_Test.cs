/*
 * Tests card 53 through the shared static GameModel, which SetUp replaces with a fresh model
 * before each test. TestAbility sets up both heroes, three side-0 resources, one ally on each side
 * and card 80 aimed at the enemy ally. It then checks that one attack by the owner's ally adds
 * exactly one resource. OnAttackDamage adds a resource only when the enemy ally's health has
 * reached 0.
 */
using UnityEngine;
using SharpUnit;

public class CommonHunterAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonHunterAbilityCard_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(53, CardSet.Expansion, 0);
    }

    public override void TearDown() {

    }

    [Test]
    public void TestAbility() {
        ShadowEraCard heroMy = new ShadowEraCard(3, 0);
        GameModel.SetHero(heroMy);
        ShadowEraCard heroEnemy = new ShadowEraCard(3, 1);
        GameModel.SetHero(heroEnemy);
        
        ShadowEraCard ally = new ShadowEraCard(28, 1);
        ShadowEraCard res = new ShadowEraCard(21, 0);
        GameModel.AddResource(res);
        ShadowEraCard res2 = new ShadowEraCard(21, 0);
        GameModel.AddResource(res2);
        ShadowEraCard res3 = new ShadowEraCard(21, 0);
        GameModel.AddResource(res3);
        
        ShadowEraCard ally2 = new ShadowEraCard(29, 0);
        ShadowEraCard boom = new ShadowEraCard(80, 0);
        
        GameModel.AddItem(testCard);
        GameModel.AddAlly(ally2);
        
        // The enemy ally is added while side 1 is current. Card 53 counts a kill only when the
        // target's ownerSide differs from the item's side 0.
        GameModel.SetCurSide(1);
        GameModel.AddAlly(ally);
        GameModel.EndTurn();
        
        boom.SetTarget(ally);
        boom.OnCast();
        // The count is taken after card 80's cast, so only a resource gained from the attack is
        // measured.
        int resCount = GameModel.ResourcesCount();
        GameModel.Attack(ally2, ally);
        Assert.AreEqual(GameModel.ResourcesCount(), resCount + 1);        
    }
}
