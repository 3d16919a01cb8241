/*
 * Runs a client-side auction pass for the scene object named "Bid". GetSysDate stores the server
 * date in sysDate. GetOrderCommand rebuilds the buyer and seller lists from the server's order
 * text. ExecuteTransaction then settles sell orders that have expired against matching buy orders,
 * and expires the ones left over, through command objects run by an Invoker. Both fetches have to
 * finish first, because sysDate starts at DateTime.MinValue, and no order ends at or before that.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Bid : MonoBehaviour {
	private DateTime sysDate = new DateTime();
	public List<Orderer> listBuyer = new List<Orderer>();
	public List<Orderer> listSeller = new List<Orderer>();

	private static Bid _instance;
	public static Bid Instance{		
		get{
			if(_instance == null){
				GameObject awardObject = GameObject.Find("Bid");
				_instance = awardObject.GetComponent<Bid>();
			}
			return _instance;
		}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public IEnumerator GetSysDate() {
		string formData = "action=GetDate\n";
		HeaderMenu.DisplayServerMessage(true);
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php",formData));
		string message = GameManager.Instance.postMessage;
		HeaderMenu.DisplayServerMessage(false);
		Debug.Log(message);
		DateTime date;
		// A reply that fails to parse keeps the previous sysDate.
		if (DateTime.TryParse(message, out date))
           sysDate = date;		
	}
	
	public IEnumerator ExecuteTransaction() {
		bool found = false;
		Invoker invok = new Invoker();

		ICommand cmd;
		foreach(Orderer seller in listSeller) 
		{	// Nguoi co ban vao ban co het han
			// A sell order is only handled if it is not done, has expired by sysDate and still has
			// quantity.
			if(!seller.isDone && seller.timeEnd <= sysDate && seller.qty>0) 
			{		
				Debug.Log(seller.Name + " ban card " + seller.Card + " da het han vao hoi " + seller.timeEnd.ToString());
				found = false;	
				for(int i=0; i<listBuyer.Count;i++)
				{	// Tim nguoi mua thoa man gia sell 
					if(listBuyer[i].Card == seller.Card && listBuyer[i].qty>0)
					{
						Orderer buyer = listBuyer[i];
						// The checks run again for every buyer, so whatever each transaction
						// leaves in these fields decides whether later buyers are tried. Each
						// match pauses for 2 s.
						if(!buyer.isDone && seller.price <= buyer.price && buyer.qty>0 && !seller.Busy)
						{						
							cmd = new TransactionCommand(seller,buyer);							
							invok.SetCommand(cmd);
							invok.Execute();
							yield return new WaitForSeconds(2);
							found=true;
						}
					}
				}
				// If no buyer matched, the seller's order is expired instead.
				if(!found)
				{
					cmd = new SetExpireCommand(seller);
					invok.SetCommand(cmd);
					invok.Execute();
					yield return new WaitForSeconds(1);
				}
			}
		}
		// set expire cho buyer        
		foreach(Orderer buyer in listBuyer) 
		{	// Nguoi mua vao ban co het han
			// Buy orders are expired only after all sellers have been handled, so a buyer can
			// still fill an expired sell order first.
			if(!buyer.isDone && buyer.timeEnd <= sysDate) 
			{
				cmd = new SetExpireCommand(buyer);
				invok.SetCommand(cmd);
				invok.Execute();
				yield return new WaitForSeconds(1);
			}
		}

		yield return new WaitForSeconds(0);
	}
	public IEnumerator GetOrderCommand()
	{
		string formData = "action=GetOrderCommand\n";
		HeaderMenu.DisplayServerMessage(true);
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php",formData));
		string message = GameManager.Instance.postMessage;
		HeaderMenu.DisplayServerMessage(false);
		// The lists are replaced before parsing, so a "NULL" reply, or one without "###", leaves
		// both empty.
		listBuyer = new List<Orderer>();
		listSeller = new List<Orderer>();
		Debug.Log("AA " + message);
		if(!message.ToUpper().StartsWith("NULL") && message.IndexOf("###")>-1) 
		{
			string[] arr = message.Split(new string[]{"###"},System.StringSplitOptions.RemoveEmptyEntries);
			foreach(string str in arr) 
			{
				// Field 1, 2 and 8 feed the constructor. Fields 3, 4, 6 and 7 give qty, price, end
				// time and transaction id, and field 9 gives expire when it parses. The record's
				// first character picks the list: "1" for buy, "0" for sell, and anything else is
				// dropped. int.Parse and DateTime.Parse throw on malformed fields.
				string[] arrProperty = str.Split (new string[]{";;;"},System.StringSplitOptions.None);
				Orderer player = new Orderer (arrProperty[8],arrProperty[2],arrProperty[1]);
				player.qty = int.Parse(arrProperty[3]);
				player.price = int.Parse(arrProperty[4]);
				player.timeEnd = DateTime.Parse (arrProperty[6]);
				player.transactionID = int.Parse (arrProperty[7]);
				decimal dc_tmp;
				if(decimal.TryParse(arrProperty[9],out dc_tmp)) 
					player.expire = dc_tmp;
				if(str.StartsWith("1")) { player.isBuy = true; listBuyer.Add(player);}
				else if(str.StartsWith("0")) {player.isBuy = false; listSeller.Add(player);}
			}
		}
	}
}
