// Stand-in for Google Analytics' Unity plugin (GoogleAnalyticsV3); not its code: nothing is sent, each
// screen is logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
}
