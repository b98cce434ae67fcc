/*
 * Plays one-shot effects on effectSound, immediately or after a delay through a coroutine, and
 * mutes, unmutes or changes the pitch of the engine, water and music sources.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {
	
	public GamePlayBridge gamePlayeBridge;
	public AudioClip clickSound;
	public AudioSource effectSound;
	public AudioSource engineSound;
 	public AudioSource waterBg;
   public AudioSource bgMusic;

   
   
   public void playButtonSound(){
   		effectSound.PlayOneShot(clickSound);
   }
	
	
	/// <summary>
	/// Each call waits for its own delay and plays its own clip.
	/// </summary>
	public void playSoundEffect(AudioClip soundClip,float delayTime){
		StartCoroutine(playSound(soundClip,delayTime));
	}
	
	private IEnumerator playSound(AudioClip soundClip,float delayTime){
		yield return new WaitForSeconds(delayTime);
		effectSound.PlayOneShot(soundClip);
	}
	
	/// <summary>
	/// Pitch is set, not added, so repeated calls stay at 1.5.
	/// </summary>
	public void increaseEngineSoundPitch(){
		engineSound.pitch = 1.5f;	
	}
	
	public void decreasePitch(){
		engineSound.pitch = 1.0f;	
	}
	
	/// <summary>
	/// Muting leaves the sources playing silently, so unmuting resumes them without a restart.
	/// </summary>
	public void stopGamePlaySound(){
		engineSound.mute = true;
		bgMusic.mute = true;
		waterBg.mute = true;
	}
	
	public void resumeGamePlaySound(){
		engineSound.mute = false;
		bgMusic.mute = false;
		waterBg.mute = false;
	}
	
}
