using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 94: a common Elemental ability costing 4. It stays in play until the end of your next turn.
/// Its ability, for 2, looks at the top two cards of your deck (the last two of the list): the
/// target goes to your hand and the other to your graveyard.
/// </summary>
public class CommonElementalAbilityCard94 : SpecificCard
{
	private int turnEnds = 0;

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }

	public override void OnCast() {
		turnEnds = 0;
		GameModel.AddItem(parent);
	}

	public override void OnTurnEnd() {
		turnEnds++;
		if (turnEnds >= 2)
			parent.DestroyCard();
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		int count = GameModel.DeckCount(parent.ownerSide);
		for (int i = count - 1; i >= 0 && i >= count - 2; i--)
			list.Add(GameModel.model.deck[parent.ownerSide][i]);
		return list;
	}

	public override int AbilityCost() {
		return 2;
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
		List<ShadowEraCard> top = GetTargets();
		for (int i = 0; i < top.Count; i++) {
			if (top[i] == targets[0]) {
				GameModel.AddHand(top[i]);
			} else {
				GameModel.RemoveDeck(top[i]);
				GameModel.AddGraveyard(top[i]);
			}
		}
	}
}
