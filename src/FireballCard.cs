/*
 * Destroys one enemy item or support ability. OnCast blocks input for 4 seconds, shows the whole
 * board, plays the effect on the target and deals it 99 damage before moving itself to the
 * graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

// Fireball
// Target an enemy item or enemy support ability - Destroy that card
public class FireballCard : SpecificCard {
public FireballCard () {
}
public override void Init()
{
parent.castCost = 3;
}

public override int NumberOfTargets() {
return 1;
}

public override List<ShadowEraCard> GetTargets() {
return GetTargets_AllEnemyItemsOrSupportAbilities ();
}

public override void OnCast() {
BlockInput (4.0f);
CameraControl.MoveCamera (CameraControl.CameraPosition.All);
ShadowEraCard target = targets [0];
DoEffect ("sfx/FireBall", target, 3.0f);
target.Damage (99, 3.0f);
MoveCastCardToGraveyard ();
}
}
