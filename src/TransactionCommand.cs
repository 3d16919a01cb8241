using UnityEngine;
using System.Collections;

/// <summary>
/// Settles a sale between a sell order and a buy order for the same card: as many copies change
/// hands as both orders still have, and an order with none left is done. The server is told
/// (auction.php action=Transaction), which pays the seller the bid and gives the buyer the cards;
/// the seller is Busy until it answers. Offline only the orders change.
/// </summary>
internal class TransactionCommand : ICommand {
	private Orderer seller;
	private Orderer buyer;

	public TransactionCommand(Orderer _seller, Orderer _buyer) {
		seller = _seller;
		buyer = _buyer;
	}

	public void Execute() {
		int qty = Mathf.Min(seller.qty, buyer.qty);
		// A seller that an earlier buyer already emptied has nothing left to sell.
		if (qty <= 0)
			return;
		seller.qty -= qty;
		buyer.qty -= qty;
		seller.isDone = (seller.qty == 0);
		buyer.isDone = (buyer.qty == 0);
		Debug.Log(seller.Name + " sold " + qty + " of card " + seller.Card + " to " + buyer.Name + " for " + buyer.price + " gold each");
		if (!GameManager.isOffline) {
			seller.Busy = true;
			GameManager.Instance.StartCoroutine(Post());
		}
	}

	IEnumerator Post() {
		string formData = "action=Transaction\nseller=" + seller.transactionID + "\nbuyer=" + buyer.transactionID + "\n";
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
		seller.Busy = false;
	}
}
