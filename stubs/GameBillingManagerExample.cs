// Stand-in for the in-app billing plugin's purchase manager (GameBillingManagerExample); not its code. No
// store is reached and the store answers unpaid, so every purchase is refused. Only a test's own call may
// set storeAnswersPaid; then a coin pack's coins (the number in its SKU) are added and saved.
using UnityEngine;

public static class GameBillingManagerExample
{
	internal static bool storeAnswersPaid;

	public static void init() { Debug.Log("Billing: store connected"); }

	public static void purchase(string SKU)
	{
		if (!storeAnswersPaid)
		{
			Debug.Log("Billing: purchase of " + SKU + " refused: unpaid");
			return;
		}
		int coins = int.Parse(SKU.Substring(SKU.LastIndexOf("pwcp") + 4));
		PixelData.coins += coins;
		PixelData.Save();
		ShopGoogleAnalytics.LogPurchase(coins == 1000 ? 1 : coins == 5000 ? 2 : 3);
	}
}
