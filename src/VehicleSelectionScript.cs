/*
 * Lets the player browse vehicles one at a time and shows each vehicle's acceleration, handling
 * and speed as bar widths. The chosen index lives in the shared GameConstants.vehiclIndex, which
 * Start resets to 0. The left and right buttons hide the current vehicle, step the index within
 * the array bounds, show the newly selected vehicle, and hide the arrow at either end. The next
 * and back buttons load the adjacent scene by build index and leave the index in GameConstants.
 */
using UnityEngine;
using System;

public class VehicleSelectionScript : MonoBehaviour {

	public GameObject[] vehicles;

	public GameObject acceleration;
	public GameObject handling;
	public GameObject speed;

	[Serializable]
	public class VehicleDetails
	{
		public float acceleration;
		public float handling;
		public float speed;
		
	}

	/// <summary>
	/// Indexed in step with vehicles. Each value becomes the x scale of its bar, so every vehicle
	/// needs an entry.
	/// </summary>
	public VehicleDetails[] details;


	public DialogButton leftButton;
	public DialogButton rightButton;
	public DialogButton nextButton;
	public DialogButton backButton;

	public AudioSource audioSource;
	public AudioClip audioClip;
		

	void Start () {

		GameConstants.vehiclIndex=0;

		leftButton.TouchDown_Click_Event += onLeftButtonClicked;
		rightButton.TouchDown_Click_Event += onRightButtonClicked;
		nextButton.TouchDown_Click_Event += onNextButtonClicked;
		backButton.TouchDown_Click_Event += onBackButtonClicked;

		toggleVehicles(true);

		// The index starts at 0, the left end, so the left arrow starts hidden.
		leftButton.gameObject.SetActive(false);

		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.VehicleSelectionScreen);
	}

	/// <summary>
	/// Shows or hides the vehicle at the current index and, in both cases, sets the three bar x
	/// scales from its details. Callers pass false before changing the index and true after.
	/// </summary>
	void toggleVehicles(bool visibility)
	{
		vehicles[GameConstants.vehiclIndex].SetActive(visibility);

		Vector3 temp=acceleration.transform.localScale;
		temp.x=details[GameConstants.vehiclIndex].acceleration;
		acceleration.transform.localScale=temp;

		temp=handling.transform.localScale;
		temp.x=details[GameConstants.vehiclIndex].handling;
		handling.transform.localScale=temp;

		temp=speed.transform.localScale;
		temp.x=details[GameConstants.vehiclIndex].speed;
		speed.transform.localScale=temp;
	}

	void onLeftButtonClicked (GameObject button)
	{
		audioSource.PlayOneShot(audioClip);

		// Both arrows are shown first, then the one at the reached end is hidden again; e.g. from
		// index 1, left moves to 0 and hides the left arrow.
		leftButton.gameObject.SetActive(true);
		rightButton.gameObject.SetActive(true);

		toggleVehicles(false);

		if(GameConstants.vehiclIndex>0)
			GameConstants.vehiclIndex--;
		
		if(GameConstants.vehiclIndex==0)
			leftButton.gameObject.SetActive(false);

		toggleVehicles(true);
	}

	void onRightButtonClicked (GameObject button)
	{
		audioSource.PlayOneShot(audioClip);

		leftButton.gameObject.SetActive(true);
		rightButton.gameObject.SetActive(true);

		toggleVehicles(false);

		// At the last index the index stays where it is.
		if(GameConstants.vehiclIndex<vehicles.Length-1)
			GameConstants.vehiclIndex++;
		
		if(GameConstants.vehiclIndex==vehicles.Length-1)
			rightButton.gameObject.SetActive(false);
		
		toggleVehicles(true);
	}

	void onNextButtonClicked (GameObject button)
	{
		audioSource.PlayOneShot(audioClip);

		// Loads the scene after this one in build order; back loads the one before.
		Application.LoadLevel(Application.loadedLevel+1);
	}
	void onBackButtonClicked (GameObject button)
	{
		audioSource.PlayOneShot(audioClip);

		Application.LoadLevel(Application.loadedLevel-1);
	}
}
