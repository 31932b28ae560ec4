/*
 * Fires twin-bullet volleys from up to three turrets toward a target point and shows muzzle
 * flashes for the frame of firing. FireGun stores the target and raises bDoneFire. Fire checks
 * that flag, aims each assigned turret, spawns a bullet pair per turret through InsBullets,
 * records the frame, re-enables the component and clears the flag. LateUpdate compares that frame
 * with the current one to show or hide the flash renderers, and switches the component off once a
 * frame passes without a shot, so it idles until the next Fire.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class OurForcesLauncher : MonoBehaviour
{
    // Aiming
    public Vector3 oTarget;
    public Transform oTopTurret;
    public Transform oBallTurret;
    public Transform oTailTurret;

    // How many shots per second
    float fireRate = 0.1f;

    // The other prefabs we use
    public Transform projectile;

    // Bullet speed
    public float speed = 0;

    // The next time to fire

    float nextFireTime = 0.0f;

    // Last frame on which the player shot.
    int m_LastFrameShot = -1;
    /// <summary>
    /// Flash renderers, two per turret; each one is optional and skipped when unassigned.
    /// </summary>
    public Renderer topLeft;
    public Renderer topRight;
    public Renderer ballLeft;
    public Renderer ballRight;
    public Renderer tailLeft;
    public Renderer tailRight;

    /// <summary>
    /// Arms Fire: Fire does nothing while this is false and clears it after one volley.
    /// </summary>
    public bool bDoneFire = false;

    // Use this for initialization
    public void Start()
    {
        speed = GlobalData.gFightersBulletSpeed;
    }

    
    #region Fire Gun
   
    /// <summary>
    /// Fire clears bDoneFire on its first call, so the loop makes one pass and the coroutine ends
    /// after one frame, giving one volley per call unless the flag is raised again in between.
    /// </summary>
    public IEnumerator FireGun(Vector3 target)
	{
		 oTarget = target;
		 bDoneFire = true;
		
	 	while(bDoneFire)
        {
			Fire();
			 yield return null;
		}
		
	}
	
    #endregion 

    // Update is called once per frame
    public void LateUpdate()
    {
        // Each block shows its flash with a random roll about the forward axis when Fire ran this
        // frame; otherwise it hides the flash and disables the component, which stops LateUpdate
        // until Fire sets enabled back to true.
        if (topLeft)
        {
            // If the player fired this frame, show some flashes.
            if (m_LastFrameShot == Time.frameCount)
            {
                topLeft.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                topLeft.enabled = true;
            }
            else
            {
                topLeft.enabled = false;
                enabled = false;
            }
        }

        if (topRight)
        {
            // If the player fired this frame, show some flashes.
            if (m_LastFrameShot == Time.frameCount)
            {
                topRight.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                topRight.enabled = true;
            }
            else
            {
                topRight.enabled = false;
                enabled = false;
            }
        }

        if (ballLeft)
        {
            // If the player fired this frame, show some flashes.
            if (m_LastFrameShot == Time.frameCount)
            {
                ballLeft.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                ballLeft.enabled = true;
            }
            else
            {
                ballLeft.enabled = false;
                enabled = false;
            }
        }
            

        if (ballRight)
        {
            // If the player fired this frame, show some flashes.
            if (m_LastFrameShot == Time.frameCount)
            {
                ballRight.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                ballRight.enabled = true;
            }
            else
            {
                ballRight.enabled = false;
                enabled = false;
            }
        }

        if (tailLeft)
        {
            // If the player fired this frame, show some flashes.
            if (m_LastFrameShot == Time.frameCount)
            {
                tailLeft.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                tailLeft.enabled = true;
            }
            else
            {
                tailLeft.enabled = false;
                enabled = false;
            }
        }

        if (tailRight)
        {
            // If the player fired this frame, show some flashes.
            if (m_LastFrameShot == Time.frameCount)
            {
                tailRight.transform.localRotation = Quaternion.AngleAxis(Random.value * 360, Vector3.forward);
                tailRight.enabled = true;
            }
            else
            {
                tailRight.enabled = false;
                enabled = false;
            }
        }
    
    }

  
	public void Fire()
	{
        // A broadcast Fire that arrives without FireGun having armed the flag spawns nothing.
        if (!bDoneFire)
            return;

		if(oTopTurret)
		{
            oTopTurret.LookAt(oTarget);
            StartCoroutine(InsBullets(oTopTurret));
		}
		

		if(oBallTurret)
		{
            oBallTurret.LookAt(oTarget);
            StartCoroutine(InsBullets(oBallTurret));
		}
		

		if(oTailTurret)
		{
            oTailTurret.LookAt(oTarget);
            StartCoroutine(InsBullets(oTailTurret));
		}
		
        // LateUpdate runs later in the same frame, so it sees this frame number and shows the
        // flashes.
        m_LastFrameShot = Time.frameCount;
        enabled = true;

		bDoneFire = false;
	}

    /// <summary>
    /// Spawns two projectiles 0.2 units either side of the turret along world x, not turret-local
    /// x. Both take the turret's rotation and get speed along the turret's forward axis via
    /// SetVelocity. Its only yield is yield break, so all of this happens inside the StartCoroutine
    /// call.
    /// </summary>
    public IEnumerator InsBullets(Transform turret)
    {
        Vector3 BulletRightPos = turret.position;
        BulletRightPos.x = turret.position.x + 0.2f;
        Transform bulletRight = Instantiate(projectile, BulletRightPos, turret.rotation) as Transform;
        bulletRight.SendMessage("SetVelocity", turret.TransformDirection(new Vector3(0, 0, speed)));

        Vector3 BulletLeftPos = turret.position;
        BulletLeftPos.x = turret.position.x - 0.2f;
        Transform bulletLeft = Instantiate(projectile, BulletLeftPos, turret.rotation) as Transform;
        bulletLeft.SendMessage("SetVelocity", turret.TransformDirection(new Vector3(0, 0, speed)));

        yield break;
    }
}
