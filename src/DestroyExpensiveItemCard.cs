/*
 * Targets one enemy item card costing 5 or more that this card may target. Casting destroys the
 * target, draws a card for the owner and moves this card to the graveyard. CanCast allows casting
 * only while such a target exists.
 */
using System.Collections.Generic;

public class DestroyExpensiveItemCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 5;
	}

	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			ShadowEraCard check = GameModel.GetEnemyItem(i);
			if (check.CanBeTargetedBy(parent) && check.castCost >= 5 && check.isItemCard)
			{
				targets.Add(check);
			}
		}

		return targets;
	}
	
	override public bool CanCast()
	{
		return GetTargets().Count > 0; 
	}
	
	override public void OnCast() 
	{
		targets[0].DestroyCard();

		GameModel.Draw(parent.ownerSide);

		MoveCastCardToGraveyard();
	}
	
	override public void StartTargeting()
	{
		MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}

	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> targets = GetTargets();
		
		ShadowEraCard bestCard = null;
		// The AI prefers the highest cost. Own-side cards would score minus their cost (6 becomes
		// -6), so any enemy target outranks them, and ties keep the first.
		int bestScore = -999;
		
		for (int i = 0; i < targets.Count; i++)
		{
			ShadowEraCard check = targets[i];
			int score = check.castCost;
			if (check.ownerSide == parent.ownerSide)
			{
				score = -check.castCost;
			}
			if (score > bestScore)
			{
				bestScore = score;
				bestCard = check;
			}
		}
		
		return bestCard;
	}
}
