// Stands in for the MoPub ad service: each call prints what it would do; no ad is shown.
using System;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds {

	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitial_start";
	public static string _interstitialOnGpEndId = "interstitial_gameplay_end";
	public static string _locMainMenuScene = "main_menu";
	public static string _locSelectionScene = "selection";
	public static string _locGameOver = "game_over";
	public static string _locGameExit = "game_exit";

	/// <summary>
	/// No banner state is kept, so showBanner, hideBanner and destroyBanner print even when no
	/// banner was set up.
	/// </summary>
	public static void initBanner(string adUnitId, MoPubAdPosition position){ Console.WriteLine("[ads] banner " + adUnitId + " set up at " + position); }
	public static void showBanner(){ Console.WriteLine("[ads] banner shown"); }
	public static void hideBanner(){ Console.WriteLine("[ads] banner hidden"); }
	public static void destroyBanner(){ Console.WriteLine("[ads] banner destroyed"); }
	public static void loadAd(string adUnitId){ Console.WriteLine("[ads] load " + adUnitId); }
	public static void showAd(string adUnitId){ Console.WriteLine("[ads] show " + adUnitId); }
	public static void destroyAd(string location){ Console.WriteLine("[ads] destroy " + location); }
}
