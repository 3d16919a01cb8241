// auction.php: the auction's order book. A buy order holds the bidder's gold and stands for a day;
// a sell order holds the seller's card and ends as soon as it is placed, to be matched against the
// standing bids. The game settles ended orders itself (Bid): Transaction completes a sale between
// a sell and a buy order, SetExpire ends an order unfilled and gives back what it held.
using System;
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public static class Auction
	{
		class Order
		{
			public int Id;
			public bool Buy;
			public Account Owner;
			public int Card;
			public int Qty;
			public int Price;
			public DateTime Start;
			public DateTime End;
			public bool Expired;
		}

		const string DateFormat = "yyyy-MM-dd HH:mm:ss";
		static readonly List<Order> orders = new List<Order>();
		static int nextId = 1;

		public static string Call(Request r)
		{
			switch (r["action"])
			{
				case "GetDate": return Now().ToString(DateFormat);
				case "GetOrderCommand": return List();
				case "AddOrder": return Add(r);
				case "Transaction": return Transaction(r);
				case "SetExpire": return SetExpire(r);
			}
			return "Error: unknown auction action";
		}

		// To the second, as the dates are sent.
		static DateTime Now()
		{
			DateTime now = DateTime.Now;
			return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
		}

		// The open orders, best bids first, one a record: side (1 buy, 0 sell);;;owner id;;;card;;;
		// qty;;;price;;;start;;;end;;;order id;;;owner name;;;expired (0)###
		static string List()
		{
			List<Order> open = orders.FindAll(o => Open(o));
			open.Sort((a, b) => a.Buy != b.Buy ? (a.Buy ? -1 : 1) : a.Buy && a.Price != b.Price ? b.Price - a.Price : a.Id - b.Id);
			if (open.Count == 0)
				return "NULL";
			StringBuilder s = new StringBuilder();
			foreach (Order o in open)
				s.Append(string.Join(";;;", new string[] { o.Buy ? "1" : "0", o.Owner.Id, o.Card.ToString(), o.Qty.ToString(), o.Price.ToString(),
					o.Start.ToString(DateFormat), o.End.ToString(DateFormat), o.Id.ToString(), o.Owner.Name, "0" })).Append("###");
			return s.ToString();
		}

		static bool Open(Order o)
		{
			return o != null && !o.Expired && o.Qty > 0;
		}

		static Order Find(int id)
		{
			return orders.Find(o => o.Id == id);
		}

		// buy=1|0, card=, qty=, price= (gold a card).
		static string Add(Request r)
		{
			Account a = r.Account;
			Order o = new Order();
			o.Buy = r["buy"] == "1";
			o.Owner = a;
			o.Card = r.Int("card");
			o.Qty = r.Int("qty");
			o.Price = r.Int("price");
			if (o.Card < 1 || o.Qty < 1 || o.Price < 1)
				return "Please give a card, a quantity and a price.";
			if (o.Buy)
			{
				if (a.Money < o.Qty * o.Price)
					return "You don't have enough gold for that bid.";
				a.Money -= o.Qty * o.Price;
			}
			else
			{
				if (a.Library.FindAll(c => c == o.Card).Count < o.Qty)
					return "You don't have that card.";
				for (int i = 0; i < o.Qty; i++)
					a.Library.Remove(o.Card);
			}
			o.Id = nextId++;
			o.Start = Now();
			o.End = o.Buy ? o.Start.AddDays(1) : o.Start;
			orders.Add(o);
			return "OK";
		}

		// seller=, buyer= (order ids): an ended sell order meets a bid for its card at or above
		// its price; the seller gets the bid for each card, the bidder the cards.
		static string Transaction(Request r)
		{
			Order sell = Find(r.Int("seller"));
			Order buy = Find(r.Int("buyer"));
			if (!Open(sell) || !Open(buy) || sell.Buy || !buy.Buy || sell.Card != buy.Card || sell.Price > buy.Price || sell.End > Now())
				return "Error: these orders don't match";
			int qty = Math.Min(sell.Qty, buy.Qty);
			sell.Qty -= qty;
			buy.Qty -= qty;
			sell.Owner.Money += qty * buy.Price;
			for (int i = 0; i < qty; i++)
				buy.Owner.Library.Add(buy.Card);
			return "OK";
		}

		// id= (order id): an ended order that was not filled gives back its gold or its cards.
		static string SetExpire(Request r)
		{
			Order o = Find(r.Int("id"));
			if (!Open(o) || o.End > Now())
				return "Error: this order is still open";
			o.Expired = true;
			if (o.Buy)
				o.Owner.Money += o.Qty * o.Price;
			else
				for (int i = 0; i < o.Qty; i++)
					o.Owner.Library.Add(o.Card);
			return "OK";
		}
	}
}
