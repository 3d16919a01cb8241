/*
 * Sets both heroes to card 20 and gives side 1 three allies. It then casts the card under test on
 * side 0 and uses the hero's ability to kill a side-1 card three times. After the first two kills
 * every remaining enemy ally loses 1 health. By the third kill the splash no longer happens.
 */
using UnityEngine;


using SharpUnit;

public class ex033_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex033_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(33, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbility()
	{
        ShadowEraCard heroLightning = new ShadowEraCard(20,0);
        GameModel.SetHero(heroLightning);
        ShadowEraCard heroLightning2 = new ShadowEraCard(20,1);
        GameModel.SetHero(heroLightning2);
        
		// Only the first three are added as allies; enemy allies 0, 1 and 2 start at 6, 3 and 3
		// health.
		ShadowEraCard weakAlly = new ShadowEraCard(31, 1);
		ShadowEraCard midAlly = new ShadowEraCard(26,1);
		ShadowEraCard bigAlly = new ShadowEraCard(23,1);
		ShadowEraCard smallAlly = new ShadowEraCard(22,1);
        GameModel.AddAlly(weakAlly);
        GameModel.AddAlly(midAlly);
        GameModel.AddAlly(bigAlly);
        GameModel.SetCurSide(0);
        
        Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(3, GameModel.EnemyAlliesCount());
        Assert.AreEqual(6, GameModel.GetEnemyAlly(0).curHealth);
        Assert.AreEqual(3, GameModel.GetEnemyAlly(1).curHealth);
        Assert.AreEqual(3, GameModel.GetEnemyAlly(2).curHealth);
        
        GameModel.Cast(testCard);

		// The hero's ability runs directly through SetTarget and OnUseAbility after Cast.
		GameModel.Cast(heroLightning);
        heroLightning.SetTarget(smallAlly);
        heroLightning.OnUseAbility();
        smallAlly.Update(4);
        
        // smallAlly was never added as an ally but still lands in the enemy graveyard, and the
        // kill takes 1 health from each of the three: 6, 3 and 3 become 5, 2 and 2.
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(22, GameModel.GetEnemyGraveyard(0).cardNumber);
        
        weakAlly.Update(2);
        midAlly.Update(2);
        bigAlly.Update(2);
        smallAlly.Update(2);
        
        Assert.AreEqual(3, GameModel.EnemyAlliesCount());
        Assert.AreEqual(5, GameModel.GetEnemyAlly(0).curHealth);
        Assert.AreEqual(2, GameModel.GetEnemyAlly(1).curHealth);
        Assert.AreEqual(2, GameModel.GetEnemyAlly(1).curHealth);
        
        // Two EndTurns bring side 0 back as the current side.
        GameModel.EndTurn();
        GameModel.EndTurn();
        
        heroLightning.SetTarget(bigAlly);
        heroLightning.OnUseAbility();
        bigAlly.Update(4);
        
        // bigAlly, at 2 health, dies; the other two drop from 5 and 2 to 4 and 1.
        Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(23, GameModel.GetEnemyGraveyard(1).cardNumber);
        
        Assert.AreEqual(2, GameModel.EnemyAlliesCount());
        Assert.AreEqual(4, GameModel.GetEnemyAlly(0).curHealth);
        Assert.AreEqual(1, GameModel.GetEnemyAlly(1).curHealth);
        
        GameModel.EndTurn();
        GameModel.EndTurn();
        
        heroLightning.SetTarget(midAlly);
        heroLightning.OnUseAbility();
        midAlly.Update(4);
        
        // After four turn ends the third kill leaves the last ally at 4, so no splash damage
        // follows it.
        Assert.AreEqual(3, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(26, GameModel.GetEnemyGraveyard(2).cardNumber);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(4, GameModel.GetEnemyAlly(0).curHealth);
    }
}
