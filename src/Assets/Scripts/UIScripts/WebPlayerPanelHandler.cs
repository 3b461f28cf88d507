/*
 * Store-link panel shown only in the web player; elsewhere it is made transparent and its child
 * buttons are disabled so they cannot be pressed unseen. The two methods open store pages.
 */
using UnityEngine;

	public class WebPlayerPanelHandler : WizardBehaviour {

	// Use this for initialization
	void Start () 
	{	
		if ( !Application.isWebPlayer )
		{
			GetComponent<UIPanel>().alpha = 0;
			
			UIButton[] webPlayerUIButtons = GetComponentsInChildren<UIButton>();
			
			foreach ( UIButton webPlayerUIButton in webPlayerUIButtons )
				webPlayerUIButton.enabled = false;
		}
		else
		{
			GetComponent<UIPanel>().alpha = 1;
		}
	}
	
	public void AppStore() 
	{
		Application.OpenURL("http://apple.com");
	}
	
	public void GooglePlay() 
	{		
		Application.OpenURL("http://google.com/");
	}
}
