// Stand-in for the StoreKit plug-in (the iOS App Store's in-app purchases): the four crystal
// products with their price labels, and a purchase call that never completes, so nothing is paid
// and no crystals are granted.
using System.Collections.Generic;

public class StoreKitProduct
{
	public string productIdentifier;
	public string currencySymbol;
	public string price;

	public StoreKitProduct(string productIdentifier, string currencySymbol, string price)
	{
		this.productIdentifier = productIdentifier;
		this.currencySymbol = currencySymbol;
		this.price = price;
	}
}

public class StoreKitManager
{
	public static List<StoreKitProduct> products = new List<StoreKitProduct>
	{
		new StoreKitProduct("two", "$", "1.99"),
		new StoreKitProduct("five", "$", "4.99"),
		new StoreKitProduct("ten", "$", "9.99"),
		new StoreKitProduct("twenty", "$", "19.99"),
	};
}

public class StoreKitBinding
{
	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		UnityEngine.Debug.Log("StoreKit: purchase of " + productIdentifier + " not paid");
	}
}
