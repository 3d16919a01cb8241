/// <summary>
/// Item limited to one copy by CanCastOnlyOneItem with number 153 in Crystals. CanAttack refuses
/// any ally, and the card destroys itself at its second turn end.
/// </summary>
public class TwoTurnItemCard : SpecificCard
{
	private int turnCount;

	override public void Init()
	{
		parent.castCost = 2;
	}

	override public void OnCast()
	{
		GameModel.AddItem(parent);
	}

	override public void OnTurnEnd()
	{
		turnCount++;

		if (turnCount == 2)
		{
			parent.DestroyCard();
		}
	}

	override public bool CanCast()
	{
		return base.CanCastOnlyOneItem(153,CardSet.Crystals);
	}

	override public bool CanAttack(ShadowEraCard check)
	{
		if (check.cardType == CardTypeEnum.Ally)
			return false;
		
		return true;
	}
}
