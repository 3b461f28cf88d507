using UnityEngine;

public class ButtonScaling : MonoBehaviour {

	/// <summary>
	/// Static, so changing one size affects every ButtonScaling.
	/// </summary>
	public static Vector3 tabletSize = new Vector3 (0.5f, 0.5f, 0.5f);
	public static Vector3 phoneSize = new Vector3 (1f, 1f, 1f);

	// Use this for initialization
	void Start () {

		//Set phone or tablet button size
		if (PlayerPrefs.GetInt ("tablet", 0) == 1) {
			transform.localScale = tabletSize;
		} else {
			transform.localScale = phoneSize;
		}
	
	}

	/// <summary>
	/// Same check as Start; call after the tablet preference changes so it takes effect.
	/// </summary>
	public void ChangeButtons()
	{
		//Set phone or tablet button size
		if (PlayerPrefs.GetInt ("tablet", 0) == 1) {
			transform.localScale = tabletSize;
		} else {
			transform.localScale = phoneSize;
		}
	}

}
