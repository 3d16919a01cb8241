/*
 * Tests card 84 by calling OnCast directly on target, an ally that card1 and card2 have used their
 * abilities on. It checks that both of those cards end up in the graveyard.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ex084_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex084_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(84, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestAbility() {
		ShadowEraCard hero0 = new ShadowEraCard (2, 0);
		GameModel.SetHero (hero0);
		ShadowEraCard hero1 = new ShadowEraCard (3, 1);
		GameModel.SetHero (hero1);

		ShadowEraCard target = new ShadowEraCard (21, 0);
		target.curHealth = 10;
		
		//put wraith and guardian angel to graveyard
		ShadowEraCard card1 = new ShadowEraCard (67, 0);
		card1.SetTarget(target);
		card1.OnUseAbility();
		
		ShadowEraCard card2 = new ShadowEraCard (66, 0);
		card2.SetTarget(target);
		card2.OnUseAbility();

		ShadowEraCard item3 = new ShadowEraCard (21, 0);
		item3.curHealth = 10;
		
		GameModel.SetCurSide (0);
		// SetTarget supplies targets[0]. ValnotecAbilityCard84.OnCast calls RemoveAttachCards on
		// it and then UpdateAttack.
		testCard.SetTarget (target);
		testCard.OnCast ();
		Assert.True (GameModel.GraveyardContains (card2));
		Assert.True (GameModel.GraveyardContains (card1));
		
		
		// The final check expects GetAttackTargets, called with a null card, to return exactly one
		// target.
		List<ShadowEraCard> attackTargets = GameModel.GetAttackTargets (null, false);

		Assert.AreEqual(1, attackTargets.Count);
	}
}
