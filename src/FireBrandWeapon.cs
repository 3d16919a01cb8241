/// <summary>
/// Weapon card with cost 5, attack 1 and durability 4 whose ability, costing 1, targets one enemy
/// ally and is usable only if one exists. It sets that ally on fire and deals 1 fire damage, both
/// from the owner's hero, while the AI picks the target best suited to 1 damage.
/// </summary>
public class FireBrandWeapon:SpecificCard
{
	public FireBrandWeapon()
	{
	}

	public override void Init ()
	{
				parent.cardType = CardTypeEnum.Weapon;
				parent.castCost = 5;
				
				parent.attack = 1;
				parent.durability = 4;
	}
	
		public override float AI_ActionScore ()
		{
			return AI_ActionScoreHeroItem();
		}
	
	public override int AbilityCost ()
	{
		return 1;
	}
	
	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}
	
	public override System.Collections.Generic.List<ShadowEraCard> GetAbilityTargets ()
	{
		return GetTargets_EnemyAllies ();
	}
	
	public override bool CanUseAbility ()
	{
		if (GetAbilityTargets ().Count > 0)
			return true;
		
		return false;
	}
	
	public override void OnUseAbility ()
	{
				
				targets [0].SetOnFire (GameModel.GetHero(parent));
				targets [0].Damage (1, 0.0f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Fire);
				
	}
	
	public override ShadowEraCard AI_PickBestTarget ()
	{
		return BestTargetForDamage (GetAbilityTargets (), 1);
	}
}
