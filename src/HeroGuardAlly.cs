using UnityEngine;

/// <summary>
/// Unique ally that strikes back at anything attacking its own hero, if it is able to fight.
/// </summary>
public class HeroGuardAlly : SpecificCard {
	public HeroGuardAlly() {
	}

	public override void Init ()
	{
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6; // ORIGINAL SHADOW ERA COST IS 9
		parent.attack = 4;
		parent.maxHealth = 7;
	}

	// Shieda Onuin deals that much damage back to any enemy unit that attacks him,
	// and that unit deals damage back to him.
	// id anger will still be able to attack the Shieda Onuin after the Shieda Onuin attacks id anger.
	public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target)
	{
		// Retaliates only when the hero was the target, the attacker survived, and this ally is
		// neither frozen, webbed nor at 0 attack.
		if (target == GameModel.GetHero(parent) &&
			!GameModel.GraveyardContains(attacker) &&
			parent.frozenCountdown == 0 &&
			parent.webbedCountdown == 0 &&
			//DEGU CYBORG & SUCCUBUS FIX!! make sure attacker can still attack
			parent.attack > 0)
		{
			GameModel.Attack(parent, attacker);
		
			// Input lock scales inversely with game speed; at speed 2 this is 5 seconds.
			float blockTimer = 10f / GameManager.Instance.gameSpeed;
			if (attacker.cardType == CardTypeEnum.Hero && GameModel.GetWeapon(attacker) == null) {
				// An unarmed hero attacker gets a shorter lock, 6 instead of 10 units.
				blockTimer = 6f / GameManager.Instance.gameSpeed;
			}
			BlockInput(blockTimer);
		}
	}

	public override bool CanCast ()
	{
		// Can only cast if no other cards of the same name (Shieda Onuin) are in play
		return CanCastOnlyOneAlly(152, CardSet.Expansion);
	}

}
