/*
 * A 3-cost item that, while in play, gives each of its owner's allies +2 attack through
 * GetAttackValueChange. Casting adds it to the item list and then asks every current ally to
 * recompute its attack. Allies summoned on the owner's side, and allies changing control, are
 * refreshed the same way. The killed flag turns the bonus off. OnKilled sets that flag before
 * recomputing, so the recomputation no longer sees the bonus. OnTurnEnd destroys the card, so the
 * effect lasts only until the end of the turn it was cast.
 */
using UnityEngine;

public class AllyFrenzyItem : SpecificCard
{
    bool killed = false;
	public AllyFrenzyItem() {}

	public override void Init()                 { parent.castCost = 3;}
    public override bool CanCast()
    {
        // Casting is refused while any item with card number 141 in the Crystals set is already in
        // play.
        for (int i = 0; i < GameModel.ItemsCount(); i++ )
        {
            if (GameModel.GetItems(i).cardNumber ==141  && GameModel.GetItems(i).cardSet == CardSet.Crystals) { return false; }
        }

        return true;
    }
	public override void OnCast() 
    {
        // The flag is cleared on each cast, so a reused instance that was killed earlier grants
        // its bonus again.
        killed = false;
        GameModel.AddItem(parent);
        // This comes after AddItem so that each UpdateAttack runs with this item already in play.
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetAlly(i);
            c.UpdateAttack();
        }

    }
	public override void OnSummoned(ShadowEraCard card)       
    {
        if (card.ownerSide == parent.ownerSide)
        {
            card.UpdateAttack();
        }

    }
    public override void ChangeControl(ShadowEraCard card)
    {
        Debug.Log("Bloodlust: ChangeControl");
        card.UpdateAttack();
    }
	public override void OnTurnEnd()                            { parent.DestroyCard();}
    public override void OnKilled()
    {
        killed = true;
        // The current side is switched to the owner so that AlliesCount and GetAlly walk the
        // owner's allies, even when this card dies on the other side's turn; the old side is
        // restored afterwards.
        int old = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
       
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {

            ShadowEraCard c = GameModel.GetAlly(i);
            c.UpdateAttack();
        }

        GameModel.SetCurSide(old);

    }
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        // After OnKilled has set the flag, every card gets 0, so recomputed attacks drop the +2.
        if (killed) { return 0; }
        if (card.ownerSide != parent.ownerSide) { return 0; }
        if (card.cardType != CardTypeEnum.Ally) { return 0; }
        return 2;
    }
    public override float AI_ActionScore()
    {
        if (CanCast() == false) { return -100; }

        int count = 0;
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetAlly(i);
            if (c.isExhausted == false && c.CanAttack()) { count++; }
        }

        if (count == 0) { return -100; }

        // AI score is two thirds of the number of ready allies that can attack; for example, 3
        // such allies give 6 / 3 = 2, and none gives -100.
        float i2 = (float)count * 2;

        return i2 / 3;


    }
    
}
