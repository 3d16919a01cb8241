using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hero ability dealing 4 ice damage to an enemy ally and freezing it for 2 turns.
/// </summary>
public class FreezeHero : SpecificCard {
	public FreezeHero() {
	}
	
	public override void Init ()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}
	
	public override int AbilityCost() {
		return 4;
	}

	// "Ice Shard: [Shadow/Cost 4] 26 Main Loyalty Cardback (As Hero) Target an enemy ally and deal 4 damage to it. Freeze it and prevent it  from attacking for 2 turns. It is considered to have ice typing."
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override void OnUseAbility() {
		DoEffect("sfx/IceShardEladwen", targets[0], 5f);
		targets[0].Damage(4, 4f, parent, false, false, AttackTypeEnum.Ice);
		// Freeze is applied after damage, so it is set only on a target that survives.
		targets[0].Freeze(2);
	}

	public override ShadowEraCard AI_PickBestTarget () {
		return BestTargetForDamage(GetAbilityTargets(), 4);
	}
	
	public override float AI_ActionScore() {
		// Fixed score, independent of the board, whenever the AI considers it.
		return 20f;
	}
}
