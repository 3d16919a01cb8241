/*
 * Claw ally with 2 attack and 4 health that draws its owner a card whenever OnAttackDamage reports
 * this card as the attacker.
 */
using UnityEngine;
public class ClawDrawerCard:SpecificCard
{
    public ClawDrawerCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;

        parent.attack = 2;

        parent.maxHealth = 4;
		
		parent.cardType=CardTypeEnum.Ally;
		
        parent.attackType=AttackTypeEnum.Claw;
		
		parent.cardSubType=CardSubType.Valnotec;
    }

    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
    {
        if (attacker==parent)
            GameModel.Draw(parent.ownerSide);
    }
}
