/*
 * Checks that casting a hero with shadowEnergy 10 while the card under test is on the board raises
 * that ally's attack and current health by exactly 1 each.
 */
using UnityEngine;

using SharpUnit;

public class ex029_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex029_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(29, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbility()
	{
        GameModel.AddAlly(testCard);
        // Read after AddAlly, so the comparison sees only the change caused by casting the hero.
        int attack = testCard.attack;
        int health = testCard.curHealth;
        ShadowEraCard hero = new ShadowEraCard(17, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        GameModel.Cast(hero);
        Assert.AreEqual(attack+1, testCard.attack);
        Assert.AreEqual(health+1, testCard.curHealth);

    }
}
