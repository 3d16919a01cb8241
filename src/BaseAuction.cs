using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The auction page: the cards on auction and the orders placed on them.
/// </summary>
public class BaseAuction {
	public List<int> store;
	private GameObject gameObject;
	private Merchant merchant;

	public BaseAuction(GameObject _gameObject, Merchant _merchant) {
		gameObject = _gameObject;
		merchant = _merchant;
	}

	public void DrawCards() {
	}

	public void DestroyCards() {
	}

	public void _OnGUI() {
	}

	public void OnMouseUp(GameObject card) {
	}
}
