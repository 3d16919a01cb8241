using UnityEngine;

/// <summary>
/// The computer opponent's controller.
/// </summary>
public class AIController : GameController {

	public AIController() {
		game = Gameplay.Instance;
	}

	public int GetBestCard() {
		return -1;
	}

	public ShadowEraCard GetBestAttackTarget(ShadowEraCard attacker) {
		return null;
	}

	public void DoSacrifice() {
	}
}
