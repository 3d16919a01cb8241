/*
 * Hero card script with no ability; Init changes nothing on the parent.
 */
using UnityEngine;

public class NoAbilityHero : SpecificCard {
	public NoAbilityHero() {
	}

	public override void Init () {
		// Card initialization
	}
}
