/// <summary>
/// Item limited to one copy by CanCastOnlyOneItem with number 155 in Crystals. The current side
/// draws at turn start and the other side draws at turn end.
/// </summary>
public class DrawEachTurnItemCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 2;
		parent.isItemCard = true;
	}

	override public bool CanCast()
	{
		return base.CanCastOnlyOneItem(155,CardSet.Crystals);
	}
	
	override public void OnTurnStart()
	{
		GameModel.Draw(GameModel.CurSide());
	}
	
	override public void OnTurnEnd()
	{
		GameModel.Draw(1 - GameModel.CurSide());
	}

	override public void OnCast()
	{
		GameModel.AddItem(parent);
	}
}
