/*
 * Returns one weapon or armor from the current side's graveyard to hand and then sends this card
 * to the graveyard. The graveyard display is closed first. Casting needs at least one such card.
 */
using System.Collections.Generic;

public class RecoverEquipmentCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 4;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		for (int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard check = GameModel.GetGraveyard(i);
			if (check.cardType == CardTypeEnum.Weapon
			    || check.cardType == CardTypeEnum.Armor)
			{
				targets.Add(check);
			}
		}
		
		return targets;
	}
	
	override public void StartTargeting() 
	{
		base.ClearTargets();

		MoveCardOutOfTheWay();
	}

	override public bool CanCast() 
	{
		return GetTargets().Count > 0;
	}
	
	override public void OnCast() 
	{
		GraveyardListDisplay.CloseGraveyard();
		
		// Removed from the graveyard before it is added to hand, so the card is never listed in
		// both.
		GameModel.RemoveGraveyard(targets[0]);
		GameModel.AddHand(targets[0]);
		
		MoveCastCardToGraveyard();
	}

	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> targets = GetTargets();
		
		// The AI picks the highest cost, and ties keep the first. Starting at 0 means a list
		// holding only 0-cost cards yields null.
		int bestScore = 0;
		ShadowEraCard bestCard = null;
		
		for (int i = 0; i < targets.Count; i++)
		{
			ShadowEraCard check = targets[i];
			if (check.castCost > bestScore)
			{
				bestScore = check.castCost;
				bestCard = check;
			}
		}
		
		return bestCard;
	}
}
