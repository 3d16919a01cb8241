using UnityEngine;

/// <summary>
/// Sits on the Gameplay scene's main camera and moves it between its views of the board, and gives
/// the places, in camera space, where a card is shown and where two cards meet in an attack. Where
/// a scene has no CameraControl, MoveCamera and CycleCamera do nothing, so rules code and tests
/// can call them without a board.
/// </summary>
public class CameraControl : MonoBehaviour {

	public enum CameraPosition {
		All,
		Player,
		Enemy,
		Hand,
		Hero
	}

	/// <summary>
	/// The camera's position for each view, in CameraPosition order. The board runs from the
	/// player's hand at z 26 to the enemy's hand at z -330.
	/// </summary>
	public Vector3[] positions = new Vector3[] {
		new Vector3(0, 420, -150),
		new Vector3(0, 260, -40),
		new Vector3(0, 260, -260),
		new Vector3(-31, 160, 30),
		new Vector3(93, 200, -69)
	};
	/// <summary>
	/// Looking straight down, with the enemy's side at the top of the screen.
	/// </summary>
	public Vector3 rotation = new Vector3(90, 180, 0);
	public float moveTime = 0.5f;

	static CameraControl instance;
	CameraPosition current = CameraPosition.All;

	void Awake() {
		instance = this;
	}

	public static void MoveCamera(CameraPosition position) {
		if (instance == null)
			return;
		instance.current = position;
		sTween.moveTo(instance.gameObject, instance.moveTime, 0, instance.positions[(int)position]);
		sTween.rotateTo(instance.gameObject, instance.moveTime, 0, instance.rotation);
	}

	/// <summary>
	/// The CAMERA button: all of the board, then the player's side, then the enemy's, and round.
	/// </summary>
	public static void CycleCamera() {
		if (instance == null)
			return;
		if (instance.current == CameraPosition.All)
			MoveCamera(CameraPosition.Player);
		else if (instance.current == CameraPosition.Player)
			MoveCamera(CameraPosition.Enemy);
		else
			MoveCamera(CameraPosition.All);
	}

	/// <summary>
	/// Where a card shown to the player sits, in camera space: in front of the camera.
	/// </summary>
	public static Vector3 GetShowCardPos() {
		return new Vector3(0, 0, 60);
	}

	public static Vector3 GetShowCardPos(ShadowEraCard card) {
		return GetShowCardPos();
	}

	/// <summary>
	/// The local angles that turn a card parented to the camera face up toward it.
	/// </summary>
	public static Vector3 GetShowCardRot(ShadowEraCard card) {
		return new Vector3(90, 180, 0);
	}

	/// <summary>
	/// The attacker on the left and its target on the right, side by side in front of the camera.
	/// </summary>
	public static Vector3 GetAttackPos(ShadowEraCard card, bool isAttacker) {
		if (isAttacker)
			return new Vector3(-18, 0, 60);
		return new Vector3(18, 0, 60);
	}
}
