/*
 * Second gun of a two-gun setup, firing only on the turns its GunLauncher parent leaves to it.
 * Turns pass through the shared GlobalData.gGunIndex: this gun fires while it is false and flips
 * it to true afterwards. Both guns pace shots on the same GlobalData.gNextFireTime. Heat, jamming,
 * recoil and flash follow the parent's rules but keep their own temperature and jam state, while
 * the jam table in GlobalData.gGunJamming is read here and refreshed by the parent. Bullets are
 * drawn through the parent's ChildGunFire rather than here.
 */
using UnityEngine;

[System.Serializable]
public class GunLauncherChild : MonoBehaviour
{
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
    public Transform projectile;

    int speed = 80;
    float flightSpeed;

    float nextReduceTempTime;

    // Unity2.x replacement for iPhone's "framecount" hack
    private int m_LastFrameShot = -1;
    /// <summary>
    /// Separate from the parent's heat, but both guns write GlobalData.gGunTemperature, so readers
    /// such as GunTemperatureUpdate see whichever gun wrote last.
    /// </summary>
    float gunTemperature;
    bool gunShootable = true;
    bool gunAvailable = true;
    int limitedGunTemp = 200;
    float bulletTempRate;
    GunLauncher parentGun;
    public GameObject oParentGun;

    float recoil = 1.0f;
    public AudioClip soundFire;
    public AudioClip soundJammingFire;
    public bool jammingText = false;
    public GUIStyle fontBebasNenue16;

    void Start()
    {
        soundFire = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire, typeof(AudioClip));
        soundJammingFire = (AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Gun_Jamming, typeof(AudioClip));
        hitParticles = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
        gunTransform = this.transform.parent;
        if (hitParticles)
            hitParticles.emit = false;
        fireRate = GlobalData.gPlayerFireRate;
        recoil = GlobalData.gPlayerGunRecoil;
        flightSpeed = GlobalData.gOurForceSpeed;
        // oParentGun is used here without a null check, so it must be assigned before Start runs.
        parentGun = (GunLauncher)oParentGun.GetComponent(typeof(GunLauncher));
    }

    public virtual void CheckGunStatus()
    {
        GlobalData.gGunAvailable = gunAvailable;
        GlobalData.gGunTemperature = gunTemperature;
    }

    void Update()
    {
        if (gunTemperature >= 0)
            gunShootable = true;
        if (gunTemperature >= limitedGunTemp)
        {
            gunShootable = false;
            gunTransform.localEulerAngles = Vector3.zero;
        }

    }

    public virtual void SetFlashForBulletType()
    {
        if (GlobalData.gBulletAPI108)
        {
            muzzleFlash = API108Flash;
            basicFlash.enabled = false;
            API99Flash.enabled = false;
            API108Flash.enabled = true;
            if (GetComponent<AudioSource>())
                GetComponent<AudioSource>().volume = 1.0f;
            if (PlayerData.GetUpgradeBulletDamageStatus())
                muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Effect/FX_Gun_Fire3_UG_Front1", typeof(Texture2D)));
            else
                muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Effect/FX_Gun_Fire3_Front1", typeof(Texture2D)));
        }
        else if (GlobalData.gBulletAPI99)
        {
            muzzleFlash = API99Flash;
            basicFlash.enabled = false;
            API99Flash.enabled = true;
            API108Flash.enabled = false;
            // Unlike the parent, volume here steps down with the bullet type: 1.0 for API108, 0.9
            // for API99 and 0.8 for basic.
            if (GetComponent<AudioSource>())
                GetComponent<AudioSource>().volume = 0.9f;
            if (PlayerData.GetUpgradeBulletDamageStatus())
                muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Effect/FX_Gun_Fire2_UG_Front1", typeof(Texture2D)));
            else
                muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Effect/FX_Gun_Fire2_Front1", typeof(Texture2D)));
        }
        else
        {
            muzzleFlash = basicFlash;
            basicFlash.enabled = true;
            API99Flash.enabled = false;
            API108Flash.enabled = false;
            if (GetComponent<AudioSource>())
                GetComponent<AudioSource>().volume = 0.8f;
            if (PlayerData.GetUpgradeBulletDamageStatus())
                muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Effect/FX_Gun_Fire_UG_Front1", typeof(Texture2D)));
            else
                muzzleFlash.materials[1].SetTexture("_MainTex", (Texture2D)Resources.Load("Textures/Effect/FX_Gun_Fire_Front1", typeof(Texture2D)));
        }
    }

    void LateUpdate()
    {
        // Unlike the parent, this does not rebuild GlobalData.gGunJamming; the child relies on the
        // parent's LateUpdate for it.
        SetFlashForBulletType();
        recoil = GlobalData.CheckRecoil();
        fireRate = GlobalData.CheckPlayerFireRate();

        //turn flashes on using the framecount thing
        if (muzzleFlash)
            if (m_LastFrameShot == Time.frameCount)
            {
                muzzleFlash.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                muzzleFlash.enabled = true;
            }
            else
            {
                muzzleFlash.enabled = false;
                enabled = false;
            }
    }

    public virtual void Fire()
    {
        if (gunTemperature >= limitedGunTemp)
            return;
        
        if (gunShootable)
        {
		    // With 0 bullets left this returns silently; only the parent shows the no-bullets
		    // warning.
		    var x = GlobalData.GetBulletsLeft();
            if(x==0)
                return;
            
            gunTransform.localRotation = Quaternion.Slerp(gunTransform.localRotation, Quaternion.identity, 0.5f);


            // Same catch-up rule as the parent: a timer that is more than fireRate stale restarts
            // one frame back, so a pause never releases a burst of shots.
            if (!(Time.time - fireRate <= GlobalData.gNextFireTime))
                GlobalData.gNextFireTime = Time.time - Time.deltaTime;

            // keep firing until we used up the fire time
            var i = false;
            // Runs only on the child's turn, while gGunIndex is false. The first pass fires or
            // plays the jam click, flips the index to true and adds fireRate, and then the loop
            // ends, so each call gives at most one shot.
            while (GlobalData.gNextFireTime < Time.time && !GlobalData.gGunIndex)
{
                if (i == false)
                {
                    if (gunAvailable)
                    {
                        FireOneShot();
                        i = true;
                        // Lets the parent record the bullet use through GlobalData.UseGunBullets,
                        // since this class never calls it itself.
                        parentGun.ChildGunFire();
                    }
                    else
                    {
                        if (GlobalData.gOptionSoundFX != 0) GetComponent<AudioSource>().PlayOneShot(soundJammingFire);
                    }

                    GlobalData.gGunIndex = !GlobalData.gGunIndex;
                }
                GlobalData.gNextFireTime += fireRate;
            }
        }
    }

    public virtual void FireOneShot()
    {

        // Sets the recoil pose: up 1.5 degrees and sideways by a random amount within plus or
        // minus recoil. Fire slerps it halfway back toward straight on each call.
        var oneShotRecoil = new Vector3(-1.5f, Random.Range(-recoil, recoil), 0);
        gunTransform.localEulerAngles = oneShotRecoil;

        // Spawns the projectile directly rather than in a coroutine. Velocity is local forward at
        // GlobalData.CheckBulletSpeed in world space, plus flightSpeed on world z. Example: speed
        // 80 facing world +x with flightSpeed 20 gives (80,0,20).
        var bullet = (Transform)Instantiate(projectile, transform.position, transform.rotation);
        var bulletSpeed = this.transform.TransformDirection(new Vector3(0, 0, GlobalData.CheckBulletSpeed()));
        bulletSpeed.z += flightSpeed;
        bullet.SendMessage("SetVelocity", bulletSpeed);

        //mark the render for the flash so it will get enabled during LateUpdate()
        m_LastFrameShot = Time.frameCount;
        // enable the script to make sure LateUpdate() will get called for the flash game object the next frame
        enabled = true;


        // handle temperature

        bulletTempRate = GlobalData.CheckBulletTempRate();
        // Heat per shot is scaled by at most one oil rate, checked in the order small, large,
        // cash.
        if (GlobalData.gItemOilSmall)
            bulletTempRate *= GlobalData.gItemOilSmallRate;
        else if (GlobalData.gItemOilLarge)
            bulletTempRate *= GlobalData.gItemOilLargeRate;
        else if (GlobalData.gItemOilCash)
            bulletTempRate *= GlobalData.gItemOilCashRate;

        // Example: a rate of 12 taking the temperature from 145 to 157 lands above 149, so the
        // roll uses entry 3.
        gunTemperature += bulletTempRate;
        GlobalData.gGunTemperature = gunTemperature;

        // Bands ending at 49, 99 and 149, plus the band below limitedGunTemp, pick entries 0 to 3.
        // A temperature of 0 or less, or of 200 and above, skips the roll.
        if (gunTemperature > 0 && gunTemperature <= 49)
        {
            BoltRandom((int)GlobalData.gGunJamming[0]);
        }
        else if (gunTemperature > 49 && gunTemperature <= 99)
        {
            BoltRandom((int)GlobalData.gGunJamming[1]);
        }
        else if (gunTemperature > 99 && gunTemperature <= 149)
        {
            BoltRandom((int)GlobalData.gGunJamming[2]);
        }
        else if (gunTemperature > 149 && gunTemperature < limitedGunTemp)
        {
            BoltRandom((int)GlobalData.gGunJamming[3]);
        }


        if (soundFire && GlobalData.gOptionSoundFX != 0) GetComponent<AudioSource>().PlayOneShot(soundFire);
    }

    public virtual void ReduceGunTemperature()
    {
        gunTransform.localEulerAngles = Vector3.zero;

        if (gunTemperature > 0)
        {
            // With this catch-up rule, at most one cooling step is applied by the first call after
            // a long pause.
            if (!(Time.time - reduceTemperatureRate <= nextReduceTempTime))
                nextReduceTempTime = Time.time - Time.deltaTime;

            // Drops 3 per reduceTemperatureRate seconds. The temperature is clamped to 0 after the
            // loop, and the clamped value is written to GlobalData.
            while (nextReduceTempTime < Time.time && gunTemperature > 0)
            {
                gunTemperature -= 3;
                GlobalData.gGunTemperature = gunTemperature;
                nextReduceTempTime += reduceTemperatureRate;
                if (gunTemperature < limitedGunTemp)
                    gunShootable = true;
            }
            if (gunTemperature <= 0)
                gunTemperature = 0;
            GlobalData.gGunTemperature = gunTemperature;
        }
    }

    public virtual void BoltRandom(int percentage){
        // Draws 0 to 999, and a jam needs a draw at most percentage. Example: percentage 50 jams
        // on 51 of 1000 draws, 5.1%.
        var boltNumber = UnityEngine.Random.Range(0, 1000);
        if(boltNumber <= percentage){
            gunTransform.localEulerAngles = Vector3.zero;
            gunAvailable = false;
            GlobalData.gGunAvailable = gunAvailable;

            // Cash oil clears every jam. Otherwise a jam clears only while gItemOil is above 0,
            // and if not it lasts until SetGunAvilable is called.
            if(!GlobalData.gItemOilCash){
                if(GlobalData.gItemOil>0)
                    UseItemOil();		
                }
            else
                UseItemOil();		
            }
        }

    public virtual void UseItemOil()
    {
        gunAvailable = true;
        GlobalData.gGunAvailable = gunAvailable;
        // Runs on each automatic clear, so the count drops by one even when the cash oil flag
        // triggered it.
        GlobalData.gItemOil--;
        GlobalData.gItemOilUsed=true;
        Debug.Log("Player had item oil, and used it automatically. left " + GlobalData.gItemOil.ToString());
    }

    public virtual void SetGunAvilable()
    {
        gunAvailable = true;
        GlobalData.gGunAvailable = gunAvailable;
    }
}
