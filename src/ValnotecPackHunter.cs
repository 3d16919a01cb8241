/*
 * An ally with cost 2, 2 attack and 3 max health, of the Valnotec subtype. While it is alive, it
 * gives each other card numbered 112 in the Crystals set on its side +1 attack. When a matching
 * card is summoned, both that card and this one update their attack. OnKilled sets killed and
 * updates every matching ally on the owner's side so the bonus drops.
 */
using UnityEngine;

public class ValnotecPackHunter : SpecificCard
{
	bool killed;
    public ValnotecPackHunter()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
        parent.maxHealth = 3;
        parent.attack = 2;
        parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
		parent.cardSubType = CardSubType.Valnotec;
    }

    public override void OnSummoned(ShadowEraCard card)
    {
		if(card.ownerSide != parent.ownerSide)
		{
			return;
		}
		if(card.cardNumber != 112 || card.cardSet != CardSet.Crystals)
        {
            return;
		}

        if (card == parent)
        {
            killed = false;
        }

        card.UpdateAttack();
        parent.UpdateAttack();
    }
	
	public override void OnKilled()
	{
        killed = true;

        // Reads allies through the overloads that take a side, instead of switching the current
        // side.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(parent.ownerSide, i);

            if (tempAlly.cardNumber == 112 && tempAlly.cardSet == CardSet.Crystals)
            {
                tempAlly.UpdateAttack();
            }
        }
	}

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        // Once killed, this card gives no bonus to any card.
        if (killed)
        {
            return 0;
        }

        if (card == parent)
        {
            return 0;
        }

		if(card.cardNumber != 112 || card.cardSet != CardSet.Crystals)
        {
            return 0;
		}
		
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}

        return 1;
    }
	
}
