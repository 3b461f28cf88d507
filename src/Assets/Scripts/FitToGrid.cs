using UnityEngine;

/// <summary>
/// Also runs in the editor, so objects snap while being placed.
/// </summary>
[ExecuteInEditMode]
public class FitToGrid : WizardBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 newPosition = transform.position;

		// Snaps to the nearest multiple of 0.5, e.g. 1.3 becomes 1.5 and 1.2 becomes 1.0.
		newPosition.x = (Mathf.Round (newPosition.x * 2.0f)) * 0.5f;
		newPosition.y = (Mathf.Round (newPosition.y * 2.0f)) * 0.5f;
		newPosition.z = (Mathf.Round (newPosition.z * 2.0f)) * 0.5f;

		transform.position = newPosition;
	}
}
