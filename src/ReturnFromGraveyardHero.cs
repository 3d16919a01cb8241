using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability that drops an enemy ally to 1 health, then may return one matching card from the
/// graveyard to hand.
/// </summary>
public class ReturnFromGraveyardHero : SpecificCard {
	public ReturnFromGraveyardHero() {
	}
	
	public override void Init () {
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 28;
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	// "Deathwish: [Shadow/Cost 4] Target an enemy ally you can see.
	// Reduce its health to 1. Return a card in your graveyard with the same name as the target to your hand (It doesn't cast it).
	// Limit 1 per turn."
	// DEGU CYBORG FIX: card returned from graveyard if able
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count <= 0) {
			return false;
		}
		return true;
	}

	public override void OnUseAbility() {
		// Targets already at 1 health give 0 and take no damage; the damage is never enough to
		// destroy.
		int damageAmount = targets[0].curHealth - 1;
		if (damageAmount > 0) {
			targets[0].Damage(damageAmount, 0f, parent, false, true);
		}
		// Nothing is returned when the hand is full.
		if (GameModel.HandCount() < GameModel.MaxHandSize())
		{
			//Check the graveyard from the top for a card that can be returned
			for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--)
			{
				ShadowEraCard card = GameModel.GetGraveyard(i);
				if (card.CanBeTargetedBy(parent))
				{
					// Only Main cards 81 to 90 or Expansion cards 51 to 60 can be returned; the
					// match is by number range, not by the target's name.
					if ((card.cardSet == CardSet.Crystals) && (card.cardNumber >= 81 && card.cardNumber <= 90))
					{
						GameModel.RemoveGraveyard(card);
						GameModel.AddHand(card);
						break;
					}
					else if ((card.cardSet == CardSet.Expansion) && (card.cardNumber >= 51 && card.cardNumber <= 60))
					{
						GameModel.RemoveGraveyard(card);
						GameModel.AddHand(card);
						break;
					}
				}
			}
		}
	}
	
	// "Target an enemy ally you can see..."
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			// Undamageable allies are excluded since lowering health is the core effect.
			if (ally.CanBeTargetedBy(parent) && ally.CanBeDamaged()) {
				validTargets.Add(ally);
			}
		}
		return validTargets;
	}

	public override ShadowEraCard AI_PickBestTarget () {
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		ShadowEraCard target = BestTargetForDamage(validTargets, 99);
		return target;
	}

}
