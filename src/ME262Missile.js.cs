/*
 * Moves a missile in a straight line at the velocity set through SetVelocity and checks each frame
 * whether it has passed oTarget. If SetResult marked it a hit, passing the target spawns the
 * explosion, damages a random propeller of the target and destroys the missile; otherwise it flies
 * on until the timeOut kill.
 */
using System;
using UnityEngine;

[Serializable()]
public class ME262Missile : MonoBehaviour
{
	public	GameObject	explosion;
	
	public	float	timeOut	=	8;
	public	Transform	oTarget;
	public	PropellerControl	oPropellerControl;
	public	bool	isTargetPlayer	=	false;
	public	bool	missileResult	=	false;
	
	
	public	AudioClip	soundMissile;
	public	AudioClip	soundExplode;
	
	private	Vector3	velProjectile;
	
	public	virtual	void	Start ()
	{
		if (audio)
		{
			audio.clip	=	soundMissile;
			if (GlobalData.gOptionSoundFX	!=	0)
			{
				audio.Play();
			}
		}
		// oTarget must be assigned through SetTarget before Start runs, since its PropellerControl
		// is looked up here.
		oPropellerControl	=	(PropellerControl)oTarget.GetComponent(typeof(PropellerControl));
		Invoke("Kill", timeOut);
	}
	
	public	virtual	void	SetTarget (Transform	target	)
	{
		oTarget	=	target;
	}
	
	
	public	virtual	void	SetVelocity (Vector3	vel	)
	{
		velProjectile	=	vel;
	}
	
	
	public	virtual	void	Update ()
	{
		transform.Translate((velProjectile	*	Time.deltaTime), Space.World);
		if (oTarget)
		{
			Vector3	direction;
			direction	=	(oTarget.position	-	transform.position);
			// A negative dot product means the target is now behind the direction of travel; the
			// target is dropped either way, so this runs once.
			if (Vector3.Dot(velProjectile, direction)	<	0)
			{
				if (missileResult)
				{
					Explode();
				}
				oTarget	=	null;
			}
		}
	}
	
	public	virtual	void	SetResult (bool	result	)
	{
		missileResult	=	result;
	}
	
	
	public	virtual	void	Explode ()
	{
		UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
		PropellerGotDamaged();
		Kill();
	}
	
	
	public	virtual	void	Kill ()
	{
		if (GlobalData.gOptionSoundFX	!=	0)
		{
			audio.PlayOneShot(soundExplode);
		}
		UnityEngine.Object.DestroyObject(gameObject);
	}
	
	
	public	virtual	void	PropellerGotDamaged ()
	{
		if (oPropellerControl)
		{
			int	i;
			i	=	UnityEngine.Random.Range(0, 4);
			oPropellerControl.SetDamaged(i);
			oPropellerControl.KillItself();
		}
	}
	
	
	public	virtual	void	Main (
		)
	{
	}
}
