using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 93: a common Elemental ability costing 2. It targets one of your allies and then an enemy
/// ally that costs no more than the first, and puts each at the bottom of its owner's deck (index
/// 0, since the last card of the list is the top).
/// </summary>
public class CommonElementalAbilityCard93 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
      }

	public override int NumberOfTargets() {
		return 2;
	}

	/// <summary>
	/// Before the first pick the candidates are your allies; after it, the enemy allies whose cost
	/// is at most the picked ally's cost.
	/// </summary>
	public override List<ShadowEraCard> GetTargets() {
		if (targets.Count == 0)
			return GetTargets_FriendlyAllies();
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		List<ShadowEraCard> enemies = GetTargets_EnemyAllies();
		for (int i = 0; i < enemies.Count; i++) {
			if (enemies[i].castCost <= targets[0].castCost)
				list.Add(enemies[i]);
		}
		return list;
	}

	/// <summary>
	/// Needs an ally of yours that at least one enemy ally can be paired with.
	/// </summary>
	public override bool CanCast() {
		List<ShadowEraCard> allies = GetTargets_FriendlyAllies();
		for (int i = 0; i < allies.Count; i++) {
			for (int j = 0; j < GameModel.EnemyAlliesCount(); j++) {
				if (GameModel.GetEnemyAlly(j).castCost <= allies[i].castCost && GameModel.GetEnemyAlly(j).CanBeTargetedBy(null))
					return true;
			}
		}
		return false;
	}

	public override void OnCast() {
		for (int i = 0; i < targets.Count; i++) {
			ShadowEraCard ally = targets[i];
			ally.ResetCard();
			GameModel.RemoveAlly(ally);
			ally.ownerSide = ally.originalOwner;
			GameModel.model.deck[ally.ownerSide].Insert(0, ally);
		}
		MoveCastCardToGraveyard();
	}
}
