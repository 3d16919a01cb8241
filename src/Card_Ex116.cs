/*
 * Defines an item card that, while in play, trims 1 point off each damage instance dealt to its
 * owner's allies that cost 2 or less, and offers a free ability that destroys one specific enemy
 * item; a test class checks both effects. Init flags the card as an item, so OnCast places it in
 * the item row, where the damage hook and the ability apply. CanUseAbility is derived from
 * GetAbilityTargets, so the ability is offered only while a matching enemy item exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllyShieldItemCard : SpecificCard
{
	public AllyShieldItemCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 3;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	public override bool CanCast()
	{
		// Passes this card's own number and set, so the one-copy limit applies to copies of
		// itself.
		return CanCastOnlyOneItem(116, CardSet.Expansion);
	}
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (check.ownerSide != parent.ownerSide)
			return 0;
		if (check.cardType != CardTypeEnum.Ally)
			return 0;
		// Allies costing 3 or more get no reduction; for example, 2 damage to a cost-2 ally
		// becomes 1, which is what the test expects for one of its two allies.
		if (check.castCost > 2)
			return 0;
		return 1;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override bool CanUseAbility()
	{
		return (GetAbilityTargets().Count > 0);
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			// Only enemy items with card number 107 from the expansion set qualify.
			if (card.cardNumber == 107 && card.cardSet == CardSet.Expansion)
				result.Add(card);
		}
		return result;
	}

	public override void OnUseAbility()
	{
		// 99 damage destroys the target outright; the test checks it reaches the graveyard after
		// an Update.
		targets[0].Damage(99);
	}
}

public class ex116_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex116_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(116, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void SampleTest()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		ShadowEraCard badAlly = new ShadowEraCard(34, 0);
		GameModel.AddAlly(badAlly);
		ShadowEraCard goodAlly = new ShadowEraCard(31, 0);
		GameModel.AddAlly(goodAlly);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		badAlly.Damage(2);
		goodAlly.Damage(2);

		SharpUnit.Assert.AreEqual(badAlly.maxHealth-1, badAlly.curHealth);
		SharpUnit.Assert.AreEqual(goodAlly.maxHealth-2, goodAlly.curHealth);
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		ShadowEraCard target = new ShadowEraCard(107, 1);
		GameModel.AddItem(target);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnUseAbility();
		GameModel.Update(10);
		SharpUnit.Assert.True(GameModel.GraveyardContains(target));
	}
}
