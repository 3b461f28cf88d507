// Stand-in for the Chartboost ads SDK; not its code. No ad is fetched: caching is logged, and an
// interstitial is displayed at once, i.e. logged and reported through didDisplayInterstitial.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default, Startup, HomeScreen, MainMenu, GameOver, IAPStore }

	public static class Chartboost
	{
		public static event Action<CBLocation> didDisplayInterstitial;

		public static void cacheInterstitial(CBLocation location) { Debug.Log("Chartboost: interstitial cached for " + location); }
		public static void showMoreApps(CBLocation location) { Debug.Log("Chartboost: more apps shown at " + location); }

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: interstitial shown at " + location);
			if (didDisplayInterstitial != null) didDisplayInterstitial(location);
		}
	}
}
