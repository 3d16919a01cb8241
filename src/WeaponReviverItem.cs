/*
 * Item that gives its owner's weapons +1 attack until its ability is used or it dies; its free
 * ability returns a weapon from the graveyard. OnCast and OnSummoned recompute weapon attack so
 * GetAttackValueChange applies. OnUseAbility and OnKilled set usedAbility to end the bonus.
 */
using UnityEngine;
public class WeaponReviverItem:SpecificCard
{
    public WeaponReviverItem()
    {
    }

    public override void Init()
    {
        parent.castCost = 5;
		parent.isItemCard=true;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(62,CardSet.Crystals);
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count>0;
    }
    public override int AbilityCost()
    {
        return 0;
    }
    
    /// <summary>
    /// Reset on cast; once true, GetAttackValueChange and OnSummoned stop adding the bonus.
    /// </summary>
    bool usedAbility;
    
    public override void OnCast()
    {
		usedAbility=false;
        GameModel.AddItem(parent);
            ShadowEraCard oldCard = GameModel.GetWeapon(GameModel.GetHero());
            if (oldCard!=null)
            {
                int oldAttackValue =oldCard.attack;
                oldCard.UpdateAttack();
                // The effect plays only when recomputing actually raised the weapon's attack.
                if (oldCard.attack>oldAttackValue)
                    DoEffect("sfx/PriestBuff",oldCard, 3f);
            }
    }
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (usedAbility==false)
        if (card.cardType==CardTypeEnum.Weapon)
        if (card.ownerSide==parent.ownerSide)
        {
            return 1;
        }
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetAbilityTargets()
    {
        // This local list shadows the inherited targets field; it collects graveyard weapons that
        // accept this card as targeter.
        System.Collections.Generic.List<ShadowEraCard> targets=new System.Collections.Generic.List<ShadowEraCard>();
        for (int i=0;i<GameModel.GraveyardCount();i++)
        {
            ShadowEraCard card = GameModel.GetGraveyard(i);
            if (card.cardType!=CardTypeEnum.Weapon)
                continue;
            if (card.CanBeTargetedBy(parent)==false)
                continue;
            targets.Add(card);
        }
        return targets;
    }
	
	public override void OnSummoned(ShadowEraCard card)
	{
        ShadowEraCard card1 = card;
        if (usedAbility==false)
        if (card1.cardType==CardTypeEnum.Weapon)
        if (card1.ownerSide==parent.ownerSide)
        {
            card1.UpdateAttack();
        }

	}

    public override void OnUseAbility()
    {
		usedAbility=true;
        GraveyardListDisplay.CloseGraveyard();
        GameModel.RemoveGraveyard(targets[0]);
        // Recasts the weapon and raises its base attack by 1, so the weapon keeps +1 after this
        // item destroys itself with 99 damage.
        targets[0].OnCast();
        targets[0].baseAttack++;
        parent.Damage(99);
    }
	
    public override void OnKilled()
    {
		usedAbility=true;
		// Ends the bonus and clears the ability-exhausted state, then recomputes the hero's weapon
		// so its attack drops by 1.
		parent.SetAbilityExhausted(false);
        ShadowEraCard oldCard = GameModel.GetWeapon(GameModel.GetHero(parent));
        if (oldCard!=null)
            oldCard.UpdateAttack();
	}
}
