using UnityEngine;

public class CreditsPanelHandler : WizardBehaviour
{
	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/*! \brief Go Back to what you were doing before */
	public void Back() 
	{ 
		// Always returns to the Title scene, whatever scene came before.
		Application.LoadLevel("Title");
	}
}
