/*
 * Shows one level at a time, from 1 to 10, using a number sprite and a preview image loaded from
 * Resources by level number. A lock overlay marks any level above the saved "UnlockedLevel" count.
 * Start wires the arrow, drive, back and lock-dialog buttons to their DialogButton click events.
 * Drive either slides the lock dialog into view or saves the chosen level and loads the next scene
 * in build order. Back loads the previous scene.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour 
{
	public GameObject levelNumber;
	public GameObject levelImage;
	public GameObject lockedImage;

	public GameObject leftBtn;
	public GameObject rightBtn;
	public GameObject backBtn;
	public GameObject driveBtn;
	public GameObject lockDialog;
	public GameObject lockDialogOkButton;
	public GameObject loadingImage;

	/// <summary>
	/// One-based level currently shown; the arrow handlers keep it between 1 and 10.
	/// </summary>
	int levelNum = 1;
	
	public AudioClip clickSound;
	AudioSource clickSource;
	
	/// <summary>
	/// Read once in Start, so unlock changes made elsewhere during this scene are not seen.
	/// </summary>
	int unlockLevelNum = 0;
	void OnApplicationQuit ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{
			Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
		}
	}
	
	void OnApplicationPause (bool pauseStatus)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			if (!pauseStatus)
			{
				AGameUtils.initAnalytics ();
			}
		}
	}

	void  Start ()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		// GetInt returns 0 for a missing key, so on first run level 1 becomes unlocked.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0)
			PlayerPrefs.SetInt("UnlockedLevel", 1);

		GameConstants.totalRaceBoats = 1;
		GameConstants.currentPosition = 0;
		
		unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");		

		// The click sound source is created at runtime rather than assigned in the editor.
		clickSource = gameObject.AddComponent<AudioSource>();
		
		leftBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += previousButtonClicked;
		rightBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += nextButtonClicked;

		driveBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += driveButtonClicked;
		backBtn.GetComponent<DialogButton> ().TouchDown_Click_Event += backButtonClicked;

		lockDialogOkButton.GetComponent<DialogButton> ().TouchDown_Click_Event += lockedDialogButtonClicked;

		// The asset path ends with the level number; for example, level 3 loads ".../level_num_3".
		// A missing asset makes the cast yield a null sprite.
		levelNumber.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("2D/level_selection/level_num/level_num_"+levelNum, typeof(Sprite))as Sprite;
		levelImage.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("2D/level_selection_image/level_selection_image_"+levelNum, typeof(Sprite))as Sprite;
		
		// Level 1 is shown first, so there is no earlier level to step back to.
		leftBtn.SetActive (false);
		lockedImage.SetActive (false);
        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.LevelSelection);
    }
	
	private void Update()
    {
	 	if (Input.GetKey(KeyCode.Escape))
        {
            // GetKey is true on every frame the key is held, so the load may be requested
            // repeatedly until the scene changes.
            Application.LoadLevel("Main Menu");
        }   	
	}
	
	void backButtonClicked (GameObject sender)
    {
		clickSource.PlayOneShot (clickSound);

		// Leaving this screen resets the saved level to 1.
		PlayerPrefs.SetInt ("Level", 1);
		Application.LoadLevel (Application.loadedLevel - 1);
	}
	
	void driveButtonClicked (GameObject sender)
    {
		clickSource.PlayOneShot (clickSound);
		// A locked level slides the dialog to y = 0 instead of starting play; the dialog's OK
		// button slides it back down to y = −7.
		if(levelNum>unlockLevelNum)
			iTween.MoveTo(lockDialog, iTween.Hash("y", 0f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f));		
		else
        {
			Debug.Log("Level Number "+levelNum);
			
			// levelNo is zero-based, so choosing level 4 stores 3, while the "Level" pref keeps
			// the one-based 4.
			GameConstants.levelNo = levelNum - 1;
			
			PlayerPrefs.SetInt("Level", levelNum);
			loadingImage.SetActive (true);
			// Relies on build order: the gameplay scene must follow this one.
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}
	
	void nextButtonClicked (GameObject sender)
    {
		clickSource.PlayOneShot (clickSound);
		leftBtn.SetActive (true);
		rightBtn.SetActive (true);
		
		levelNum ++;
		// Clamping at 10 also hides the right arrow, so the last level cannot be passed.
		if (levelNum >= 10)
        {
			levelNum = 10;
			rightBtn.SetActive(false);
		}

		levelNumber.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("2D/level_selection/level_num/level_num_"+levelNum, typeof(Sprite))as Sprite;
		levelImage.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("2D/level_selection_image/level_selection_image_"+levelNum, typeof(Sprite))as Sprite;

		if(levelNum>unlockLevelNum)
			lockedImage.SetActive (true);
		else
			lockedImage.SetActive (false);
	}
	
	void previousButtonClicked (GameObject sender)
    {
		clickSource.PlayOneShot (clickSound);
		leftBtn.SetActive (true);
		rightBtn.SetActive (true);
		
		levelNum --;
		// At level 1 the left arrow is hidden, mirroring the clamp in nextButtonClicked.
		if (levelNum <= 1)
        {
			levelNum = 1;
			leftBtn.SetActive(false);
		}
	
		levelNumber.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("2D/level_selection/level_num/level_num_"+levelNum, typeof(Sprite))as Sprite;
		levelImage.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("2D/level_selection_image/level_selection_image_"+levelNum, typeof(Sprite))as Sprite;

		if(levelNum>unlockLevelNum)
			lockedImage.SetActive (true);
		else
			lockedImage.SetActive (false);
	}

	void lockedDialogButtonClicked(GameObject sender)
    {
		iTween.MoveTo(lockDialog, iTween.Hash("y", -7.0f, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f));
	}
}
