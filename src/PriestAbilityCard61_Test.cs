/*
 * Walks the id 61 Priest ability through its whole life. Side 1 sets cE1 on fire and can at first
 * target both side 0 allies. Casting the card destroys cE1 and raises attack. Targeting stays
 * blocked across two opponent turns and comes back once the card goes to the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class PriestAbilityCard61_Test : TestCase {
	
	
	private ShadowEraCard testCard;
	
	public PriestAbilityCard61_Test () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel ();
		this.testCard = new ShadowEraCard (61, CardSet.Expansion, 0);
	}
	
	public override void TearDown() {
		
	}
	
	
	[Test]
	public void TestUse() {
		ShadowEraCard priest1 = new ShadowEraCard (26, 0);
		ShadowEraCard cE1 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (priest1);
		GameModel.AddAlly (cE1);
		int cE1Attack = cE1.attack;
		
		ShadowEraCard hero = new ShadowEraCard (15, 1);
		ShadowEraCard spell1 = new ShadowEraCard (71, 1);
		ShadowEraCard spell2 = new ShadowEraCard (75, 1);
		GameModel.SetHero (hero);
		GameModel.AddHand (spell1);
		GameModel.AddHand (spell2);

		GameModel.SetCurSide (1);

		// spell2 is used only to set cE1 on fire, the state that card 61 reads when it is cast.
		spell2.SetTarget (cE1);
		spell2.OnCast ();

		Assert.AreEqual (2, GameModel.AlliesCount(0));
		Assert.True (cE1.isOnFire);

		Assert.AreEqual (2, spell1.GetTargets ().Count);
		Assert.True (spell1.GetTargets ().Contains(priest1));
		Assert.True (spell1.GetTargets ().Contains(cE1));
		Assert.AreEqual (2, hero.GetAbilityTargets().Count);
		Assert.True (hero.GetAbilityTargets().Contains(priest1));
		Assert.True (hero.GetAbilityTargets().Contains(cE1));

		GameModel.EndTurn ();
		GameModel.AddHand (testCard);
		// OnCast deals 99 damage to the burning cE1 and then refreshes its allies' attack. After
		// Update(5), one ally remains, and cE1 still reads one point higher.
		testCard.OnCast ();
		cE1.Update (5);

		Assert.True (GameModel.GraveyardContains (cE1));
		Assert.AreEqual (1, GameModel.AlliesCount());
		Assert.AreEqual (cE1Attack+1, cE1.attack);

		// This EndTurn gives the turn to side 1, where card 61 makes side 0's allies untargetable,
		// so both target lists are empty.
		GameModel.EndTurn ();
		Assert.AreEqual (0, spell1.GetTargets ().Count);
		Assert.AreEqual (0, hero.GetAbilityTargets().Count);
		// Side 0's turn start lowers turnsLeft from 2 to 1, which keeps the effect, so side 1's
		// next turn still finds no targets.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		Assert.AreEqual (0, spell1.GetTargets ().Count);
		Assert.AreEqual (0, hero.GetAbilityTargets().Count);
		Assert.AreEqual (cE1Attack+1, cE1.attack);
		// This turn start brings turnsLeft to 0. The card moves to the graveyard and targeting
		// returns, with only priest1 left to target.
		GameModel.EndTurn ();
		Assert.AreEqual (1, spell1.GetTargets ().Count);
		Assert.True (spell1.GetTargets ().Contains(priest1));
		Assert.AreEqual (1, hero.GetAbilityTargets().Count);
		Assert.True (hero.GetAbilityTargets().Contains(priest1));
		Assert.AreEqual (cE1Attack, cE1.attack);
		Assert.True (GameModel.GraveyardContains (testCard));
	}
	
}
