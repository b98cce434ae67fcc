/*
 * Runs the race countdown and end-of-race flow. Start loads the level's total time from the
 * checkpoint manager; Update counts it down only while the race has started and the game is
 * neither over nor paused. Reaching zero, or an outside GameCompleted call, marks the game over
 * and after one second opens the game over dialog for success or failure.
 */
using UnityEngine;

public class HudScript : MonoBehaviour {
	
	public GamePlayBridge gamePlayBridge;
	public GameObject pauseButton;
 	public TextMesh positionText;
	public TextMesh timeText;
	public GameObject pauseDialog;
	public GameObject gameOverDialog;
	public TextMesh timerText;
	
	
	[HideInInspector] public float time;
	private float seconds ;
	private bool isLevelCompletedSuccessful = false;
	[HideInInspector] public bool isGameOver = false;
	[HideInInspector] public bool isGamePaused = false;

	
	void Awake(){
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
 		pauseDialog.GetComponent<PauseDialogScript>().hudScript = this;
		gameOverDialog.GetComponent<GameOverDialogScript>().hudScript = this;
	}
	 
	// Use this for initialization
	void Start () {
		MoPubAds.hideBanner();
		isGamePaused = false;
		time = gamePlayBridge.checkPointManager.getTotalTimeOfLevel();
		seconds = Mathf.Floor (time);
		// Seconds are not zero-padded, so 125 seconds shows as 2:5.
		timeText.text = (((int)seconds/60) + ":" + ((int)seconds%60));
 		pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += onPauseButtonClicked;
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.GamePlay);
	}
	
	void Update () {
		if(!gamePlayBridge.raceManager.isGameStarted)
			return;
		if(isGameOver)
			return;
		if(isGamePaused)
			return;
		time -= Time.deltaTime;
 		seconds = Mathf.Floor (time);
 		// Floor delays the end by the last fraction: time 0.5 still shows 0:0, and only at -0.2,
 		// which floors to -1, does time run out.
 		if (seconds < 0) {
			timesUp();
		}
		else
			timeText.text = (((int)seconds/60) + ":" + ((int)seconds%60));
	}
	
	public void hidePositionText(){
		positionText.gameObject.SetActive(false);	
	}
	
	public void updatePoisition(int position){
			// The total is the AI boat count plus the player, so 3 rivals and rank 2 show 2/4.
			positionText.text = position+"/"+(gamePlayBridge.raceManager.totalBoats+1);
	}
	
	private void timesUp(){
		isGameOver = true;
		Debug.Log("Levels Times Up");
		GameCompleted(false);
	}
	
	void onPauseButtonClicked(GameObject button)
	{
		isGamePaused = true;
		pauseDialog.SetActive(true);
		Time.timeScale = 0;
	}
	
	public void resumeGamePlay()
	{
		Time.timeScale = 1;
		isGamePaused = false;
		pauseDialog.SetActive(false);
	}
	
	public void GameCompleted(bool isSuccessful){
		isGameOver = true;
 		isLevelCompletedSuccessful = isSuccessful;
		if(GameConstants.totalRaceBoats>1)
			GameConstants.currentPosition = gamePlayBridge.boatController.position;
		Invoke("gameOver",1f);
	}
	
	void gameOver(){
		if(isLevelCompletedSuccessful)
 			gameOverDialog.GetComponent<GameOverDialogScript>().gameComplete();
		else
			gameOverDialog.GetComponent<GameOverDialogScript>().gameOver();
	}
}
