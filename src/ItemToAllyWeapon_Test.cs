/*
 * Places a friendly weapon, casts the converter and aims its ability at that weapon. It then
 * checks that the weapon is now an ally with 4 health and 2 attack. OnUseAbility is called
 * directly, with the hero holding 10 energy.
 */
using SharpUnit;



public class ItemToAllyWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public ItemToAllyWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(143, CardSet.Expansion, 0);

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
		GameModel.SetCurSide(0);
		ShadowEraCard weapon = new ShadowEraCard(76, 0);
		GameModel.AddItem(weapon);
		weapon.Update(5);
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		this.testCard.Update(5);
		this.testCard.SetTarget(weapon);
		this.testCard.OnUseAbility();
		Assert.True(weapon.cardType == CardTypeEnum.Ally);
		Assert.AreEqual(weapon.curHealth, 4);
		Assert.AreEqual(weapon.attack, 2);
	}
}
