// Stand-in for the analytics plug-in (Analytics), not the plug-in itself: no service is reached; a
// screen is only logged.
using UnityEngine;

public class Analytics
{
	static Analytics instance;

	public static Analytics Instance {
		get {
			if (instance == null) {
				instance = new Analytics ();
			}
			return instance;
		}
	}

	public void LogScreen (string screen)
	{
		Debug.Log ("Analytics: screen " + screen);
	}
}
