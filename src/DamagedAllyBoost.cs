/// <summary>
/// An item that gives +1 attack to each of its owner's allies whose current health is below their
/// max health. Casting adds it to the items and recomputes every ally's attack. When it is
/// destroyed, the owner's allies are recomputed by side, so the bonus is removed. Casting is gated
/// by CanCastOnlyOneItem with card number 146 in the Crystals set.
/// </summary>
public class DamagedAllyBoost : SpecificCard
{
	public DamagedAllyBoost() {}

	public override void Init()                 { parent.castCost = 2;  parent.isItemCard = true;}
  
	public override void OnCast()
    {
        GameModel.AddItem(parent);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            GameModel.GetAlly(i).UpdateAttack();
        }
    }
    public override void OnDestroyed(ShadowEraCard card)        
    {
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
        }

    } 
    public override bool CanCast()
    {
        return CanCastOnlyOneItem(146, CardSet.Crystals);
    }
    public override int GetAttackValueChange(ShadowEraCard card)
    {

        if (card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth < card.maxHealth) { return 1; }

        return 0;
    }
}
