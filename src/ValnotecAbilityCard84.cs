using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 84: a common Valnotec ability costing 4. It targets an ally that has attachments and puts
/// every card attached to it into the graveyard.
/// </summary>
public class ValnotecAbilityCard84 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }

	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		List<ShadowEraCard> allies = GetTargets_AllAllies();
		for (int i = 0; i < allies.Count; i++) {
			if (allies[i].attachedCards.Count > 0)
				list.Add(allies[i]);
		}
		return list;
	}

	/// <summary>
	/// Each attachment's Detatch sends it to the graveyard.
	/// </summary>
	public override void OnCast() {
		targets[0].RemoveAttachCards();
		targets[0].UpdateAttack();
		MoveCastCardToGraveyard();
	}
}
