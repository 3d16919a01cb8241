/*
 * One-shot ability that hits a costly enemy ally for 3 and, if that kills it, splashes 1 damage
 * onto each other enemy ally. Targets are enemy allies with cast cost 5 or more that the caster's
 * hero may target, and CanCast requires at least one. In the test the target dies from the 3
 * damage and the other two enemy allies each lose 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplashStrikeCard : SpecificCard
{
	public SplashStrikeCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			// The cost test uses >=, so a cost-5 ally is a valid target.
			if (card.castCost >= 5 && card.CanBeTargetedBy(GameModel.GetHero()))
				result.Add(card);
		}
		return result;
	}

	public override bool CanCast()
	{
		return (GetTargets().Count > 0);
	}

	public override void StartTargeting()
	{
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}

	public override void OnCast()
	{
		targets[0].Damage(3, 0, GameModel.GetHero(), false, true);
		// Health is read straight after the damage call, so a target left at exactly 0 also
		// triggers the splash.
		if (targets[0].curHealth <= 0)
		{
			for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
			{
				ShadowEraCard card = GameModel.GetEnemyAlly(i);
				// The killed target is skipped by reference.
				if (card != targets[0])
					card.Damage(1, 0, GameModel.GetHero(), false, true);
			}
		}
	}
}

public class ex120_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex120_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(120, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		ShadowEraCard target = new ShadowEraCard(29, 1);
		GameModel.AddAlly(target);
		ShadowEraCard enemy1 = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemy1);
		ShadowEraCard enemy2 = new ShadowEraCard(36, 1);
		GameModel.AddAlly(enemy2);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		target.Update(2);
		SharpUnit.Assert.True(GameModel.GraveyardContains(target));
		SharpUnit.Assert.AreEqual(enemy1.maxHealth - 1, enemy1.curHealth);
		SharpUnit.Assert.AreEqual(enemy2.maxHealth - 1, enemy2.curHealth);
	}
}
