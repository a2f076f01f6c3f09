// Stand-in for the Google Analytics SDK: an analytics service is not rebuilt; events are logged.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics: " + category + ", " + action + ", " + label + ", " + value);
	}
}
