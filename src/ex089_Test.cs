/*
 * Tests card 89 by hitting ally1 four times with card 71 from side 1 between EndTurn calls. The
 * first three hits are expected to be 1 lower, and the fourth is expected at full strength. Seven
 * EndTurn calls happen in all, and UncommonValnotecAbilityCard89 removes itself once OnTurnEnd has
 * counted a fourth time.
 */
using UnityEngine;
using SharpUnit;

public class ex089_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex089_Test() {
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(89, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	//sample test
	public void SampleTest() {

		ShadowEraCard hero0 = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard hero1 = new ShadowEraCard(5, 1);
		GameModel.SetHero(hero1);
		
		ShadowEraCard ally1 = new ShadowEraCard(22, 0);
		GameModel.AddAlly(ally1);
		// Health is set after AddAlly. 20 leaves ally1 alive through all four hits: 3 + 3 + 3 + 4
		// = 13.
		ally1.curHealth = 20;
		int target = ally1.curHealth;
		
		ShadowEraCard replator1 = new ShadowEraCard(71, 1);
		ShadowEraCard replator2 = new ShadowEraCard(71, 1);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(5);
		GameModel.EndTurn();
		
		replator1.SetTarget(ally1);
		replator1.OnCast();
		GameModel.Update(5);
		Assert.AreEqual(target - 3, ally1.curHealth); // -hp 4-1
		target = ally1.curHealth;

		GameModel.EndTurn();
		GameModel.EndTurn();
		
		replator2.SetTarget(ally1);
		replator2.OnCast();
		GameModel.Update(5);
		Assert.AreEqual(target - 3, ally1.curHealth); // -hp 4-1
		target = ally1.curHealth;

		GameModel.EndTurn();
		GameModel.Update(5);
		GameModel.EndTurn();
		
		// The same replator2 object is cast directly again for the third and fourth hits.
		replator2.SetTarget(ally1);
		replator2.OnCast();
		GameModel.Update(5);
		Assert.AreEqual(target - 3, ally1.curHealth); // -hp 4-1
		target = ally1.curHealth;

		GameModel.EndTurn();
		GameModel.Update(5);
		GameModel.EndTurn();
		
		replator2.SetTarget(ally1);
		replator2.OnCast();
		GameModel.Update(5);
		// With card 89 gone, GetDamageReduction no longer applies and the whole 4 gets through.
		Assert.AreEqual(target - 4, ally1.curHealth);
		target = ally1.curHealth;
	}
}
