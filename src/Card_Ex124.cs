/*
 * Item, limited to one copy, that blocks hero abilities and destroys itself at the second turn
 * start. CheckCanUseAbilities returns false for any hero card regardless of side; the test shows a
 * hero with 10 energy losing use of its ability once the item is cast.
 */
using UnityEngine;

public class TimedItemCard : SpecificCard
{
	public int turnCounter;

	public TimedItemCard() {}

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow | UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
		// Reset in Init so the countdown starts from zero.
		turnCounter = 0;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(124, CardSet.Expansion);
	}

	public override void OnTurnStart()
	{
		turnCounter++;
		if (turnCounter == 2)
			parent.Damage(99);
	}

	public override bool CheckCanUseAbilities(ShadowEraCard check)
	{
		if (check.cardType == CardTypeEnum.Hero)
			return false;
		return true;
	}
}

public class ex124_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex124_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(124, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;

		GameModel.AddAlly(new ShadowEraCard(21, 0));
		
		SharpUnit.Assert.True(hero.CanUseAbility());
		GameModel.Cast(testCard);
		SharpUnit.Assert.False(hero.CanUseAbility());
	}



}
