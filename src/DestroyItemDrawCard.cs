/*
 * Two-cost card that deals 99 damage to one targetable item card, draws two cards for the owner
 * and then goes to the graveyard.
 */
using System.Collections.Generic;

public class DestroyItemDrawCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 2;
	}

	override public bool CanCast()
	{
		return GetTargets().Count > 0; 
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		// Only the current side's items are scanned, which matches StartTargeting pointing the
		// camera at the player.
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetItems(i);
			if (card.CanBeTargetedBy(parent)
				&& card.isItemCard)
				targets.Add(card);
		}
		
		return targets;
	}
	
	override public void StartTargeting()
	{
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	override public void OnCast()
	{
		targets[0].Damage(99);
		
		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(parent.ownerSide);
		
		MoveCastCardToGraveyard();
	}
}
