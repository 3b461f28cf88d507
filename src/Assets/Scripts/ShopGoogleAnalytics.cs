/*
 * Logs shop screens to the static analytics tracker, which ShopHandler assigns in its Awake; Start
 * logs entry only when a tracker is set, and LogPurchase ignores pack numbers outside 1 to 3.
 */
using UnityEngine;

public class ShopGoogleAnalytics : MonoBehaviour {

	public static GoogleAnalyticsV3 googleAnalytics;
	
	void Start () 
	{

		//Shows log when player enters the shop
		if( googleAnalytics ) { googleAnalytics.LogScreen ("Entered Shop"); }

	}

	void Update () 
	{
	
	}

	public static void LogPurchase(int pack)
	{

		switch (pack) 
		{
		case 1:
			googleAnalytics.LogScreen ("Coin Pack 1 purchased");		
			break;
		
		case 2:
			googleAnalytics.LogScreen ("Coin Pack 2 purchased");		
			break;
		
		case 3:
			googleAnalytics.LogScreen ("Coin Pack 3 purchased");		
			break;
		
		default:
			break;
		}
	}
}
