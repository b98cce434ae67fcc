// Stands in for the studio's phone utilities: analytics start-up prints, the links open through Application.OpenURL.
using System;
using UnityEngine;

public static class AGameUtils {

	public static void initAnalytics(){
		Console.WriteLine("[analytics] initialised");
	}

	public static void moreAppsLink(){
		Application.OpenURL("market://search?q=pub:studio");
	}

	public static void rateUsLink(){
		Application.OpenURL("market://details?id=studio.boatracing");
	}

	public static void SendFeedbackMail(){
		Application.OpenURL("mailto:feedback@studio.invalid?subject=Feedback");
	}
}
