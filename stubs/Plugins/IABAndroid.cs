// Stand-in for the Android in-app billing plug-in: a purchase is never paid, so no crystals are
// granted.
public class IABAndroid
{
	public static void purchaseProduct(string productId)
	{
		UnityEngine.Debug.Log("IABAndroid: purchase of " + productId + " not paid");
	}
}
