/*
 * Attaches to an enemy weapon or armor item and adds 1 extra durability loss to it. On a weapon,
 * GetAttackValueChange gives -1 attack, applied through UpdateAttack at cast and at detach. On
 * armor, defense is lowered by 1 directly and the card's "health" number texture is swapped to
 * match; Detatch adds the point back. An item that already carries an attachment with card number
 * 139 in the Crystals set is excluded from targeting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSabotage : SpecificCard
{
	public WeaponSabotage() {}

	public override void Init()                 { parent.castCost = 3;}
	public override int NumberOfTargets()       { return 1;}
	public override List<ShadowEraCard> GetTargets() 
    { 
        List<ShadowEraCard> s = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            ShadowEraCard c = GameModel.GetEnemyItem(i);
            if (c.CanBeTargetedBy(parent))
            {
                if (c.cardType == CardTypeEnum.Weapon || c.cardType == CardTypeEnum.Armor)
                {

                    // The loop does not stop early; any matching attachment clears add.
                    bool add = true;
                    for (int j = 0; j < c.attachedCards.Count; j++)
                    {
                        if (c.attachedCards[j].cardNumber == 139 && c.attachedCards[j].cardSet == CardSet.Crystals)
                        {
                            add = false;
                        }
                    }

                    if (add) { s.Add(c); }
                }
            }
        }
        return s;

    }
    public override bool CanCast()
    {
        return (GetTargets().Count > 0);
    }
	public override void OnCast() 
    {

        targets[0].AttachCard(parent);
        // attachedTo is set before UpdateAttack, so GetAttackValueChange recognises the host.
        parent.attachedTo = targets[0];

        if (targets[0].cardType == CardTypeEnum.Weapon)
        {
            targets[0].UpdateAttack();
        }
        else
        {
            targets[0].defense = targets[0].defense - 1;
            if (targets[0].gameObject != null)
            {

                // The displayed number is a texture loaded from a path built from the defense
                // value; for example, defense 2 loads "cards/numbers/2".
                Transform s = targets[0].gameObject.transform.Find("health");
                if (s)
                {
                    s.gameObject.active = true; 
                    String t = "cards/numbers/" + targets[0].defense.ToString();
                    Texture texture = Resources.Load(t) as Texture;
                    s.renderer.material.mainTexture = texture;
                }
            }
        }





    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card != parent.attachedTo) { return 0; }
        if (card.cardType != CardTypeEnum.Weapon) { return 0; }
        // Only a weapon host is affected; an armor host is changed through defense instead.
        return -1;
    }

    public override int GetExtraDurabilityLoss(ShadowEraCard card)                              
    {

        
        if (card != parent.attachedTo) { return 0; }

        // The extra loss applies to the host whatever its type.
        return 1;
    } 
	public override void Detatch()              
    {

        if (parent.gameObject) { parent.gameObject.transform.parent = null; }
        ShadowEraCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);

        // A weapon recovers its attack through UpdateAttack, while armor gets its defense point
        // back by hand.
        if (c.cardType == CardTypeEnum.Weapon)
        {
            c.UpdateAttack();
        }
        else if (c.cardType == CardTypeEnum.Armor )
        {
            // For example, defense 2 after the sabotage goes back to 3, and the texture is
            // reloaded to match.
            c.defense = c.defense + 1;
            if (c.gameObject != null)
            {

                Transform s = c.gameObject.transform.Find("health");
                if (s)
                {
                    s.gameObject.active = true; 
                    String t = "cards/numbers/" + c.defense.ToString();
                    Texture texture = Resources.Load(t) as Texture;
                    s.renderer.material.mainTexture = texture;
                }
            }
        } 
        parent.DestroyCard();

    }

    public override ShadowEraCard AI_PickBestTarget()               
    {

        // The first candidate is always taken; the list is non-empty only when CanCast has passed.
        return GetTargets()[0];
    }
}
