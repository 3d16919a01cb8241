/// <summary>
/// One hit on a card: built by ShadowEraCard.Damage, queued in pendingDamage while its delay runs
/// down, then applied by _DoDamage and handed to the OnDamage hooks. A class, so a queued entry's
/// delay can be counted down in place.
/// </summary>
public class DamageInfo
{
	public int damage;
	public float delay;
	/// <summary>
	/// The attacker, or null when nothing dealt the damage.
	/// </summary>
	public ShadowEraCard source;
	public bool isCombatDamage;
	public bool isCantBeReduced;
	public AttackTypeEnum damageType;
	public DamageInfo() {}
}
