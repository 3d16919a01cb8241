/*
 * Drives Bid.ExecuteTransaction over hand-built orders and checks each order's qty, isDone and
 * expire afterwards. SetUp saves GameManager.isOffline, forces it on and adds a Bid component to a
 * new GameObject; TearDown destroys the object and restores the flag. Order fills in one order and
 * adds it to the buyer or seller list. Settle runs the settlement to its end before the test reads
 * any results.
 */
using UnityEngine;
using SharpUnit;
using System;
using System.Collections;

using Assert = SharpUnit.Assert;

/// <summary>
/// The auction's settlement (Bid.ExecuteTransaction), run offline so that only the orders change.
/// Bid's date stays at its earliest value without the server, so an order that ends at
/// DateTime.MinValue has ended and one that ends at DateTime.MaxValue is still open.
/// </summary>
public class Bid_Test : TestCase
{
	GameObject bidObject;
	Bid bid;
	bool wasOffline;
	public Bid_Test (): base () {}

	public override void SetUp()
	{
		wasOffline = GameManager.isOffline;
		GameManager.isOffline = true;
		bidObject = new GameObject("Bid");
		bid = bidObject.AddComponent<Bid>();
	}
	public override void TearDown()
	{
		GameObject.Destroy(bidObject);
		GameManager.isOffline = wasOffline;
	}

	Orderer Order(bool isBuy, string name, string card, int qty, int price, bool ended)
	{
		Orderer order = new Orderer(name, card, "1");
		order.isBuy = isBuy;
		order.qty = qty;
		order.price = price;
		// Only these two extremes are used, so whether an order has ended never depends on the
		// clock.
		order.timeEnd = ended ? DateTime.MinValue : DateTime.MaxValue;
		(isBuy ? bid.listBuyer : bid.listSeller).Add(order);
		return order;
	}

	void Settle()
	{
		IEnumerator run = bid.ExecuteTransaction();
		// MoveNext is called until the coroutine finishes, and anything it yields is skipped
		// rather than waited on, so nothing else runs between its steps.
		while (run.MoveNext()) {}
	}

	[Test]
	public void TestEndedSellerMeetsBidAtOrAbovePrice()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, true);
		Orderer buyer = Order(true, "Kim", "21", 1, 50, false);
		Settle();
		Assert.AreEqual(0, seller.qty);
		Assert.AreEqual(0, buyer.qty);
		Assert.True(seller.isDone);
		Assert.True(buyer.isDone);
		// A seller that sold its card is done but not marked expired.
		Assert.AreEqual(0, (int)seller.expire);
	}

	[Test]
	public void TestBidAtThePriceIsFilled()
	{
		Orderer buyer = Order(true, "Kim", "21", 1, 40, false);
		Order(false, "Lee", "21", 1, 40, true);
		Settle();
		Assert.True(buyer.isDone);
	}

	[Test]
	public void TestBidBelowPriceLeavesSellerExpired()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, true);
		Orderer buyer = Order(true, "Kim", "21", 1, 39, false);
		Settle();
		Assert.True(seller.isDone);
		// The seller's time ended with no bid at its price, so it closes as expired with its one
		// card unsold; the low bid stays open.
		Assert.AreEqual(1, (int)seller.expire);
		Assert.AreEqual(1, seller.qty);
		Assert.False(buyer.isDone);
		Assert.AreEqual(1, buyer.qty);
	}

	[Test]
	public void TestBidForAnotherCardIsNotFilled()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, true);
		Orderer buyer = Order(true, "Kim", "22", 1, 50, false);
		Settle();
		Assert.AreEqual(1, (int)seller.expire);
		Assert.False(buyer.isDone);
	}

	[Test]
	public void TestOpenSellerIsLeftAlone()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, false);
		Orderer buyer = Order(true, "Kim", "21", 1, 50, false);
		Settle();
		Assert.False(seller.isDone);
		Assert.False(buyer.isDone);
		Assert.AreEqual(1, seller.qty);
	}

	[Test]
	public void TestOneCardGoesToTheFirstBid()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, true);
		Orderer first = Order(true, "Kim", "21", 1, 60, false);
		Orderer second = Order(true, "Max", "21", 1, 50, false);
		Settle();
		Assert.True(seller.isDone);
		Assert.True(first.isDone);
		// One copy is on sale, so Kim's bid, added first and the highest at 60, takes it; Max's
		// bid at 50 stays open with qty 1.
		Assert.False(second.isDone);
		Assert.AreEqual(1, second.qty);
	}

	[Test]
	public void TestEveryBidMeetingThePriceIsFilled()
	{
		Orderer seller = Order(false, "Lee", "21", 3, 40, true);
		Orderer first = Order(true, "Kim", "21", 1, 60, false);
		Orderer low = Order(true, "Ann", "21", 1, 30, false);
		Orderer second = Order(true, "Max", "21", 1, 40, false);
		// Three copies at 40: Kim's 60 and Max's 40 each take one and Ann's 30 is passed over, so
		// seller qty goes 3 to 1, and the seller stays open and not expired.
		Settle();
		Assert.True(first.isDone);
		Assert.False(low.isDone);
		Assert.True(second.isDone);
		Assert.AreEqual(1, seller.qty);
		Assert.False(seller.isDone);
		Assert.AreEqual(0, (int)seller.expire);
	}

	[Test]
	public void TestBidForMoreIsFilledInPart()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, true);
		Orderer buyer = Order(true, "Kim", "21", 3, 50, false);
		// A bid for 3 against one copy takes 1, leaving qty 2 and the bid still open.
		Settle();
		Assert.True(seller.isDone);
		Assert.AreEqual(2, buyer.qty);
		Assert.False(buyer.isDone);
	}

	[Test]
	public void TestEndedBidExpires()
	{
		Orderer ended = Order(true, "Kim", "21", 1, 50, true);
		Orderer open = Order(true, "Max", "21", 1, 50, false);
		// An ended bid with no seller expires; the open bid for the same card is untouched.
		Settle();
		Assert.True(ended.isDone);
		Assert.AreEqual(1, (int)ended.expire);
		Assert.False(open.isDone);
		Assert.AreEqual(0, (int)open.expire);
	}

	[Test]
	public void TestDoneOrdersAreLeftAlone()
	{
		Orderer seller = Order(false, "Lee", "21", 1, 40, true);
		seller.isDone = true;
		Orderer buyer = Order(true, "Kim", "21", 1, 50, true);
		buyer.isDone = true;
		// Both orders have ended and would match, but being already done they are skipped: qty and
		// expire keep their values.
		Settle();
		Assert.AreEqual(1, seller.qty);
		Assert.AreEqual(1, buyer.qty);
		Assert.AreEqual(0, (int)seller.expire);
		Assert.AreEqual(0, (int)buyer.expire);
	}
}
