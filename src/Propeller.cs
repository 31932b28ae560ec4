/*
 * Spins a propeller about the world Z axis through its position; once bDamaged is set, it turns on
 * smoke and slows the spin to a stop.
 */
using UnityEngine;

[System.Serializable]
public class Propeller : MonoBehaviour
{
    public ParticleEmitter oFluffySmoke;

    public float rotateSpeed = 1000;
    public float damagedSpeed;
    public bool bDamaged;
    public int iTest;

    public void Start()
    {

        if (oFluffySmoke)
        {
            oFluffySmoke.enabled = false;
        }
        // The spin-down starts from the speed held at Start.
        damagedSpeed = rotateSpeed;
    }

    public void Update()
    {
        if (bDamaged)
            Damaged();
        else
            Rotate();
    }

    public void Rotate()
    {
        transform.RotateAround(transform.position, Vector3.forward, Time.deltaTime * rotateSpeed);
    }

    public void Damaged()
    {
        // iTest makes the smoke switch on only on the first damaged frame.
        if (iTest < 1)
        {
            if (oFluffySmoke) oFluffySmoke.enabled = true;
            iTest++;
        }
        //  rotate to zero
        damagedSpeed -= Time.deltaTime * 90;
        if (damagedSpeed <= 0)
        {
            damagedSpeed = 0;

            //  wind round
            if (oFluffySmoke)
            {
                oFluffySmoke.minEnergy = 0;
                oFluffySmoke.maxEnergy = 0;
            }

        }
        transform.RotateAround(transform.position, Vector3.forward, Time.deltaTime * damagedSpeed);
    }
}
