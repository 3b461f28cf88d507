/*
 * Waits until any level load finishes, then endDelay seconds, then loads the destination scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenHandler : WizardBehaviour
{
	public float endDelay;
	public string destination;
	
	private IEnumerator Start()
	{
		while(Application.isLoadingLevel) { yield return null; }
		
		yield return new WaitForSeconds(endDelay);
		Application.LoadLevel(destination);
	}
}
