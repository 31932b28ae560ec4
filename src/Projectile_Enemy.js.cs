/*
 * Moves the projectile in world space by velProjectile per second, using the velocity given
 * through SetVelocity.
 */
using System;
using UnityEngine;

[Serializable()]
public class Projectile_Enemy : MonoBehaviour
{
	public	Vector3	velProjectile;
	
	public	virtual	void	Update ()
	{
		transform.Translate((velProjectile	*	Time.deltaTime), Space.World);
	}
	
	public	virtual	void	SetVelocity (
			Vector3	vel	)
	{
		velProjectile	=	vel;
	}
	
	
	
	public	virtual	void	Main (
		)
	{
	}
}
