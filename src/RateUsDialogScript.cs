/*
 * Drives a rate-us dialog that slides in when enabled and slides out before deactivating itself.
 * Button handlers are attached in OnEnable and removed in OnDisable, so they fire only while the
 * dialog is active. Review and feedback each run the close slide and then open the rating link or
 * feedback mail. Review also stores RateUs as 1 in PlayerPrefs.
 */
using UnityEngine;

public class RateUsDialogScript : MonoBehaviour {

	/// <summary>
	/// Must be assigned from code before any button is pressed, because every handler reaches the
	/// sound manager through it.
	/// </summary>
	[HideInInspector]	public HudScript hudScript;

	public DialogButton reviewButton;
	public DialogButton feedbackButton;
	public DialogButton closeButton;

	void OnEnable ()
	{
		reviewButton.TouchDown_Click_Event += onReviewButtonClicked;
		feedbackButton.TouchDown_Click_Event += onFeedbackButtonClicked;
		closeButton.TouchDown_Click_Event += onCloseButtonClicked;

		iTween.MoveTo(gameObject,iTween.Hash("y",0,"islocal",true,"time",1.5f,"easetype","easeInOutSine"));
	}

	void OnDisable ()
	{
		reviewButton.TouchDown_Click_Event -= onReviewButtonClicked;
		feedbackButton.TouchDown_Click_Event -= onFeedbackButtonClicked;
		closeButton.TouchDown_Click_Event -= onCloseButtonClicked;
	}

	void onCloseButtonClicked (GameObject button)
	{
		hudScript.gamePlayBridge.soundManager.playButtonSound();

		// Slides down to local y -15, then hideAfterCloseButton deactivates the object, which
		// triggers OnDisable.
		iTween.MoveTo(gameObject,iTween.Hash("y",-15,"islocal",true,"time",1.5f,"easetype","easeInOutSine","oncomplete","hideAfterCloseButton","oncompletetarget",gameObject));
	}

	void onReviewButtonClicked (GameObject button)
	{
		hudScript.gamePlayBridge.soundManager.playButtonSound();

		PlayerPrefs.SetInt("RateUs",1);
		onCloseButtonClicked(null);

		AGameUtils.rateUsLink();
	}

	void onFeedbackButtonClicked (GameObject button)
	{
		hudScript.gamePlayBridge.soundManager.playButtonSound();

		onCloseButtonClicked(null);

		AGameUtils.SendFeedbackMail();
	}

	void hideAfterCloseButton ()
	{
		gameObject.SetActive(false);
	}
}
