using UnityEngine;

/*! \brief Check if current app version is the same as the PlayerPrefs version and restarts the PlayerPrefs if required */
public class PlayerPrefsCheck : MonoBehaviour 
{	
	void Awake()
	{

		//Disables vSync and targets 60 frames per second
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;

		//If this is the first time a client is playing this game set up its data
		if (PlayerPrefs.GetInt("Setup", 0) == 0)
		{
			// Runs only while the Setup key is 0 or absent, so only on first launch.
			PixelData.Setup();
			PlayerPrefs.SetInt("Setup", 1);
		}
		
		PixelData.LoadData();

		//Only load session once
		PixelData.sessionStarted = false; 

		Localization.language = "English";

		// This object is removed after one Awake, so these settings run once each time it is
		// loaded.
		Destroy(gameObject); //this gameObject starts the app, no longer needed
	}
}
