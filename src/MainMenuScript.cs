/*
 * Runs the main menu. Awake sets up the banner and preloads an interstitial ad, and Start shows
 * the banner and subscribes the play, more-apps and exit-dialog buttons to their DialogButton
 * click events. Escape shows the interstitial and slides the exit dialog in. Yes quits the
 * application, while No slides the dialog out and then calls dialogDown when the tween completes.
 * A purchase callback stores the remove-ads flag and removes the banner, and on mobile quit the
 * four ad placements are destroyed.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	public Camera HudCamera;
	
	public GameObject playButton;
	public GameObject moreappsButton;
	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;

	public AudioClip clip;
	public AudioSource audioSource;

	public bool isAdShownOnEscape = false;
	private RaycastHit hit;
	private Ray myRay;
	
	void OnApplicationQuit ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
		{
			Debug.Log ("   *****   Unity3D :     OnApplicationQuit()    called");
			MoPubAds.destroyAd (MoPubAds._locMainMenuScene);
			MoPubAds.destroyAd (MoPubAds._locSelectionScene);
			MoPubAds.destroyAd (MoPubAds._locGameOver);
			MoPubAds.destroyAd (MoPubAds._locGameExit);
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

	void Awake()
	{
		//initialize ads for showing banner ads.
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		// Loading in Awake requests the interstitial before any Start runs; this id is also shown
		// by the level selection screen.
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
	}
	
	void Start ()
	{
		MoPubAds.showBanner();

		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;
		moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;		
		exitDialogYesButton.GetComponent<DialogButton> ().TouchDown_Click_Event += Exit_YesButton_OnClickListener;
		exitDialogNoButton.GetComponent<DialogButton> ().TouchDown_Click_Event += Exit_NoButton_OnClickListener;

        GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Main_Menu);
    }
	
	void Update ()
	{
		// GetKeyUp is true only on the frame of release, so each press of Escape tweens the dialog
		// once.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
			iTween.MoveTo(exitDialog, iTween.Hash("y", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1.0f));
			// The flag is raised only while the remove-ads pref is not 1, and dialogDown clears it
			// once the dialog has slid away.
			if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) != 1)
			{
				if(isAdShownOnEscape == false)
				{
					isAdShownOnEscape = true;
				}
			}
		}		
	}
	
	public void PlayButton_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot (clip);
		// Play relies on build order: the next scene index is taken as the following screen.
		Application.LoadLevel (Application.loadedLevel + 1);
		
	}
	
	public void MoreButton_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot (clip);
		AGameUtils.moreAppsLink ();	
	}

	public void removeAds_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot (clip);		
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 0)
		{
			Debug.Log ("Remove Ads called");
		} 
	}

	public void restore_OnClickListener(GameObject sender)
	{
		audioSource.PlayOneShot (clip);
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 0)
		{		
			Debug.Log ("restore called");		
		} 
	}

	public void StoreSuccessfullEventListener (string sku_Id)
	{
		Debug.Log ("StoreSuccessfullEventListener" + PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag));
		
		// Saving at once keeps the remove-ads flag even if the app is closed right after the
		// purchase.
		PlayerPrefs.SetInt (GameConstants.remove_Ads_Preference_Tag, 1);
		PlayerPrefs.Save ();
		MoPubAds.destroyBanner ();
		
	}

	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		Application.Quit ();
	}
	
	public void Exit_NoButton_OnClickListener(GameObject sender)
	{
		// After the one-second slide to local y = −5, iTween calls dialogDown on this object.
		iTween.MoveTo(exitDialog, iTween.Hash("y", -5.0f,"islocal",true, "easeType", iTween.EaseType.easeInBack, "loopType", iTween.LoopType.none, "time", 1.0f, "oncomplete", "dialogDown", "oncompletetarget", this.transform.gameObject));
	}
	
	public void dialogDown()
	{
		isAdShownOnEscape = false;
	}	
}
