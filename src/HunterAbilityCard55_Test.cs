/*
 * Tests the id 55 Hunter item. The enemy hero on side 1 uses its ability on another item owned by
 * side 0, and the owner's draw is then checked from both sides' points of view.
 */
using UnityEngine;
using SharpUnit;

public class HunterAbilityCard55_Test : TestCase {


	private ShadowEraCard testCard;

	public HunterAbilityCard55_Test () {
	}

	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (55, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}


	[Test]
	public void TestDrawACard() {
		ShadowEraCard hero1 = new ShadowEraCard (3, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (11, 1);
		GameModel.SetHero (hero2);
		GameModel.AddDeck(new ShadowEraCard (21,0));
		GameModel.AddDeck(new ShadowEraCard (21,0));
		GameModel.AddDeck(new ShadowEraCard (21,0));
		GameModel.AddItem (testCard); // this card
		ShadowEraCard target = new ShadowEraCard (67, 0);
		GameModel.AddItem (target);
		// Ten shadow energy lets hero2 pay for its ability on side 1's turn.
		hero2.shadowEnergy = 10;
		GameModel.SetCurSide (1);
		// Card 55 draws only when another item of its owner is destroyed, so this check relies on
		// hero2's ability destroying target, an item on side 0.
		hero2.SetTarget (target);
		hero2.OnUseAbility();
		// With side 1 current the enemy hand is side 0's, which owns card 55, so the 21 drawn from
		// side 0's deck shows up there.
		Assert.True(GameModel.EnemyHandContains(new ShadowEraCard (21,0)));
		GameModel.EndTurn(); // to update...
		// After EndTurn, side 0 is current, so the same card is now found through HandContains.
		Assert.True(GameModel.HandContains(new ShadowEraCard (21,0)));
	}

	public void TestHeroCantHealThan3Damage() {

		ShadowEraCard hero1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (hero1);
		int hero1MaxHealth = hero1.curHealth;
		Debug.Log ("Debug.Log" + hero1.curHealth);
		GameModel.AddItem (testCard); // this card
		ShadowEraCard waterElemental = new ShadowEraCard (29, 1);
		GameModel.SetCurSide (1);
		GameModel.AddAlly (waterElemental);
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Attack(waterElemental, hero1);
		Assert.AreEqual(hero1MaxHealth, hero1.curHealth + 3);
	}

	
}
