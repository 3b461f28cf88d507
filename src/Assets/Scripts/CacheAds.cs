using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Requests interstitials for three locations once, when this component starts.
/// </summary>
public class CacheAds : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		//cache Interstitial on start on all locations

		Chartboost.cacheInterstitial(CBLocation.GameOver);	

		Chartboost.cacheInterstitial(CBLocation.HomeScreen);	

		Chartboost.cacheInterstitial(CBLocation.IAPStore);	
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
}
