/*
 * Title panel: each frame reloads saved data, slides the start panel in until a session starts,
 * and labels the button Continue or New Game from hasPlayed.
 */
using UnityEngine;

public class SessionStartPanelHandler : WizardBehaviour
{
	public UITweener sessionStartTween;
	
	public UILabel newGameLabel;
		
	void Update()
	{
		PixelData.LoadData();
		
		if ( !PixelData.sessionStarted ){ sessionStartTween.PlayForward(); } else { sessionStartTween.PlayReverse(); }
		
		if ( PixelData.hasPlayed )
		{		
			newGameLabel.text = "Continue";
		}
		else
		{
			newGameLabel.text = "New Game";
		}
	}	
	/*! \brief Start a new session */
	public void GameButton()
	{
		PixelData.sessionStarted = true;
		PixelData.NewGame();
		// Read after NewGame runs, so NewGame's effect on hasPlayed picks the scene.
		if ( !PixelData.hasPlayed ) { Application.LoadLevel("W01L01"); }
		else { Application.LoadLevel("Town"); }
		
	}

	public void CreditsButton()
	{
		Application.LoadLevel("Credits");
	}
}
