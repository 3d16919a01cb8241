/*
 * Checks that the card under test, as an ally on side 0, loses no health when ally 21 attacks it
 * after the turn passes, yet still loses 1 health from a direct Damage(1) call.
 */
using UnityEngine;

using SharpUnit;

public class ex027_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex027_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(27, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestDamageReduction()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard enemy = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemy);
		GameModel.EndTurn();
		
		GameModel.Attack(enemy, testCard);
		Assert.AreEqual(testCard.maxHealth,testCard.curHealth);
		
		testCard.Damage(1);
		Assert.AreEqual(testCard.maxHealth-1,testCard.curHealth);
	}
}
