/*
 * Runs card 64 from side 1 against an armor on side 0's hero twice. Without the card under test
 * the armor goes to the graveyard, and ally 44 then takes 1 health from the hero. With the card
 * under test attached, the armor's durability is one higher and the same card leaves it in play.
 */
using UnityEngine;


using SharpUnit;

public class ex034_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex034_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(34, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestUse()
	{
		ShadowEraCard ally = new ShadowEraCard(44,1);
		GameModel.AddAlly(ally);
		GameModel.SetCurSide(0);
		ShadowEraCard hero = new ShadowEraCard(3,0);
		GameModel.SetHero(hero);
		
		ShadowEraCard leatherArmor = new ShadowEraCard(163,0);
		GameModel.AddHand(leatherArmor);
		GameModel.Cast(leatherArmor);
		GameModel.EndTurn();
		
		ShadowEraCard ambush = new ShadowEraCard(64,1);
		ambush.SetTarget(leatherArmor);
		ambush.OnCast();
		leatherArmor.Update(5);
		Assert.True( GameModel.GraveyardContains( leatherArmor ) );
		
		GameModel.Attack( ally, hero );
		ally.Update(5);
		hero.Update(5);
		Assert.AreEqual(hero.maxHealth-1, hero.curHealth);
		
		GameModel.EndTurn();
		ShadowEraCard adamant = new ShadowEraCard(163,0);
		GameModel.AddHand(adamant);
		GameModel.Cast(adamant);
		
		// Durability is read before attaching; the assertion expects exactly one more.
		int armorHealth = adamant.durability;
		testCard.SetTarget(adamant);
		testCard.OnCast();
		hero.Update(5);
		testCard.Update(5);
		Assert.AreEqual(armorHealth+1, adamant.durability);
		
		GameModel.EndTurn();
		ShadowEraCard altEnd = new ShadowEraCard(64,1);
		altEnd.SetTarget(adamant);
		altEnd.OnCast();
		adamant.Update(5);
		Assert.False( GameModel.GraveyardContains( adamant ) );
		
		// The hero stays at maxHealth-1 from the first attack, so the surviving armor took this
		// hit.
		GameModel.Attack( ally, hero );
		ally.Update(5);
		hero.Update(5);
		Assert.AreEqual(hero.maxHealth-1, hero.curHealth);
	}
}
