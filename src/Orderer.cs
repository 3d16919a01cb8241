using System;

/// <summary>
/// One auction order, as Bid reads it from the server: who placed it, for which card, how many at
/// what price, and until when.
/// </summary>
public class Orderer {
	private string name;
	private string card;
	private string id;
	public int qty;
	public int price;
	public DateTime timeEnd;
	/// <summary>
	/// The order's own id on the server; ID is the id of the player who placed it.
	/// </summary>
	public int transactionID;
	/// <summary>
	/// 1 once the order has expired (SetExpireCommand), else 0.
	/// </summary>
	public decimal expire;
	public bool isBuy;
	private bool busy;
	private bool done;

	public Orderer(string _name, string _card, string _id) {
		name = _name;
		card = _card;
		id = _id;
	}

	public string Name { get { return name; } }
	public string Card { get { return card; } }
	public string ID { get { return id; } }
	/// <summary>
	/// True while a transaction of this order is being settled.
	/// </summary>
	public bool Busy { get { return busy; } set { busy = value; } }
	/// <summary>
	/// True once the order is filled or expired.
	/// </summary>
	public bool isDone { get { return done; } set { done = value; } }
}
