using UnityEngine;

/// <summary>
/// A page of the Merchant screen, driven by Merchant as PackManager is.
/// </summary>
public class OpenPackManager {
	private GameObject gameObject;

	public OpenPackManager(GameObject _gameObject) {
		gameObject = _gameObject;
	}

	public void OnGUI() {
	}

	public void OnMouseEnter(GameObject card) {
	}

	public void OnMouseOver(GameObject card) {
	}

	public void OnMouseDown(GameObject card) {
	}

	public void OnMouseDrag(GameObject card) {
	}

	public void OnMouseUp(GameObject card) {
	}

	public void OnSwipeLeft(float y) {
	}

	public void OnSwipeRight(float y) {
	}

	public void Play(bool isPlay) {
	}

	public void Update() {
	}
}
