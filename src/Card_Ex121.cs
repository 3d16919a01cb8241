/*
 * Item, limited to one copy, that stops enemy cards from ambushing and makes its owner's ready
 * allies defenders until the next turn starts, then destroys itself. At each turn end, allies that
 * are not exhausted and not already defenders are stored in buffed, and IsDefender reports true
 * for them; the next turn start clears the list. turnCounter counts turn starts, and the third one
 * deals 99 damage to the item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TurnBuffDefenderCard : SpecificCard
{
	int turnCounter;
	/// <summary>
	/// Holds allies given defender status at the last turn end; emptied at every turn start.
	/// </summary>
	List<ShadowEraCard> buffed = new List<ShadowEraCard>();

	public TurnBuffDefenderCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow | UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(121, CardSet.Expansion);
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override bool CheckCanUseAmbush(ShadowEraCard check)
	{
		// Only owner-side cards may ambush; the test shows an enemy ambusher taking retaliation
		// damage once this item is cast.
		if (check.ownerSide != parent.ownerSide)
			return false;
		return true;
	}

	public override void OnTurnEnd()
	{
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			if (card.isExhausted)
				continue;
			// Allies that are already defenders are not added again.
			if (card.IsDefender(null))
				continue;
			buffed.Add(card);
		}
	}

	public override bool IsDefender(ShadowEraCard checkCard, ShadowEraCard attacker)
	{
		if (buffed.Contains(checkCard))
			return true;
		return false;
	}

	public override void OnTurnStart()
	{
		buffed.Clear();

		turnCounter++;
		// Uses ==, so the item is destroyed once, at exactly the third turn start.
		if (turnCounter == 3)
			parent.Damage(99);
	}

}

public class ex121_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex121_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(121, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestNoAmbush()
	{
		GameModel.AddHand(testCard);

		ShadowEraCard ambusher = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ambusher);
		ambusher.ambushCountdown = 10;
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);

		GameModel.Attack(ambusher, target);
		SharpUnit.Assert.AreEqual(ambusher.maxHealth, ambusher.curHealth);

		target.curHealth = target.maxHealth;
		GameModel.Cast(testCard);

		GameModel.Attack(ambusher, target);
		SharpUnit.Assert.AreEqual(ambusher.maxHealth - target.attack, ambusher.curHealth);
	}

	[SharpUnit.Test]
	public void TestDefender()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		ShadowEraCard someCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(someCard);
		someCard.SetExhausted(false);

		ShadowEraCard attacker = new ShadowEraCard(21, 0);
		GameModel.AddAlly(attacker);
		attacker.SetExhausted(true);

		GameModel.EndTurn();

		SharpUnit.Assert.True(someCard.IsDefender(null));
		SharpUnit.Assert.False(attacker.IsDefender(null));

		GameModel.EndTurn();

		SharpUnit.Assert.False(someCard.IsDefender(null));
		SharpUnit.Assert.False(attacker.IsDefender(null));
	}
}
