using SharpUnit;



public class ExitCombatStrikeWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public ExitCombatStrikeWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(149, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(7, 1);
		GameModel.SetHero(enemyHero);
		// At least one enemy ally is needed, or the strike would not be offered.
		ShadowEraCard enemy = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemy);
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		// Attacking the enemy hero puts the game into the targeting state.
		GameModel.Attack(hero, enemyHero);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.target);
		this.testCard.SetTarget(enemy);
		this.testCard.OnUseAbility();
		// The chosen ally must lose exactly 2 health.
		Assert.AreEqual(enemy.maxHealth - 2, enemy.curHealth);
		// The strike is spent: it is offered again only when the hero leaves combat once more.
		Assert.False(this.testCard.cardScript.CanUseAbility());
	}
}
