/*
 * Tracks a plane's propellers and runs its death. KillItself detaches a non-player plane, shows
 * its explosion, gives it a rigidbody moving along world +Z at the game speed, and Update then
 * points it along its velocity. Explode waits another timeOut before DestroyNow swaps in the final
 * explosion, so with the default of 5 the plane goes after 10 seconds. For the player, Update
 * instead asks the parent to kill the player once below y -100.
 */
using UnityEngine;

[System.Serializable]
public class PropellerControl : MonoBehaviour
{
    public bool isPlayer ;  //  for Fix level 103 

    public Transform[] oPropeller;
    public Propeller[] oPropellerControl;
    public GameObject explosion;
    public GameObject finalExplosion;

    public float timeOut;

    public int iTotalPropellers;
    private int iTemp;

    public bool isFalling;

    public AudioClip soundFalling;

    /// <summary>
    /// Defaults to four propeller slots; values set in the inspector replace them.
    /// </summary>
    public PropellerControl()
    {
        timeOut = 5;
        oPropeller = new Transform[4];
        oPropellerControl = new Propeller[4];
    }

    public void Start()
    {
        soundFalling = (AudioClip)Resources.Load(WelriNorFilePath.SoundFxB17CrashDown, typeof(AudioClip));

        explosion.active = false;

        // oPropellerControl must be at least as long as oPropeller, and every slot must hold a
        // Propeller.
        iTotalPropellers = oPropeller.Length;
        iTemp = 0;
        while (iTemp < iTotalPropellers)
        {
            oPropellerControl[iTemp] = (Propeller)oPropeller[iTemp].GetComponent(typeof(Propeller));
            iTemp++;
        }

    }

    public void Update()
    {
        if (isFalling)
        {
            Vector3 vecVelocity = rigidbody.velocity.normalized;
            transform.LookAt(transform.position + vecVelocity);
        }

        if (isPlayer) //  for Fix level 103 
            if (transform.position.y <= -100)
                transform.parent.SendMessage("KillPlayer");

    }

    /// <summary>
    /// Clearing the slot makes a second call for the same index do nothing.
    /// </summary>
    public void SetDamaged(int iCur)
    {
        if (oPropeller[iCur] != null)
        {
            oPropellerControl[iCur].bDamaged = true;
            oPropeller[iCur] = null;
        }
    }

    public void KillItself()
    {
        if (!isPlayer)
        {
            transform.parent = null;

            explosion.active = true;

            if (!gameObject.rigidbody)
                gameObject.AddComponent(typeof(Rigidbody));

            // add velocity use game speed
            rigidbody.velocity = new Vector3(0, 0, 1).normalized * GlobalData.gOurForceSpeed;

            Invoke("Explode", timeOut);
            isFalling = true;
        }
    }

    public void Explode()
    {
        Invoke("DestroyNow", timeOut);
    }

    public void DestroyNow()
    {
        Object thisExp = Instantiate(finalExplosion, transform.position, transform.rotation);
        DestroyObject(gameObject);
    }
}
