/*
 * Side 1 casts a weapon, then side 0 casts the drain weapon and aims its ability at that enemy
 * weapon, expecting durability 2 lower. Calling OnUseAbility directly keeps the cost and targeting
 * out of the check.
 */
using SharpUnit;



public class DurabilityDrainWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public DurabilityDrainWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(142, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		ShadowEraCard enemy = new ShadowEraCard(5, 1);
		GameModel.SetHero(enemy);
		GameModel.SetCurSide(1);
		ShadowEraCard weapon = new ShadowEraCard(164, 1);
		GameModel.AddHand(weapon);
		GameModel.Cast(weapon);
		int durability = weapon.durability;
		GameModel.EndTurn();
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		this.testCard.Update(5);
		this.testCard.SetTarget(weapon);
		this.testCard.OnUseAbility();
		Assert.AreEqual(durability - 2, weapon.durability);
	}
}
