/*
 * Hero card whose 4-cost ability destroys one item from either side by dealing it 99 damage.
 * GetAbilityTargets lists the caller's items first and the enemy's after them. CanUseAbility and
 * both AI methods read that list, and the AI scores the ability positively only when an enemy item
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemDestroyerHero : SpecificCard {
	public ItemDestroyerHero() {
	}

	public override void Init ()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 30;
	}

	// "Flamite Outburst: [Shadow/Cost 4] 30 Main Loyalty Cardback (As Hero) Destroy an enemy or active item."
	public override int AbilityCost() {
		return 4;
	}
	
	public override void OnUseAbility() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/FireBall", targets[0], 3f);
		targets[0].Damage(99, 3f);
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		return false;
	}
	
	// "...Destroy an enemy or active item."
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			validTargets.Add(GameModel.GetItems(i));
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); ++i) {
			validTargets.Add(GameModel.GetEnemyItem(i));
		}
		return validTargets;
	}

	public override float AI_ActionScore() {
		if (!CanUseAbility() || GameModel.EnemyItemsCount() == 0) {
			return -100f;
		}
		
		return 100f;
	}

	// Prefer destroying enemy items
	public override ShadowEraCard AI_PickBestTarget () {
		// This local list hides the inherited targets field. Because friendly items come first,
		// the final fallback returns a friendly item only when no item belongs to another side.
		List<ShadowEraCard> targets = GetAbilityTargets();
		for (int i = 0; i < targets.Count; ++i) {
			if (targets[i].ownerSide != GameModel.CurSide()) {
				return targets[i];
			}
		}
		return targets[0];
	}

}
