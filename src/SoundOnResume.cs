/*
 * Plays one plane sound chosen by flags and restores its position when the app resumes. Damage
 * sounds play once from Start, while the flying loop waits in Update until the goal screen closes.
 * On pause it saves time and playing state; on resume it replays if the sound was playing and
 * sound effects are on.
 */
using UnityEngine;

[System.Serializable]
public class SoundOnResume : MonoBehaviour {
		
	public bool bB17Flying ;
	public bool bBigDamage ;
	public bool bSmallDamage ;
	
	public bool bB17Start ;
	
	private AudioClip soundB17Flying ;
	private AudioClip soundSmallDamage ;
	private AudioClip soundPlayOneShot ;
	
	private  float currentSoundTime;
	private  bool  wasPlaying ;
	
	public  void Start() {
		
		if(!audio) gameObject.AddComponent("AudioSource");
		
			audio.playOnAwake = false;
		
		if(bB17Flying) {
			soundB17Flying = (AudioClip) Resources.Load(WelriNorFilePath.Sound_Fx_B17_Flying, typeof(AudioClip)) ;			
			audio.clip = soundB17Flying ;
			audio.rolloffMode = AudioRolloffMode.Linear;
			audio.volume = 0.5f;
			audio.loop = true;
		
		}
		
		if(bBigDamage) {
			soundSmallDamage =  (AudioClip) Resources.Load(WelriNorFilePath.Sound_Fx_B17_Small_damage, typeof(AudioClip));
			soundPlayOneShot = soundSmallDamage ;
			PlaySound();
		}	
		
		if(bSmallDamage) {
			soundSmallDamage = (AudioClip) Resources.Load(WelriNorFilePath.Sound_Fx_B17_Small_damage, typeof(AudioClip)) ;			
			soundPlayOneShot = soundSmallDamage;
			PlaySound();
		
		}
	}	
	
	/// <summary>
	/// With effects off, this stops the source. With a one-shot clip set, it layers that clip;
	/// otherwise it plays the looping clip assigned in Start.
	/// </summary>
	public void PlaySound() {	
		if(GlobalData.gOptionSoundFX != 0) {
			if(soundPlayOneShot)
				audio.PlayOneShot(soundPlayOneShot);
			else 
				audio.Play();
		} else {
			audio.Stop();
		}
	}
	
	public void Update()
	{

		
		// bB17Start lets the loop start only once.
		if(bB17Flying && !bB17Start && !GlobalData.gShowingGameGoal) {
				PlaySound();
				bB17Start = true ;
		}
	}
	
	public void OnApplicationPause(bool pauseStatus) {
		
		if(pauseStatus) {
			   // 	 set the currentTime
				currentSoundTime = audio.time ;
        	   // 	 isPlaying ;
				wasPlaying = audio.isPlaying;
    		} else { // when sound fx set 
				// 	check sound fx 
				if(wasPlaying == true && GlobalData.gOptionSoundFX != 0) { 
					// Play runs before the saved time is restored below, so playback continues
					// from where it was paused.
					audio.Play();
        	   }
				// 	set currentTime
			audio.time = currentSoundTime;	
				
    		}
	}
}
