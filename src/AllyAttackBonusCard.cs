/*
 * Gives one other friendly ally +1 attack damage once per turn. GetAttackDamageIncrease offers the
 * bonus while usedAbility is false, OnAttackDamage spends it after a qualifying attack, and
 * OnTurnEnd clears it.
 */
using UnityEngine;
public class AllyAttackBonusCard:SpecificCard
{
    /// <summary>
    /// Set by the first qualifying ally attack on the owner's turn and cleared at turn end, so only
    /// one attack per turn gets the +1.
    /// </summary>
    private bool usedAbility;
	public AllyAttackBonusCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 1;

        parent.attack = 0;

        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg)
    {
        if (usedAbility)
			return 0;
		if (check.ownerSide != parent.ownerSide)
			return 0;
		if (GameModel.CurSide() != parent.ownerSide)
			return 0;
		if (check == parent)
			return 0;
		if (check.cardType!=CardTypeEnum.Ally)
			return 0;
		return 1;
	}

    /// <summary>
    /// Repeats the checks of GetAttackDamageIncrease, so the flag is only spent by an attack that
    /// was offered the bonus.
    /// </summary>
    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
    {
		if (usedAbility)
			return;
		if (attacker.ownerSide != parent.ownerSide)
			return;
		if (GameModel.CurSide() != parent.ownerSide)
			return;
		if (attacker == parent)
			return;
		if (attacker.cardType!=CardTypeEnum.Ally)
			return;
		usedAbility = true;
	}
	
	public override void OnTurnEnd()
	{
		usedAbility = false;
	}

}
