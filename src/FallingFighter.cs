/*
 * Moves a shot-down fighter as a falling body. Each frame gravity is added to its velocity, the
 * position moves along that velocity, and the model turns to face where it is heading.
 * DestroyFighter schedules the falling sound half a second later and the explosion after the given
 * number of seconds. The explosion spawns the explosion prefab and then removes this object.
 */
using UnityEngine;

public class FallingFighter : MonoBehaviour {

	public GameObject explosion;
	private float currentSoundTime;
	private bool wasPlaying;
	
	public AudioClip soundFalling;
	public AudioClip soundExplosion;
	
	public Vector3 velocityFighter;
 

	void Update (){
		// Euler step: at 60 fps the velocity gains about 0.163 downward per frame, so the nose
		// tips further down the longer it falls.
		Vector3 gravity = new Vector3( 0, -9.8f, 0 );
		velocityFighter += gravity * Time.deltaTime;
		transform.position = transform.position + (velocityFighter * Time.deltaTime);
		transform.LookAt( transform.position + velocityFighter );
	}

	void SetVelocity (Vector3 vel)
	{
		velocityFighter = vel;
	}

	public void DestroyFighter (int timeOut)
	{
		Invoke("Explode", timeOut);
		Invoke("PlaySoundFalling", 0.5f);
	}

	void PlaySoundFalling (){
		if(soundFalling){
		
			audio.clip = soundFalling;
			
			if(GlobalData.gOptionSoundFX!=0){
				audio.Play();
				Debug.Log("sound falling");
			}
		}
	}

	void Explode ()
	{
		Instantiate(explosion, transform.position, transform.rotation);
		DestroyNow();
	}
	
	void DestroyNow ()
	{
		ParticleEmitter particle = GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
		if(particle) particle.emit = false;
		DestroyObject(gameObject);
	}
	
	void OnApplicationPause(bool pauseStatus){
		
		//Pause sound in pgone
		if(pauseStatus){
			currentSoundTime = audio.time;
			wasPlaying = audio.isPlaying ;
		}else{
			if(wasPlaying) audio.Play();
			audio.time = currentSoundTime;
		}
	}			
}
