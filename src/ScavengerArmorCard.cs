/// <summary>
/// Armor whose ability costs 2 and moves a card from the enemy graveyard into the current side's
/// hand. It needs a non-empty graveyard and a hand below maximum. The AI scores it as a hero item
/// in hand and 50 otherwise.
/// </summary>
public class ScavengerArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 3;
		parent.defense = 1;
	}

	override public float AI_ActionScore()
	{
		if (GameModel.HandContains(parent))
		{
			return AI_ActionScoreHeroItem();
		}
		else
		{
			return 50;
		}
	}

	override public int AbilityCost()
	{
		return 2;
	}

	override public bool CanUseAbility()
	{
		if (GameModel.EnemyGraveyardCount() > 0
			&& GameModel.HandCount() < GameModel.MaxHandSize())
		{
			return true;
		}
		
		return false;
	}
	
	override public void OnUseAbility()
	{
		// take a card from the enemy graveyard into your hand
		int index = 0;
		if (GameManager.mid != 0)
		{
			// Uses mid when it is nonzero and qid otherwise. Adding 613 and taking the remainder
			// keeps the index in range: id 10 with 4 cards gives 623 % 4 = 3.
			index = (GameManager.mid+613)%GameModel.EnemyGraveyardCount();
		}
		else
		{
			index = (GameManager.qid+613)%GameModel.EnemyGraveyardCount();
		}
		     
		ShadowEraCard card = GameModel.GetEnemyGraveyard(index);
		
		GameModel.RemoveGraveyard(card);
		card.ownerSide = GameModel.CurSide();
		GameModel.AddHand(card);
		
		UpdateHand();
	}
}
