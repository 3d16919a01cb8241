/*
 * Casting takes one shadow energy from the enemy hero and attaches this card to that hero.
 * OnTurnEnd asks the hero to remove it, and Detatch unlinks the card and destroys it.
 */
using System.Collections.Generic;

public class AttachToEnemyHeroCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 3;
	}

	override public void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		ShadowEraCard enemyHero = GameModel.GetEnemyHero();
		enemyHero.SetShadowEnergy(enemyHero.shadowEnergy-1);
		parent.attachedTo = enemyHero;
		parent.attachedTo.AttachCard(parent);

	}

	override public bool CanCast()
	{
		ShadowEraCard enemyHero = GameModel.GetEnemyHero();
		for (int i = 0; i < enemyHero.attachedCards.Count; i++)
		{
			// Casting is refused while the enemy hero already carries card number 152 from the
			// Expansion set.
			if (enemyHero.attachedCards[i].cardNumber == 152
				&& enemyHero.attachedCards[i].cardSet == CardSet.Expansion)
				return false;
		}

		return true;
	}

	override public bool CanUseAbility()
	{
		if (parent.attachedTo != null)
			return false;
		
		return true;
	}

	override public void Detatch()
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}
		// The hero is read before DestroyCard and the card is taken out of its list, so the hero
		// no longer holds it.
		ShadowEraCard hero = parent.attachedTo;
		hero.attachedCards.Remove(parent);
		parent.DestroyCard();
	}

	override public void OnTurnEnd()
	{
		parent.attachedTo.RemoveAttachedCard(parent);
	}
}
