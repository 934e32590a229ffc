using UnityEngine;

// Stand-in for the analytics service, which can't be reached here: it writes the screen name it
// is given through Debug.Log.
public class GoogleAnalytics
{
	public static readonly GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogScreen(string title)
	{
		Debug.Log("Analytics screen: " + title);
	}
}
