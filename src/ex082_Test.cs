/*
 * Tests card 82 kept in play on side 0 as an item. After hero 0 attacks ally4, a card 21 on side
 * 1, hero 0 is expected to lose one less than ally4's attack.
 */
using UnityEngine;
using SharpUnit;

public class ex082_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex082_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(82, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestReduced1() {
		ShadowEraCard hero0 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero0);
		ShadowEraCard hero1 = new ShadowEraCard (3, 1);
		GameModel.SetHero (hero1);
		
		ShadowEraCard item3 = new ShadowEraCard (185, 0);
		GameModel.AddItem (item3);
		
		ShadowEraCard ally4 = new ShadowEraCard (21, 1);
		GameModel.AddAlly (ally4);
		
		GameModel.AddItem(testCard);
		
		
		GameModel.SetCurSide (0);
		// hpaftar is hero 0's health before the attack. If ally4's attack were 3, the expected
		// loss would be 3 − 1 = 2.
		int hpaftar = hero0.curHealth;
		GameModel.Attack (hero0, ally4);
		GameModel.Update (5.0f);
		Assert.AreEqual(hpaftar - (ally4.attack - 1), hero0.curHealth);
		
	}
	
}
