/// <summary>
/// Armor that at each turn start deals 1 fire damage to the current hero, with that hero as the
/// source. It then strips the hero's attachments owned by the other side, plus other negative
/// effects.
/// </summary>
public class ScorchingArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 5;
		parent.defense = 3;
	}

	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
	
	override public void OnTurnStart()
	{
		ShadowEraCard hero = GameModel.GetHero();
		hero.Damage(1, 0.1f, hero, false, false, AttackTypeEnum.Fire);

		// remove any negative effect that's on this hero
		for (int i = 0; i < hero.attachedCards.Count; i++)
		{
			ShadowEraCard attached = hero.attachedCards[i];
			if (attached.ownerSide != parent.ownerSide)
			{
				hero.RemoveAttachedCard(attached);
				// Stepping i back rechecks slot i after a removal, so consecutive enemy
				// attachments are not skipped as the list shrinks.
				i--;
			}
		}

		hero.RemoveNegativeEffects();
	}
}
