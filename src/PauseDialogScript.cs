/*
 * Pause dialog opened by HudScript: enabling it mutes gameplay audio and subscribes its three
 * button handlers, and disabling it removes them. Resume restores audio and calls
 * HudScript.resumeGamePlay, which also hides this dialog; restart and home request the
 * interstitial ad, reset timeScale from the pause's 0 to 1 and load a scene.
 */
using UnityEngine;
public class PauseDialogScript : MonoBehaviour {
	public GameObject resumeButton;
	public GameObject restartButton;
	public GameObject homeButton;
	public HudScript hudScript;
	
	void OnEnable(){
		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += onResumeButtonClicked;
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event += onRestartButtonClicked;	
		homeButton.GetComponent<DialogButton>().TouchDown_Click_Event += onHomeButtonClicked;	
		hudScript.gamePlayBridge.soundManager.stopGamePlaySound();
	}
	
	void OnDisable(){
 		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event -= onResumeButtonClicked;
 		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event -= onRestartButtonClicked;
		homeButton.GetComponent<DialogButton>().TouchDown_Click_Event -= onHomeButtonClicked;
	}
	
 	private void onResumeButtonClicked(GameObject button)
	{
		hudScript.gamePlayBridge.soundManager.resumeGamePlaySound();
		hudScript.gamePlayBridge.soundManager.playButtonSound();
		hudScript.resumeGamePlay();
	}
	
	private void onRestartButtonClicked(GameObject button)
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
 		hudScript.gamePlayBridge.soundManager.playButtonSound();
		// timeScale carries over into the next scene, so without this the reloaded level would
		// start frozen.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}	
	
	private void onHomeButtonClicked(GameObject button)
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
 		hudScript.gamePlayBridge.soundManager.playButtonSound();
		Time.timeScale = 1;
		Application.LoadLevel("Main Menu");
	}
}
