/*
 * Tests an item that gives its owner's allies +1 attack for the turn without changing which cards
 * are action-ready, and that is gone at turn end with attack back at its start.
 */
using SharpUnit;

public class ex113_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex113_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(113, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[SharpUnit.Test]
	public void TestAbility() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);

        ShadowEraCard target = new ShadowEraCard(26, 0);
		GameModel.AddAlly(target);

		int startAttack = target.attack;

		// Clearing exhaustion lets the ally attack this turn.
		target.SetExhausted(false);	//make ready to attack

		ShadowEraCard enemyTarget = new ShadowEraCard(29, 1);
		GameModel.AddAlly(enemyTarget);

		GameModel.GetActionReadyCards();
		Assert.AreEqual(1, GameModel.highlightedCards.Count);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.GetActionReadyCards();
		Assert.AreEqual(1, GameModel.highlightedCards.Count);

        Assert.AreEqual(startAttack+1, target.attack);

		GameModel.Attack(target, enemyTarget);
		
		Assert.AreEqual(target.maxHealth, target.curHealth);	//since both gained one attack and health

		// Ending the turn must destroy the item and drop the +1 attack.
		GameModel.EndTurn();

		Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(startAttack, target.attack);

	}
}
