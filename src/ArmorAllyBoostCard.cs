/// <summary>
/// Armor that gives allies on its owner's side +2 attack through GetAttackValueChange and 1 extra
/// max health. This happens on cast and for allies of that side summoned later. When killed, it
/// sets a flag that cancels the attack bonus and takes the extra health back.
/// </summary>
public class ArmorAllyBoostCard : SpecificCard
{
	bool killed;

	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 7;
		parent.durability = 5;
		parent.defense = 2;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}

	override public void OnCast()
	{
		// Reset so that a recast after being killed grants the bonus again.
		killed = false;
		GameModel.AddItem(parent);

		// These side-less accessors read the current side, while OnKilled passes parent.ownerSide.
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(i);
			ally.UpdateAttack();
			if (ally.CanIncreaseMaxHealth())
			{
				ally.maxHealth++;
				ally.Damage(-1, 0.1f);
			}
		}
	}

	override public void OnSummoned(ShadowEraCard card)
	{
		if (card.ownerSide == parent.ownerSide
			&& card.cardType == CardTypeEnum.Ally)
		{
			card.UpdateAttack();
			if (card.CanIncreaseMaxHealth())
			{
				card.maxHealth++;
				card.Damage(-1, 0.1f);
			}
		}
	}

	override public void OnKilled()
	{
		// Set before the UpdateAttack calls below so that each recalculation already gets 0 from
		// GetAttackValueChange.
		killed = true;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			ally.UpdateAttack();
			if (ally.CanIncreaseMaxHealth())
			{
				ally.Damage(1, 0, parent, false, true);
				ally.maxHealth--;
			}
		}
	}

	override public int GetAttackValueChange(ShadowEraCard card)
	{
		if (killed)
			return 0;

		if (card.ownerSide != parent.ownerSide)
			return 0;

		if (card.cardType != CardTypeEnum.Ally)
			return 0;

		return 2;
	}
}
