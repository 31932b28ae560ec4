/*
 * Loads both clips from Resources when the explosion appears. If sound effects are on, it plays
 * the explosion at once and, unless isB17 is set, the voice clip half a second later.
 */
using UnityEngine;

public class FallingFighterExplosion : MonoBehaviour {
	
	public AudioClip soundGoodjob;
	public AudioClip soundExplosion;
	
	//Add check b17
	public bool isB17 =false;

	// Use this for initialization
	void Start () {
		soundGoodjob = Resources.Load(WelriNorFilePath.SoundVoiceGoodJob,typeof(AudioClip)) as AudioClip;
		soundExplosion = Resources.Load(WelriNorFilePath.SoundFxArtillaryExplosion,typeof(AudioClip)) as AudioClip;
		
		if(GlobalData.gOptionSoundFX!=0)
		{
			PlaySoundExplosion();
			if(!isB17) 
				Invoke("PlaySoundGoodjob", 0.5f);
		}		
	}
	
	void PlaySoundGoodjob (){
		if(soundGoodjob) audio.PlayOneShot(soundGoodjob);
	}
	
	void PlaySoundExplosion (){
		if(soundExplosion) audio.PlayOneShot(soundExplosion);
	}
}
