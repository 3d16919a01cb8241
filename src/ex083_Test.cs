/*
 * Tests card 83 over four rounds of two EndTurn calls each, once with hero 0 attacking ally4 and
 * once with ally4 attacking hero 0. The expected losses show the hero dealing 3 instead of 2 and
 * taking 2 instead of 3 for three rounds. In the fourth round both values return to normal, after
 * OnTurnStart in ValnotecAbilityCard83 has counted past 3 and destroyed the card.
 */
using UnityEngine;
using SharpUnit;

public class ex083_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex083_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(83, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestHeroAdd1Damage() {
		ShadowEraCard hero0 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero0);
		ShadowEraCard hero1 = new ShadowEraCard (3, 1);
		GameModel.SetHero (hero1);
		
		ShadowEraCard item3 = new ShadowEraCard (185, 0);
		GameModel.AddItem (item3);
		
		ShadowEraCard ally4 = new ShadowEraCard (21, 1);
		// ally4 is never added to the board. Health 20 leaves room for all four hits: 3 + 3 + 3 +
		// 2 = 11.
		ally4.curHealth = 20;
		
		
		int hpaftar = ally4.curHealth;
		GameModel.SetCurSide (0);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update (5);
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		// First round after the cast: a loss of 3, which is the hero's own 2 plus 1 from
		// GetAttackDamageIncrease.
		GameModel.Attack (hero0, ally4);
		Assert.AreEqual(hpaftar - 3, ally4.curHealth);
		hpaftar = ally4.curHealth;
		
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		GameModel.Attack (hero0, ally4);
		Assert.AreEqual(hpaftar - 3, ally4.curHealth);
		hpaftar = ally4.curHealth;
		
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		GameModel.Attack (hero0, ally4);
		Assert.AreEqual(hpaftar - 3, ally4.curHealth);
		hpaftar = ally4.curHealth;
		
		// In the fourth round turns passes 3, the card is destroyed, and the hero's hit falls back
		// to 2.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		GameModel.Attack (hero0, ally4);
		Assert.AreEqual(hpaftar - 2, ally4.curHealth);
		hpaftar = ally4.curHealth;
	}

	[Test]
	public void TestReducedBy1() {
		ShadowEraCard hero0 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero0);
		ShadowEraCard hero1 = new ShadowEraCard (3, 1);
		GameModel.SetHero (hero1);

		ShadowEraCard ally4 = new ShadowEraCard (21, 1);
		ally4.curHealth = 20;

		int hpaftar = hero0.curHealth;
		GameModel.SetCurSide (0);
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		GameModel.Update (5);

		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		// Here ally4 hits the hero, and GetDamageReduction takes 1 off its 3, leaving a loss of 2.
		GameModel.Attack (ally4, hero0);
		Assert.AreEqual(hpaftar - 2, hero0.curHealth);
		hpaftar = hero0.curHealth;

		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		GameModel.Attack (ally4, hero0);
		Assert.AreEqual(hpaftar - 2, hero0.curHealth);
		hpaftar = hero0.curHealth;

		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		GameModel.Attack (ally4, hero0);
		Assert.AreEqual(hpaftar - 2, hero0.curHealth);
		hpaftar = hero0.curHealth;

		// With the card gone, the full 3 gets through.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		GameModel.Update (5);
		GameModel.Attack (ally4, hero0);
		Assert.AreEqual(hpaftar - 3, hero0.curHealth);

	}

}
