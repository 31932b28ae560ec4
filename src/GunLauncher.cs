/*
 * Fires the player's main gun and models barrel heat and jamming, publishing its state through
 * GlobalData for other scripts. Fire paces shots on the shared GlobalData.gNextFireTime and, when
 * twoGuns is set, takes turns with a GunLauncherChild through GlobalData.gGunIndex. FireOneShot
 * spawns a projectile, adds heat and rolls a jam chance picked by heat band. ReduceGunTemperature
 * cools the barrel, and UseItemOil or SetGunAvilable clear a jam. LateUpdate refreshes fire rate,
 * recoil and the jam table, shows the muzzle flash only on a shot's frame, and otherwise disables
 * the component until FireOneShot re-enables it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GunLauncher: MonoBehaviour {
	public Transform gunTransform;
	public Joystick boltTouchpad;
	public float reduceTemperatureRate = 1.0f;
	public float range = 100.0f;
	public float fireRate = 0.2f;
	public float force = 10.0f;
	public float damage = 5.0f;
	float reloadTime;
	ParticleEmitter hitParticles;
	public Renderer basicFlash;
	public Renderer API99Flash;
	public Renderer API108Flash;

	public Renderer muzzleFlash;
	public GameObject projectile;
	int speed = 80;
	float recoil = 1.0f;
	float flightSpeed;
	float bulletsLeft;
	int totalBullets;
	float nextReduceTempTime;

    // Unity2.x replacement for iPhone's "framecount" hack
    private int m_LastFrameShot = -1;
	/// <summary>
	/// Barrel heat, raised by each shot and lowered by ReduceGunTemperature, which clamps it at 0;
	/// at limitedGunTemp (200) or above, Fire does nothing.
	/// </summary>
	float gunTemperature;
	bool gunShootable = true;
	bool gunAvailable = true;
	int limitedGunTemp = 200;
	float bulletTempRate;
	public bool twoGuns = false;
	public int basicBullets;
	public AudioClip soundFire;
	public AudioClip soundJammingFire;
	
	void Start () {
	    soundFire = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire,typeof(AudioClip));
        soundJammingFire = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Gun_Jamming,typeof(AudioClip));
        hitParticles = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
		gunTransform = this.transform.parent;
		if ( hitParticles ) 
			hitParticles.emit = false;
		
		fireRate = GlobalData.gPlayerFireRate;
        recoil = GlobalData.gPlayerGunRecoil;
        speed = (int)GlobalData.CheckBulletSpeed();
        bulletTempRate = GlobalData.CheckBulletTempRate();
        flightSpeed = GlobalData.gOurForceSpeed;
		GlobalData.gGunAvailable = gunAvailable;
		GlobalData.gGunTemperature = gunTemperature;
		// Creates a throwaway projectile at (500,500,500), hands it to
		// GlobalData.PreloadGameObject and destroys it within the same call.
		GameObject p = (GameObject)Instantiate(projectile,new Vector3(500,500,500),transform.rotation);
		GlobalData.PreloadGameObject(p);
        Destroy(p);

		GlobalData.PreloadGameObject(this.gameObject);
		}
		

	public virtual void CheckGunStatus () {
    	GlobalData.gGunAvailable = gunAvailable;
        GlobalData.gGunTemperature = gunTemperature;
		
		InGameWarningMsg msg = (InGameWarningMsg)GameObject.Find("PlayerGUI/WarningWindow").GetComponent("InGameWarningMsg");
		msg.ResetWarning();
		}
		
	public virtual void ChildGunFire () {
		// Called by GunLauncherChild after it fires, so the parent's bulletsLeft takes the value
		// returned by GlobalData.UseGunBullets for the child's shot too.
		bulletsLeft = GlobalData.UseGunBullets();
		}	
	
	
	void Update () {
        // The first check turns firing back on whenever the temperature is 0 or more; the second
        // turns it off again at limitedGunTemp and straightens the gun. Unity skips Update while
        // LateUpdate has disabled this component.
        if(gunTemperature>=0)
		    gunShootable=true;
    	if(gunTemperature>=limitedGunTemp){
	    	gunShootable=false;
	    	gunTransform.localEulerAngles = Vector3.zero;
	    	}
	}
	
	public virtual void SetFlashForBulletType () {
		// API108 takes priority over API99, and with neither flag set the basic flash is used.
		// Only the chosen renderer stays enabled, and its second material gets the upgraded or
		// plain flash texture depending on PlayerData's damage upgrade.
		if(GlobalData.gBulletAPI108){
			muzzleFlash = API108Flash;
			basicFlash.enabled=false;
			API99Flash.enabled=false;
			API108Flash.enabled=true;
			if(GetComponent<AudioSource>())
				GetComponent<AudioSource>().volume=1.0f;

			if(PlayerData.GetUpgradeBulletDamageStatus())
				muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D) Resources.Load("Textures/Effect/FX_Gun_Fire3_UG_Front1", typeof(Texture2D)));
			else
				muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D) Resources.Load("Textures/Effect/FX_Gun_Fire3_Front1", typeof(Texture2D)));
			}
		else if (GlobalData.gBulletAPI99){
			muzzleFlash = API99Flash;
			basicFlash.enabled=false;
			API99Flash.enabled=true;
			API108Flash.enabled=false;
			if(GetComponent<AudioSource>())
				GetComponent<AudioSource>().volume=1.0f;
				
			if(PlayerData.GetUpgradeBulletDamageStatus())
				muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D) Resources.Load("Textures/Effect/FX_Gun_Fire2_UG_Front1", typeof(Texture2D)));
			else
				muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D) Resources.Load("Textures/Effect/FX_Gun_Fire2_Front1", typeof(Texture2D)));
            }
		else{
			muzzleFlash = basicFlash;
			basicFlash.enabled=true;
			API99Flash.enabled=false;
			API108Flash.enabled=false;
			if(GetComponent<AudioSource>())
				GetComponent<AudioSource>().volume=1.0f;

			if(PlayerData.GetUpgradeBulletDamageStatus())
				muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D) Resources.Load("Textures/Effect/FX_Gun_Fire_UG_Front1", typeof(Texture2D)));
			else
				muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D) Resources.Load("Textures/Effect/FX_Gun_Fire_Front1", typeof(Texture2D)));
            }
        }

	void LateUpdate () {
		SetFlashForBulletType();
		recoil = GlobalData.CheckRecoil();
		fireRate = GlobalData.CheckPlayerFireRate();
		// GunLauncherChild reads GlobalData.gGunJamming without ever setting it, so this line
		// keeps the table current for both guns.
		GlobalData.gGunJamming = GlobalData.CheckGunJamming();	
		
		//turn flashes on using the framecount thing
		if(muzzleFlash)
			if(m_LastFrameShot == Time.frameCount){
				muzzleFlash.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
				muzzleFlash.enabled = true;		
				}
			else{
				muzzleFlash.enabled = false;
				enabled = false;
				}
		}

	public virtual void Fire (){
    	if(gunTemperature>=limitedGunTemp)
    		return;

		if(gunShootable){
			bulletsLeft = GlobalData.GetBulletsLeft();
			if(bulletsLeft==0){
				InGameWarningMsg msg = (InGameWarningMsg)GameObject.Find("PlayerGUI/WarningWindow").GetComponent("InGameWarningMsg");
                msg.NoBullets();
				return;
				}
				
			gunTransform.localRotation = Quaternion.Slerp(gunTransform.localRotation, Quaternion.identity, 0.5f); 

			// If the shared fire timer is more than fireRate behind now, it restarts one frame
			// back. Example: with fireRate 0.2, now 10.0, timer 9.5 and a 0.02 frame, the timer
			// becomes 9.98, the loop runs once and leaves it at 10.18.
			if(!(Time.time - fireRate <= GlobalData.gNextFireTime))
				GlobalData.gNextFireTime = Time.time - Time.deltaTime;

			// keep firing until we used up the fire time
			var i=false;
			// The i flag lets at most one shot out per call; any extra passes only advance the
			// timer.
			while(GlobalData.gNextFireTime < Time.time && bulletsLeft!=0 ) {
			    // With two guns, a false gGunIndex is the child's turn, so the parent stops here.
			    // After its own shot or jam click, it flips the index to hand the next turn over.
			    if( twoGuns && !GlobalData.gGunIndex )
			        return;
			    if( twoGuns ){
                        if(i==false){
                            if(gunAvailable){
                                FireOneShot();
                                i=true;
                                }
                            else {
                                if(GlobalData.gOptionSoundFX != 0 ) GetComponent<AudioSource>().PlayOneShot(soundJammingFire);
                                }
                            GlobalData.gGunIndex = !GlobalData.gGunIndex;
			                }
                        }
			        else{
                        if(gunAvailable){
                            if(i==false){
				                FireOneShot();
				                 i=true;
                                }
                            }
                        else {
                            if(GlobalData.gOptionSoundFX != 0 ) GetComponent<AudioSource>().PlayOneShot(soundJammingFire);
                            }
                        }
			    GlobalData.gNextFireTime += fireRate;
			    }
			}

		}
	
	public virtual void FireOneShot(){

		// Kicks the gun up by a fixed 1.5 degrees on x and sideways by a random amount within plus
		// or minus recoil on y. Fire eases it halfway back toward straight on each later call.
		var oneShotRecoil = new Vector3(-1.5f, Random.Range(-recoil, recoil), 0);
		gunTransform.localEulerAngles = oneShotRecoil;

		StartCoroutine(InstantiateBullet());
		
		var x = GlobalData.UseGunBullets();
		
		//mark the render for the flash so it will get enabled during LateUpdate()
		m_LastFrameShot = Time.frameCount;
		// enable the script to make sure LateUpdate() will get called for the flash game object the next frame
		enabled = true;
		
		
		// handle temperature
		
		bulletTempRate = GlobalData.CheckBulletTempRate();
		// Only the first oil flag that is set scales the heat per shot, checked in the order
		// small, large, cash.
		if(GlobalData.gItemOilSmall)
		    bulletTempRate *= GlobalData.gItemOilSmallRate;
		else if(GlobalData.gItemOilLarge)
		    bulletTempRate *= GlobalData.gItemOilLargeRate;
        else if(GlobalData.gItemOilCash)
            bulletTempRate *= GlobalData.gItemOilCashRate;
        
		gunTemperature += bulletTempRate;
		GlobalData.gGunTemperature = gunTemperature;
		
		// The new temperature picks the jam chance: above 0 up to 49 uses entry 0, up to 99 entry
		// 1, up to 149 entry 2, and below 200 entry 3. At 200 or more no roll is made.
		if( gunTemperature>0 && gunTemperature<=49){
			BoltRandom((int)GlobalData.gGunJamming[0]);
			}
		else if(gunTemperature>49 && gunTemperature<=99){
			BoltRandom((int)GlobalData.gGunJamming[1]);
			}
		else if(gunTemperature>99 && gunTemperature<=149){
			BoltRandom((int)GlobalData.gGunJamming[2]);
			}
		else if(gunTemperature>149 && gunTemperature<limitedGunTemp){
			BoltRandom((int)GlobalData.gGunJamming[3]);
			}

		if(GetComponent<AudioSource>() && GlobalData.gOptionSoundFX != 0 )
            GetComponent<AudioSource>().PlayOneShot(soundFire);
		}

	public virtual IEnumerator InstantiateBullet(){
		GameObject bullet = (GameObject)Instantiate(projectile, transform.position, transform.rotation);
		// Speed is local forward times GlobalData.CheckBulletSpeed, turned into world space, and
		// then flightSpeed is added to the world z axis. Example: a gun facing world +z with speed
		// 80 and flightSpeed 20 gives (0,0,100).
		var bulletSpeed = this.transform.TransformDirection(new Vector3(0,0,GlobalData.CheckBulletSpeed()));
		bulletSpeed.z += flightSpeed;
		bullet.SendMessage( "SetVelocity", bulletSpeed);
		yield break;
		}

	
	public virtual void ReduceGunTemperature () {
	
	gunTransform.localEulerAngles = Vector3.zero;
	
		if(gunTemperature>0){
			if(!(Time.time - reduceTemperatureRate <= nextReduceTempTime))
				nextReduceTempTime = Time.time - Time.deltaTime;

			// Removes 3 per elapsed reduceTemperatureRate seconds, using the same catch-up rule as
			// Fire. Example: with rate 1.0 and temperature 10, successive seconds of calls give 7,
			// 4, 1 and then -2, which the clamp below turns into 0.
			while(nextReduceTempTime < Time.time && gunTemperature > 0 ) {
				gunTemperature -= 3;
				GlobalData.gGunTemperature = gunTemperature;
				nextReduceTempTime += reduceTemperatureRate; 
				if(gunTemperature<limitedGunTemp)
				    gunShootable = true;
				}	
				
			if(gunTemperature<=0)
			    gunTemperature=0;
			GlobalData.gGunTemperature = gunTemperature;
			}
		}

	
	public virtual void BoltRandom (int percentage){
		// Integer Range(0, 1000) yields 0 to 999, and a jam happens when the draw is at most
		// percentage, so the chance is (percentage+1)/1000. Example: 20 jams on 21 of 1000 draws,
		// about 2.1%.
		var boltNumber = UnityEngine.Random.Range(0, 1000);
		  		
		if( boltNumber <= percentage){
		    gunTransform.localEulerAngles = Vector3.zero;
			gunAvailable = false;
			GlobalData.gGunAvailable = gunAvailable;

            // Oil clears a jam at once: always when gItemOilCash is set, and otherwise only while
            // gItemOil is above 0. With neither, the gun stays jammed until SetGunAvilable is
            // called.
            if(!GlobalData.gItemOilCash){
                if(GlobalData.gItemOil>0)
                    UseItemOil();		
                }
            else
                UseItemOil();		
			}
		}

	public virtual void UseItemOil(){
		gunAvailable = true;
		GlobalData.gGunAvailable = gunAvailable;
		GlobalData.gItemOil--;
		GlobalData.gItemOilUsed=true;
		Debug.Log("Player had item oil, and used it automatically. left "+ GlobalData.gItemOil.ToString() );
		}
		
	public virtual void SetGunAvilable(){
		gunAvailable = true;
		GlobalData.gGunAvailable = gunAvailable;
		}
	}
