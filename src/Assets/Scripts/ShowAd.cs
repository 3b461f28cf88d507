using UnityEngine;
using ChartboostSDK;

public class ShowAd : MonoBehaviour 
{
	public bool shop = false;
	public bool town = false; // or title
	public bool title = false;
	
	/// <summary>
	/// Subscribed here and removed in OnDisable, so a disabled object receives no callbacks.
	/// </summary>
	void OnEnable()
	{
		//Register Chartboost methods
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
	}


	void didDisplayInterstitial(CBLocation location) {
		Debug.Log ("didDisplayInterstitial: " + location);

		// pause the game when an interstitial is shown outside the IAP store and title
		if (location != CBLocation.IAPStore && !title){
			
			// Title screens and the IAP store location never pause here.
			PixelData.paused = true;

		}		
	}
	
	void Start () 
	{
		//Player preference 'payingUser' tells whether a user has paid or not for pro version
		if (PlayerPrefs.GetInt ("payingUser", 0) == 0) {

			// Shop and town ads need more than 15 deaths; title ads show for every non-paying
			// user.
			if ( shop ){ if (PixelData.deaths > 15){ Chartboost.showInterstitial(CBLocation.IAPStore); }}

			// Town pauses as soon as the ad is requested, not only when it is displayed.
			if ( town ){ if (PixelData.deaths > 15){ Chartboost.showInterstitial(CBLocation.MainMenu); PixelData.paused = true; }}

			if ( title ){ Chartboost.showInterstitial(CBLocation.Startup); }



		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable()
	{
		//Unregister Chartboost methods to handle clean up.
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
	}
	
}
