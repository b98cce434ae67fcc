/*
 * End-of-race dialog with restart, next and home buttons. HudScript calls gameOver for a failed
 * level or gameComplete for a finished one; both record the current level, play a clip and switch
 * the background sprite. Button handlers are subscribed while the dialog is enabled and removed on
 * disable, and each handler sets time scale back to 1 before loading a scene.
 */
using UnityEngine;
public class GameOverDialogScript : MonoBehaviour {
	public GameObject removeads;
	[HideInInspector] public HudScript hudScript;
	public Sprite levelCompleteBg;
	public Sprite levelFailBg;
	public TextMesh positionText;
	public GameObject restartButton;
	public GameObject nextButton;
	public GameObject homeButton;
	public GameObject rateUsDialog;
	public AudioClip levelCompleteSound;
	public AudioClip gameOverSound;
	public AudioClip buttonSound;
	private int levelNumber ;
	
	void Start(){
		rateUsDialog.GetComponent<RateUsDialogScript>().hudScript = hudScript;
		MoPubAds.showBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
 	}
	
	
	
	void OnEnable(){
		if(PlayerPrefs.GetInt("showAds") != 1)
		{
			removeads.SetActive(true);
		}

		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event += onRestartButtonClicked;
		nextButton.GetComponent<DialogButton>().TouchDown_Click_Event += onNextButtonClicked;
		homeButton.GetComponent<DialogButton>().TouchDown_Click_Event += onHomeButtonClicked;
		hudScript.gamePlayBridge.soundManager.stopGamePlaySound();
	}
	 
	void OnDisable(){
 		removeads.SetActive(false);
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event -= onRestartButtonClicked;
		nextButton.GetComponent<DialogButton>().TouchDown_Click_Event -= onNextButtonClicked;
		homeButton.GetComponent<DialogButton>().TouchDown_Click_Event -= onHomeButtonClicked;
	}
	
	public void gameOver(){
		levelNumber = GameConstants.levelNo;
		hudScript.gamePlayBridge.soundManager.playSoundEffect(gameOverSound,0f);
		GetComponent<SpriteRenderer>().sprite = levelFailBg;
		// Freezes gameplay while the fail dialog is shown.
		Time.timeScale = 0;
		nextButton.SetActive(false);
		// With next hidden, restart takes its slot.
		restartButton.transform.localPosition = nextButton.transform.localPosition;
		gameObject.SetActive(true);
	}
	
	public void gameComplete(){
		levelNumber = GameConstants.levelNo;
		hudScript.gamePlayBridge.soundManager.playSoundEffect(levelCompleteSound,0f);
		
		GetComponent<SpriteRenderer>().sprite = levelCompleteBg;
		transform.gameObject.SetActive(true);
		hudScript.isGameOver = true;
		if(GameConstants.totalRaceBoats>1){
			positionText.gameObject.SetActive(true);
			positionText.gameObject.GetComponent<MeshRenderer>().sortingOrder = 20;
			positionText.text = "You Finish \n\n\t\t"+GameConstants.currentPosition;
		}
		// Advancing levelNo here makes reloading the same scene play the next level; restart
		// undoes it by restoring levelNumber.
		GameConstants.levelNo ++;
		PlayerPrefs.SetInt("Level",GameConstants.levelNo+1);
		// Caps the level: finishing levelNo 9 makes it 10, which is reset to 9, and next is
		// hidden.
		if(GameConstants.levelNo>=10){
			GameConstants.levelNo = 9;
			nextButton.SetActive(false);
			restartButton.transform.position = nextButton.transform.position;
		}
		else if( (GameConstants.levelNo+1) >= PlayerPrefs.GetInt("UnlockedLevel")){
			PlayerPrefs.SetInt("UnlockedLevel", (GameConstants.levelNo+1));
		}
 		int gamePlayCount = PlayerPrefs.GetInt("GamePlayCount");
		gamePlayCount++;
		PlayerPrefs.SetInt("GamePlayCount",gamePlayCount);
		
		// The rate prompt appears on odd play counts from 3 on (3, 5, 7) while the RateUs key is
		// still 0.
		if(PlayerPrefs.GetInt("RateUs") == 0 && gamePlayCount >= 3 && gamePlayCount%2 == 1){
			rateUsDialog.SetActive(true);
		}
  	}
	
	
	
	private void onRestartButtonClicked(GameObject button)
	{
		GameConstants.levelNo = levelNumber;
		hudScript.gamePlayBridge.soundManager.playButtonSound();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}	
	
	private void onNextButtonClicked(GameObject button)
	{
		hudScript.gamePlayBridge.soundManager.playButtonSound();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}	
	
	private void onHomeButtonClicked(GameObject button)
	{
		hudScript.gamePlayBridge.soundManager.playButtonSound();
		Time.timeScale = 1;
		Application.LoadLevel("Main Menu");
	}
}
