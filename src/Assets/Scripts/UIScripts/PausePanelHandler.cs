using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Pause menu: mute, store and town navigation, and phone or tablet control sizing.
/// </summary>
public class PausePanelHandler : WizardBehaviour
{
	public UIButton muteAudioButton;
	public UILabel muteAudioLabel;
	public TweenPosition pausePanelTweenPos, controlPanelTweenPos;
	public GameObject contPanel;

	//Used to stop Loadlevel callbacks from firing multiple times in a session
	private bool canEditName = true;			
	//Name of level to be loaded once Application.LoadLevel either fires or is queued to start.
	private string levelToLoadName;

	public Vector3 tabletSize = new Vector3(0.5f, 0.5f, 0.5f);
	public Vector3 phoneSize = new Vector3(1f, 1f, 1f);
	
	void Start() 
	{ 
		if (PlayerPrefs.GetInt ("tablet", 0) == 1) {
			contPanel.transform.localScale = tabletSize;
		} else {
			contPanel.transform.localScale = phoneSize;
		}

		//Force anchoring update on start (not needed in editor, only at runtime when gives problems)
		contPanel.SetActive(false);		
		contPanel.SetActive(true);			
	}	
	
	void Update()
	{
		//Reflect mute state
		if ( PixelData.muteAudio )
		{
			// Button look and label colour follow muteAudio every frame.
			muteAudioButton.SetState( UIButtonColor.State.Disabled, false );
			muteAudioLabel.color = muteAudioButton.disabledColor;
		}
		else
		{
			muteAudioButton.SetState( UIButtonColor.State.Normal, false );
			muteAudioLabel.color = muteAudioButton.defaultColor;
		}		
	}	
	
	/*! \brief Go Back to what you were doing before */
	public void Resume() 
	{ 
		PixelData.paused = false;
	}
	
	/*! \brief Mute all game sound */
	public void MuteAudio() 
	{ 
		PixelData.muteAudio = !PixelData.muteAudio;
	}

	public void ChartboostMoreApps()
	{
		Chartboost.showMoreApps (CBLocation.Default);
	}

	/*! \brief Loads shop */
	public void LoadStore()
	{
		// Stored so the shop can return to this scene.
		PlayerPrefs.SetInt ("levelBeforeShop", Application.loadedLevel);
		pausePanelTweenPos.PlayReverse();
		// Only the first request before the load fires picks the scene; later presses keep it.
		if ( canEditName ){ levelToLoadName = "Shop"; }
		canEditName = false;
		// The load waits for the panel tween to finish closing.
		Invoke("LoadLevel", pausePanelTweenPos.duration);
	}
	
	public void ChangeButtons() 
	{ 
		// Toggles the mode: phone switches to tablet and tablet to phone, storing the new value.
		if (PlayerPrefs.GetInt ("tablet", 0) == 0) {
			//Resize
			contPanel.transform.localScale = tabletSize;

			//Force anchoring update on start (not needed in editor, only at runtime when gives problems)
			contPanel.SetActive(false);

			PlayerPrefs.SetInt ("tablet", 1);

			contPanel.SetActive(true);			

		} else {
			//Resize
			contPanel.transform.localScale = phoneSize;

			//Force anchoring update on start (not needed in editor, only at runtime when gives problems)
			contPanel.SetActive(false);

			PlayerPrefs.SetInt ("tablet", 0);

			contPanel.SetActive(true);			

		}		
	}
	
	/*! \brief Loads Town */
	public void LoadTown()
	{
		pausePanelTweenPos.PlayReverse();
		if ( canEditName ){ levelToLoadName = "Town"; }
		canEditName = false;
		Invoke("LoadLevel", pausePanelTweenPos.duration);
	}

	/*! \brief Load a name from levelToLoadName string, uses invoke to prevent changing levels during frame calculations */
	void LoadLevel()
	{
		// Extra invokes queued by repeated presses find the name cleared and do nothing.
		if ( string.IsNullOrEmpty(levelToLoadName) ){ return; }
		Application.LoadLevel(levelToLoadName);
		//re-enable callback and resets levelToLoadName
		canEditName = true;
		levelToLoadName = string.Empty;
		// Clears pause so the next scene does not start paused.
		PixelData.paused = false;
	}
}
