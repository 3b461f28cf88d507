using UnityEngine;

public class WebPlayerShopHandler : WizardBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The shop object stays active only when not running in the web player.
		gameObject.SetActive(!Application.isWebPlayer);
	}
}
