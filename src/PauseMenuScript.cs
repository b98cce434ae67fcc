/*
 * Drives the pause overlay. Start writes the mission text for the current level. Each frame, a ray
 * from the HUD camera at the pointer is checked, and a click on any collider is passed to
 * buttonFunctions. That method compares the hit object with the three buttons: main menu and
 * restart show an interstitial, reset timeScale to 1 and load a scene, while resume resets
 * timeScale to 1 and hides the overlay.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour
{
	public Camera HudCamera;

	public GameObject mainMenuButton;
	public GameObject restartButton;
	public GameObject resumeButton;

	public AudioSource audioSource;
	public AudioClip clickSound;

	public TextMesh text;

	private RaycastHit hit;
	private Ray myRay;

	void  Start ()
	{
		string[] missionName = {"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",
								"Destroy All Chasing Enemy Cars",		
								"Destroy All Chasing Enemy Cars"};

		// Ten entries cover levelNo 0 to 9, the range produced by the level selection's drive
		// handler from levels 1 to 10.
		text.text = missionName[GameConstants.levelNo];
	}

	void Update ()
	{
		myRay = HudCamera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (myRay, out hit))
		{
			if (Input.GetMouseButtonDown (0))
			{ 
				// The click sound in buttonFunctions plays for any collider hit, not only for the
				// three buttons.
				buttonFunctions (hit);	
			}
		}
	}

	void buttonFunctions (RaycastHit mhit)
	{
		audioSource.PlayOneShot (clickSound);

		if (mhit.collider.gameObject == mainMenuButton)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			Time.timeScale = 1.0f;
			Application.LoadLevel ("Main Menu");
		}
		if (mhit.collider.gameObject == restartButton)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			Time.timeScale = 1.0f;
			// Saved level 0 restarts "Level_0"; any other value restarts "Level_1".
			if(PlayerPrefs.GetInt("Level")==0)
				Application.LoadLevel ("Level_0");
			else
				Application.LoadLevel ("Level_1");
		}
		if (mhit.collider.gameObject == resumeButton)
		{
			Time.timeScale = 1.0f;
			gameObject.SetActive (false);
		}
	}
}
