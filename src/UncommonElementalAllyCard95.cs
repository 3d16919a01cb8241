using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 95: an uncommon Elemental ally with cost 4, attack 2 and health 5. It has haste. Its
/// ability, for 1, takes a card from your graveyard that could be cast on this ally (an
/// attachment for your own allies) and casts it on this ally for free.
/// </summary>
public class UncommonElementalAllyCard95 : SpecificCard
{
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 5;
	}

	/// <summary>
	/// Only a fresh summon counts, as for HasteGrantingCard.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card) {
		if (card != parent || parent.summonedAlready || !parent.justSummoned)
			return;
		if (GameModel.CheckCanUseHaste(parent))
			parent.SetExhausted(false);
	}

	/// <summary>
	/// Asks each graveyard card for its own cast targets; ally cards are left out, since their
	/// targets are attack targets.
	/// </summary>
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i++) {
			ShadowEraCard card = GameModel.GetGraveyard(parent.ownerSide, i);
			if (card.cardType != CardTypeEnum.Ally && card.NumberOfTargets() == 1 && card.CanBeTargetedBy(parent) && card.GetTargets().Contains(parent))
				list.Add(card);
		}
		return list;
	}

	public override int AbilityCost() {
		return 1;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets();
	}

	public override void OnUseAbility() {
		ShadowEraCard card = targets[0];
		GameModel.RemoveGraveyard(card);
		card.SetTarget(parent);
		card.OnCast();
	}
}
