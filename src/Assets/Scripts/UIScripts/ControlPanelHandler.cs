using UnityEngine;

public class ControlPanelHandler : MonoBehaviour 
{
	UIPanel thisPanel;

	void Start () 
	{	
		thisPanel = GetComponent<UIPanel> ();
	}
	
	/// <summary>
	/// Alpha is set every frame, so a pause from any source shows at once.
	/// </summary>
	void Update () 
	{
		//Only show control panel if not paused
		if (PixelData.paused) {
			thisPanel.alpha = 0f;
		} else {
			thisPanel.alpha = 1f;
		}
	}
}
