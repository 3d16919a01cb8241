/// <summary>
/// An ally that gets +1 attack and +1 max health for each card its count finds (the Phalanx ally,
/// OpposingHighCostBoostAlly). The count is taken again when an ally is summoned or destroyed:
/// a gain adds max health and heals it; a loss removes max health and deals that much damage.
/// </summary>
public abstract class CountBoostAlly : SpecificCard {
	
	/// <summary>
	/// Health bonus already applied, kept so each recount changes max health only by the difference.
	/// </summary>
	private int curHealthBoost;
	
	/// <summary>
	/// How many cards give the bonus now.
	/// </summary>
	protected abstract int BoostCount();
	
	public override void OnSummoned(ShadowEraCard card) {
		int value = BoostCount();
		if (value > curHealthBoost) {
			parent.maxHealth += (value - curHealthBoost);
			parent.Heal(value - curHealthBoost);
		}
		else if (value != curHealthBoost) {
			parent.maxHealth -= (curHealthBoost - value);
			parent.Damage(curHealthBoost - value);
		}
		curHealthBoost = value;
		parent.UpdateAttack();
	}
	
	/// <summary>
	/// A dying ally can lower the count, so the same recount runs.
	/// </summary>
	public override void OnDestroyed(ShadowEraCard card) {
		OnSummoned(card);
	}
	
	/// <summary>
	/// Attack gets the same count directly, with no stored state.
	/// </summary>
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent) {
			return 0;
		}
		return BoostCount();
	}
}
