/*
 * Holds static game settings and state shared across scenes: selected vehicle, level, race counts,
 * ad and purchase keys, pack amounts and gameplay flags. Values last only for the app session
 * unless written to PlayerPrefs, which DisableAds does here.
 */
using UnityEngine;
public static class GameConstants {
	public static int mm;
	public static int totalCash;
	public static int vehiclIndex;	
	public static bool isRestoreCalled = false;
	
	public static int totalRaceBoats;
	public static int currentPosition;
	
	public static bool isFirstRun = true;
	public static string remove_Ads_Preference_Tag = "showAds";
	public static bool isAdsEnabled = true;
	
	public static int gamePlayCount = 1;
	public static int ss = 20;
	
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	public static bool isGameOver = false;
	public static bool isGamePaused=false;
	public static bool isMissionFailed=false;
	public static bool isCrashed = false;
	
	public static string inAppStringForRemoveAds = "ccpce_remove_ads";
	public static string inAppStringForSmallPack = "bosr_small_pack";
	public static string inAppStringForMediumPack = "bosr_medium_pack";
	public static string inAppStringForLargePack = "bosr_large_pack";
	public static int totalLevels = 15;
	public static int levelNo = 4;
	public static bool isShowingObjective=false;
	public static int totalCoins;
	public static int bulletShot =0;
	public static int bulletCountForLevel = 50;
	

	public static bool purchasingWeapon=false;
	public static int gunIndex = 0;
	public static bool comeToStoreFromMainMenu = false;

	public static int smallPack = 3000;
	public static int mediumPack = 15000;
	public static int largePack = 75000;
		
	/// <summary>
	/// True only when both the removeads and unlocked keys are 1; a missing key reads as 0, giving
	/// false.
	/// </summary>
	public static bool isRestoreButtonDisabled(){
		if(PlayerPrefs.GetInt("removeads")==1 && PlayerPrefs.GetInt("unlocked")==1)
			return true;
		return false;
	}
	/// <summary>
	/// Save writes the opt-out to disk at once rather than waiting for the app to quit.
	/// </summary>
	public static void DisableAds(){
		PlayerPrefs.SetInt("removeads",1);
		PlayerPrefs.Save();
		isAdsEnabled = false;
	}


	
	/// <summary>
	/// Clears per-round flags and coins only; level, vehicle and cash are kept.
	/// </summary>
	public static void Reset(){
		isGameOver = false;
		isCrashed = false;
		isGamePaused=false;
		isMissionFailed=false;
		totalCoins = 0;
	}
	
	
}
