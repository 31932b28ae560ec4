/*
 * Moves a fired bullet with slowly decaying velocity. On its first trigger hit while the game is
 * still running, it applies gun damage to what it hit and removes itself. Start first widens the
 * hit sphere by a multiplier chosen from difficulty, level, bullet type and upgrade.
 */
using UnityEngine;

[System.Serializable]
public class Projectile : MonoBehaviour
{
    public Transform explosion;
    public Transform expSmoke;
    public SphereCollider bodyCollider;

    public Vector3 vecVelocity;

    public void Start()
    {
        // Multipliers for the three bullet types: index 0 plain, 1 gBulletAPI99, 2 gBulletAPI108.
        // Easy, and Normal up to level 6, use 16 for all three; Hard uses 4, 6 and 8.
        float[] arrSkill = new float[3];
        arrSkill[0] = 2;
        arrSkill[1] = 4;
        arrSkill[2] = 8;

        if (GlobalData.gDifficulty == 0)  //  0=Easy, 1=Normal, 2=Hard
        {
            arrSkill[0] = 16;
            arrSkill[1] = 16;
            arrSkill[2] = 16;
        }
        else if (GlobalData.gDifficulty == 1)
        {
            if (GlobalData.gCurPlayLevel <= 6)
            {
                arrSkill[0] = 16;
                arrSkill[1] = 16;
                arrSkill[2] = 16;
            }
            else if (GlobalData.gCurPlayLevel <= 12)
            {
                arrSkill[0] = 6;
                arrSkill[1] = 6;
                arrSkill[2] = 8;
            }
            else
            {
                arrSkill[0] = 4;
                arrSkill[1] = 6;
                arrSkill[2] = 8;
            }
        }
        else
        {
            arrSkill[0] = 4;
            arrSkill[1] = 6;
            arrSkill[2] = 8;
        }


        // check have item Upgrade Bullets (+shoot)
        if (ItemUpgrade.CheckUpgradeBulletsBox())
        {
            // Doubles each value but caps it at 16, so Easy stays at 16 while Hard with API99 goes
            // from 6 to 12.
            for (int i = 0; i < 3; i++)
            {
                arrSkill[i] = arrSkill[i] * 2;
                if (arrSkill[i] > 16)
                    arrSkill[i] = 16;
            }
        }


        // If both bullet flags are set, no branch matches and the radius stays as authored.
        if ((!GlobalData.gBulletAPI99) && (!GlobalData.gBulletAPI108))
            bodyCollider.radius = bodyCollider.radius * arrSkill[0];
        else if ((GlobalData.gBulletAPI99) && (!GlobalData.gBulletAPI108))
            bodyCollider.radius = bodyCollider.radius * arrSkill[1];
        else if ((!GlobalData.gBulletAPI99) && (GlobalData.gBulletAPI108))
            bodyCollider.radius = bodyCollider.radius * arrSkill[2];
    }

    public void Update()
    {
        // Loses about 20% of its speed per second; at a deltaTime of 0.02, each frame keeps 0.996
        // of it.
        vecVelocity *= 1 - 0.2f * Time.deltaTime;
        transform.Translate(vecVelocity * Time.deltaTime,Space.World);
    }


    public void SetVelocity(Vector3 vecVel)
    {
        vecVelocity = vecVel;
    }


    public void OnTriggerEnter(Collider collision)
    {
        //  TakeDamage

        if (!GlobalData.gGameEnd)
        {
            float damageTemp = GlobalData.CheckPlayerGunDamage();

            // damage upgrade item
            damageTemp = ItemUpgrade.CheckUpgradeBulletsDamage(damageTemp);

            // DontRequireReceiver lets hits on objects without ApplyDamage pass quietly.
            collision.SendMessage("ApplyDamage", damageTemp, SendMessageOptions.DontRequireReceiver);


            //  Effect collision object (delete)
            damageTemp = 0;
            if (explosion && expSmoke)
            {
                Transform thisExplosion = (Transform)Instantiate(explosion, transform.position, Quaternion.identity);
                // Parented to the hit object so the explosion moves with it. It spawns only when
                // both prefabs are set, though only explosion is instantiated.
                thisExplosion.parent = collision.transform;
            }

            Destroy(gameObject);
        }
    }
}
