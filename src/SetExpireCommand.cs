using UnityEngine;
using System.Collections;

/// <summary>
/// Marks an order whose time has ended as expired: it is done, with what it still holds
/// unfilled. The server is told (auction.php action=SetExpire), which gives the bidder back the
/// gold or the seller the cards. Offline only the order changes.
/// </summary>
internal class SetExpireCommand : ICommand {
	private Orderer order;

	public SetExpireCommand(Orderer _order) {
		order = _order;
	}

	public void Execute() {
		order.expire = 1;
		order.isDone = true;
		Debug.Log("The order of " + order.Name + " for card " + order.Card + " has expired");
		if (!GameManager.isOffline) {
			GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", "action=SetExpire\nid=" + order.transactionID + "\n"));
		}
	}
}
