/*
 * Logs the splash view to analytics and loads scene index 1 after 1.5 seconds.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

	void Start ()
	{
		Invoke("replaceScene",1.5f);
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.SplashScreen);
	}

	void replaceScene()
	{
		Application.LoadLevel(1);
	}
}
