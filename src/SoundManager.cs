using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	public GamePlayBridge gamePlayeBridge;
	private AudioClip soundClip;
	public AudioClip clickSound;
	public AudioSource effectSound;
	public AudioSource engineSound;
 	public AudioSource waterBg;
   public AudioSource bgMusic;

   
   
   public void playButtonSound(){
   		effectSound.PlayOneShot(clickSound);
   }
	
	
	/// <summary>
	/// Only one clip is held, so a second call before the first delay runs replaces the clip both
	/// Invokes will play.
	/// </summary>
	public void playSoundEffect(AudioClip soundClip,float delayTime){
		this.soundClip = soundClip;
		Invoke("playSound",delayTime);
	}
	
	private void playSound(){
		effectSound.PlayOneShot(soundClip);
	}
	
	public void increaseEngineSoundPitch(){
		engineSound.pitch = 1.5f;	
	}
	
	public void decreasePitch(){
		engineSound.pitch = 1.0f;	
	}
	
	/// <summary>
	/// Muting rather than stopping keeps the sources playing, so resuming continues from the same
	/// point in each track.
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
