/*
 * Tests an item that lowers enemy allies' health by 1 and returns it when destroyed. A second test
 * checks that the opponent can destroy it on their own turn once they have 2 shadow energy,
 * spending that energy.
 */
using SharpUnit;

public class ex112_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex112_Test() {
	}

	public override void SetUp() {		
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(112, CardSet.Expansion);
	}

	public override void TearDown() {
	}	

	[SharpUnit.Test]
	public void reducedBy1Health() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);

		ShadowEraCard ally1 = new ShadowEraCard(21, 1);
		ShadowEraCard ally2 = new ShadowEraCard(22, 1);

		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		// The updates let the fixed health loss on each ally resolve before health is read.
		ally1.Update(5.0f);
		ally2.Update(5.0f);

		// Ally1 loses 1 health down to 3; ally2 loses its second point down to 1.
		Assert.AreEqual(3, ally1.curHealth);
		Assert.AreEqual(1, ally2.curHealth);

		GameModel.EndTurn();

		testCard.Damage(99);

		testCard.Update(2.0f);

		// Both get back the point they lost: ally1 to 4, ally2 to 2.
		Assert.AreEqual(4, ally1.curHealth);
		Assert.AreEqual(2, ally2.curHealth);
	}

	[Test]
	public void destroyContaminatedWell() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);

		hero1.shadowEnergy = 2;

		GameModel.SetCurSide(0);
		GameModel.AddItem(testCard);

		GameModel.EndTurn();

		// Right after the turn passes, the item is not offered as an action-ready card; it is
		// offered only once the action state starts and the opponent has 2 energy.
		GameModel.GetActionReadyCards();

		Assert.False(GameModel.highlightedCards.Contains(testCard));

		GameModel.GameStateActivate(GameModel.GameStateType.action);
    
		hero2.shadowEnergy = 2;

		GameModel.GetActionReadyCards();

		Assert.True(GameModel.highlightedCards.Contains(testCard));

		GameModel.Cast(testCard);

		Assert.True(GameModel.GraveyardContains(testCard));
		
		// The ability cost of 2 takes the energy to zero.
		Assert.AreEqual(0, hero2.shadowEnergy);
	}
}
