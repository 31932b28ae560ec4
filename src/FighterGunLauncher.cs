/*
 * Fires a fighter's guns and missile on request. Fire records a bullet limit and starts one
 * FireOneShot for each fireRate interval due. Each shot spawns a projectile at every present
 * launcher until curBulletCount passes the limit, which InitCurBulletCount resets. FireMissile
 * spawns a missile and hands it its target plus the flag from SetMissileResult. MuzzleFlash is a
 * separate one-second coroutine that flickers the flash renderers.
 */
using UnityEngine;
using System.Collections;

public class FighterGunLauncher : MonoBehaviour {
	
	public Transform leftLauncher;
	public Transform rightLauncher;
	public Transform missileLauncher;
	
	//flash
	public Renderer leftMuzzleFlash ;
	public Renderer rightMuzzleFlash ;
	private int totalMuzzleFlash = 4;
	public Renderer[] muzzleFlash = new Renderer[4];
	
	
	//fire
	public bool bFireGun;
	public bool bFireMissile;
	
	//DelayFire
	private float fireRate = 0.1f;
	public Transform projectile ;
	public Transform missile ;
	
	public int speed = 80;

	public AudioClip soundGunFire;
	
	private float nextFireTime = 0;
	private int m_LastFrameShot = -1;
	
	//add --- set count to bullet emit
	public int limitBulletCount;
	public int curBulletCount = 1;
	
	//Fighter's missile destroy or not
	public bool missileDestroy = false;
	
	void Start () {
		
		if(audio){
			audio.volume = 0.2f;
			audio.clip = soundGunFire; 
		}
		
		// The inspector value of speed is replaced by the global bullet speed at start.
		speed = (int)GlobalData.gFightersBulletSpeed;
		
		//hide the muzzleFlash
		if(leftMuzzleFlash) leftMuzzleFlash.enabled = false;
		if(rightMuzzleFlash) rightMuzzleFlash.enabled = false;
		
	} 
	
	void SetSoundGunFire(string soundPath)
	{
		soundGunFire = Resources.Load(soundPath ,typeof(AudioClip)) as AudioClip;
	}

	IEnumerator MuzzleFlash (){
		
		float startTime = Time.time;
		bool isEnable = true;
		
		// Toggles every fireRate/2 = 0.05 s for one second. That gives about 20 toggles, and the
		// gun sound plays on the visible half, about ten times.
		while ( (Time.time - startTime) < 1 ) {	
			isEnable = !isEnable;
			
			if(leftMuzzleFlash){
				if(isEnable) leftMuzzleFlash.transform.localRotation = Quaternion.AngleAxis( Random.value*360, Vector3.forward );
				leftMuzzleFlash.enabled = isEnable;
			}
			
			if(rightMuzzleFlash){
				if(isEnable) rightMuzzleFlash.transform.localRotation = Quaternion.AngleAxis( Random.value*360, Vector3.forward );
				rightMuzzleFlash.enabled = isEnable;
			}
			
			
			if(isEnable && soundGunFire && GlobalData.gOptionSoundFX!=0 ) audio.PlayOneShot(soundGunFire);
			yield return new WaitForSeconds (fireRate/2);
	 	}
		
		if(leftMuzzleFlash) leftMuzzleFlash.enabled = false;
		if(rightMuzzleFlash) rightMuzzleFlash.enabled = false;
		
	}
	
	void Fire ( int count ){
		
		limitBulletCount = count;
		
		// If more than one interval has passed since the last scheduled shot, the schedule
		// restarts one frame back, so only one shot fires. With fireRate 0.1, time 5.0 and
		// nextFireTime 4.0, one shot fires and nextFireTime becomes about 5.08.
		if( Time.time - fireRate > nextFireTime){
			nextFireTime = Time.time - Time.deltaTime;
		}
		
		while (nextFireTime < Time.time){
			StartCoroutine(FireOneShot());
			nextFireTime += fireRate;
		}
		
		Debug.LogError("fire");
	}
	
	IEnumerator FireOneShot (){
	
		// curBulletCount starts at 1, so a limit of N allows N shots before InitCurBulletCount is
		// needed.
		if(curBulletCount<=limitBulletCount){
			//fire gun left
			if(leftLauncher){
				Vector3 vel = leftLauncher.TransformDirection (Vector3.forward);
				Transform o = Instantiate(projectile,leftLauncher.position, leftLauncher.rotation) as Transform;
				
				// The left bullet adds gOurForceSpeed along world forward to its
				// launcher-direction speed. The right bullet uses speed along its launcher's
				// forward only.
				vel = (vel.normalized * speed) + GlobalData.gOurForceSpeed*Vector3.forward;
				o.SendMessage("SetVelocity" , vel );
			}
			
			//fire gun right
			if(rightLauncher){
				Vector3 vel2 = rightLauncher.TransformDirection (Vector3.forward);
				Transform o2 = Instantiate(projectile,rightLauncher.position, rightLauncher.rotation) as Transform;
				o2.SendMessage("SetVelocity" , rightLauncher.TransformDirection ( new Vector3(0,0,speed) ) );
			}
			
			m_LastFrameShot = Time.frameCount;
			this.enabled = true;
	
			
			curBulletCount++;
			
			if(soundGunFire && GlobalData.gOptionSoundFX!=0) audio.PlayOneShot(soundGunFire);
			
			Debug.LogError("fire one shot");
		}
		
		yield return null;
	}

	void SetMissileResult (bool result){
		missileDestroy = result;
	}
	
	void FireMissile ( Transform target ){
		//fire missile
		if(missileLauncher){
			Vector3 vel = missileLauncher.TransformDirection (Vector3.forward);
			Transform o = Instantiate(missile,missileLauncher.position, missileLauncher.rotation) as Transform;
			
			// Result and target are broadcast before the velocity is set, so the missile holds
			// both before it moves.
			o.BroadcastMessage("SetResult" , missileDestroy );
			o.BroadcastMessage("SetTarget" , target );
				
			o.SendMessage("SetVelocity" , missileLauncher.TransformDirection ( new Vector3(0,0,GlobalData.gFightersMissileSpeed) ) );
		}
	}
	
	void InitCurBulletCount(){
		curBulletCount = 1;
	}

}
