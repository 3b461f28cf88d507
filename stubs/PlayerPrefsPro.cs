// Stand-in for the PlayerPrefsPro plugin; not its code: a Vector3 kept as three PlayerPrefs floats.
using UnityEngine;

public static class PlayerPrefsPro
{
	public static Vector3 GetVector3(string key)
	{
		return new Vector3(PlayerPrefs.GetFloat(key + "_x"), PlayerPrefs.GetFloat(key + "_y"), PlayerPrefs.GetFloat(key + "_z"));
	}

	public static void SetVector3(string key, Vector3 value)
	{
		PlayerPrefs.SetFloat(key + "_x", value.x);
		PlayerPrefs.SetFloat(key + "_y", value.y);
		PlayerPrefs.SetFloat(key + "_z", value.z);
	}
}
