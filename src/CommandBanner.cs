/*
 * An item that, while in play, adds 2 attack to each ally on its owner's side and keeps its
 * owner's hero from damaging it. Casting adds it to the item list and asks every ally to update
 * its attack. OnSummoned does the same for each friendly card that enters later. OnKilled sets the
 * killed flag before updating, so GetAttackValueChange returns 0 and the bonus drops. When a turn
 * belonging to its owner starts, it destroys itself.
 */
using UnityEngine;

public class CommandBanner : SpecificCard
{
	/// <summary>
	/// Set by OnKilled and cleared by OnCast. While it is true, GetAttackValueChange gives no
	/// bonus, so the attack updates in OnKilled take the +2 away.
	/// </summary>
	bool killed;
    public CommandBanner()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        // Casting is refused while any item in play has card number 117 in the Crystals set.
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            if (GameModel.GetItems(i).cardNumber == 117 && GameModel.GetItems(i).cardSet == CardSet.Crystals)
            {
                return false;
            }
        }
        return true;
    }

    public override bool CanBeDamaged(ShadowEraCard check)
    {
        // Only the hero that GameModel.GetHero returns for this card's parent is blocked; any
        // other source may damage it.
        if (check == GameModel.GetHero(parent))
        {
            return false;
        }

        return true;
    }

    public override void OnCast()
    {
        // Cleared before the attack updates below so that the bonus is counted in them.
        killed = false;
        GameModel.AddItem(parent);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            tempAlly.UpdateAttack();
        }
    }

    public override void OnSummoned(ShadowEraCard card)
    {
        if (card.ownerSide == parent.ownerSide)
        {
            card.UpdateAttack();
        }
    }

	public override void OnKilled ()
	{
        killed = true;

        int curSide = GameModel.CurSide();
        // The loop reads allies through the current side, so it switches to the owner's side and
        // restores the saved side afterwards. Without the switch, a kill during the opponent's
        // turn would update the wrong side's allies.
        GameModel.SetCurSide(parent.ownerSide);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            tempAlly.UpdateAttack();
        }
        GameModel.SetCurSide(curSide);
	}

    public override void OnTurnStart()
    {
        // The opponent's turn start is ignored; at its owner's turn start the card removes itself.
        if (GameModel.CurSide() != parent.ownerSide)
        {
            return;
        }

        parent.DestroyCard();
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        // Gives 2 only to an ally on the owner's side while this card is not killed; heroes, items
        // and enemy cards get 0.
        if (killed)
        {
            return 0;
        }

        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }

        return 2;
    }

    public override float AI_ActionScore()
    {
        // Counts allies that are not exhausted and can attack. With none the score is -100;
        // otherwise it is numAttack * 2 / 3, so 3 ready allies score 2.
        int numAttack = 0;
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            if (!tempAlly.isExhausted && tempAlly.CanAttack())
            {
                numAttack++;
            }
        }

        if (numAttack == 0)
        {
            return -100;
        }

        float attackValue = numAttack * 2;

        return attackValue / 3;
    }
}
