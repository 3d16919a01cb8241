/*
 * An ally with cost 1, 1 attack and 1 max health that grows with the other cards numbered 124 in
 * the Crystals set on its side. Each such card gives every other one +1 attack through
 * GetAttackValueChange, and +1 max health where the card can raise its max health. OnSummoned
 * works both ways: when this card enters it counts the matches already present, and when another
 * match enters it gains a point. OnKilled takes the point back from the others, and the killed
 * flag ends this card's attack bonus.
 */
using UnityEngine;

public class SwarmingWhelp : SpecificCard
{
	bool killed;
    public SwarmingWhelp()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 1;
        parent.cardType = CardTypeEnum.Ally;
        parent.maxHealth = 1;
        parent.attack = 1;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override void OnSummoned(ShadowEraCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return;
        }

        if (card.cardNumber != 124 || card.cardSet != CardSet.Crystals)
        {
            return;
        }

        // On its own summon, while alive and not in the graveyard, it gains max and current health
        // equal to the number of other matching allies; two others give +2.
        if (card == parent)
        {
            killed = false;

            if (parent.curHealth > 0 && !GameModel.GraveyardContains(parent))
            {
                int numHeal = 0;
                for (int i = 0; i < GameModel.AlliesCount(); i++)
                {
                    ShadowEraCard tempAlly = GameModel.GetAlly(i);

                    if (tempAlly.cardNumber == 124 && tempAlly.cardSet == CardSet.Crystals && tempAlly != parent)
                    {
                        numHeal++;
                    }
                }

                parent.UpdateAttack();

                if (parent.CanIncreaseMaxHealth())
                {
                    parent.SetHealth(parent.curHealth + numHeal);
                    parent.maxHealth += numHeal;
                }
            }
        }
        else
        {
            // When another matching card is summoned, this one gains 1 max health and heals 1.
            parent.UpdateAttack();

            if (parent.CanIncreaseMaxHealth())
            {
                parent.maxHealth++;
                parent.Heal(1);
            }
        }

        // Updates the summoned card's attack so that it counts this card's bonus.
        card.UpdateAttack();
    }

    public override void OnKilled()
    {
        killed = true;

        int curSide = GameModel.CurSide();
        // Switches to the owner's side so the loop reads the owner's allies, then restores the
        // saved side.
        GameModel.SetCurSide(parent.ownerSide);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard tempAlly = GameModel.GetAlly(i);

            if (tempAlly.cardNumber == 124 && tempAlly.cardSet == CardSet.Crystals && tempAlly != parent)
            {
                tempAlly.UpdateAttack();

                // Lowers max health and deals 1 damage, so a survivor with 3 of 3 health ends at 2
                // of 2.
                tempAlly.maxHealth--;
                tempAlly.Damage(1, 0, parent);
            }
        }
        GameModel.SetCurSide(curSide);
    }
    
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardNumber != 124 || card.cardSet != CardSet.Crystals)
        {
            return 0;
        }

        if (card == parent)
        {
            return 0;
        }

        // With killed set, no matching card gets the +1.
        if(killed)
        {
            return 0;
        }

        return 1;
    }
}
