/*
 * One-shot ability that grants its owner's hero 1 shadow energy when that player's graveyard holds
 * more cards than the enemy's, then empties both graveyards and destroys the scene objects of the
 * removed cards and of the cast card. The energy check has to run before the purge, because
 * afterwards both counts are zero. The test puts 4 cards in the own graveyard and 3 in the
 * enemy's, so energy goes from 5 to 6 and both counts end at 0.
 */
using UnityEngine;

public class GraveyardPurgeCard2 : SpecificCard
{
	public GraveyardPurgeCard2() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnCast()
	{
		if (GameModel.GraveyardCount() > GameModel.EnemyGraveyardCount())
			GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 1);

		// The decrement and increment cancel, so i stays 0 and each pass takes the first remaining
		// card; the loop ends only once removals bring the count to zero.
		for (int i = 0; i < GameModel.GraveyardCount(); i--, i++)
		{
			ShadowEraCard card = GameModel.GetGraveyard(i);
			GameModel.RemoveGraveyard(card);
			// Cards without a scene object are removed from the model only.
			if (card.gameObject != null)
				GameObject.Destroy(card.gameObject);
		}

		for (int i = 0; i < GameModel.EnemyGraveyardCount(); i--, i++)
		{
			ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
			GameModel.RemoveGraveyard(card);
			if (card.gameObject != null)
				GameObject.Destroy(card.gameObject);
		}

		// The cast card is not put in a graveyard here; only its scene object is destroyed.
		if (parent.gameObject != null)
			GameObject.Destroy(parent.gameObject);
	}
}

public class ex117_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex117_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(117, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void SampleTest()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 5;
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard g1 = new ShadowEraCard(21, 0);
		ShadowEraCard g2 = new ShadowEraCard(21, 0);
		ShadowEraCard g3 = new ShadowEraCard(21, 0);
		ShadowEraCard g4 = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(g1);
		GameModel.AddGraveyard(g2);
		GameModel.AddGraveyard(g3);
		GameModel.AddGraveyard(g4);
		GameModel.AddGraveyard(new ShadowEraCard(21, 1));
		GameModel.AddGraveyard(new ShadowEraCard(21, 1));
		GameModel.AddGraveyard(new ShadowEraCard(21, 1));

		SharpUnit.Assert.AreEqual(4, GameModel.GraveyardCount());
		SharpUnit.Assert.AreEqual(3, GameModel.EnemyGraveyardCount());

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		SharpUnit.Assert.AreEqual(0, GameModel.GraveyardCount());
		SharpUnit.Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		SharpUnit.Assert.AreEqual(6, hero.shadowEnergy);
	}
}
