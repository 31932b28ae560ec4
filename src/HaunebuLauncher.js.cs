/*
 * Fires timed volleys when Fire is broadcast, capping each volley at the count passed in until
 * InitCurBulletCount resets it, and lights the muzzle flashes only in frames where a shot went
 * out.
 */
using System;
using UnityEngine;

[Serializable()]
public class HaunebuLauncher : MonoBehaviour
{
	public	float	fireRate;
	public	float	nextFireTime;
	public	int	m_LastFrameShot	=	-1;
	public	int	limitBulletCount;
	public	int	curBulletCount	=	1;
	public	Renderer[]	muzzleFlash;
	
	public	AudioClip	soundGunFire;
	
	public	virtual	void	Start ()
	{
		soundGunFire	=	(AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_KSK80_Rapid_Fire, typeof(AudioClip));
	}
	
	public	virtual	void	Fire (int	count	)
	{
		limitBulletCount	=	count;
		// After a pause longer than fireRate, the schedule restarts one frame back, so one shot
		// fires now instead of a catch-up burst; shots then follow every fireRate seconds.
		if (!((Time.time	-	fireRate)	<=	nextFireTime))
		{
			nextFireTime	=	Time.time	-	Time.deltaTime;
		}
		while (nextFireTime	<	Time.time)
		{
			FireOneShot();
			nextFireTime	+=	fireRate;
		}
	}
	
	
	public	virtual	void	LateUpdate ()
	{
		int	i;
		if (m_LastFrameShot	==	Time.frameCount)
		{
			i	=	0;
			while (i	<	8)
			{
				muzzleFlash[i].enabled	=	true;
				i++;
			}
		}
		else
		{
			i	=	0;
			while (i	<	8)
			{
				muzzleFlash[i].enabled	=	false;
				i++;
			}
			// Disabling stops LateUpdate until FireOneShot enables the component again.
			enabled	=	false;
		}
	}
	
	public	virtual	void	FireOneShot ()
	{
		// curBulletCount starts at 1, so a limit of 4 allows four shots.
		if (curBulletCount	>	limitBulletCount)
		{
			return;
		}
		m_LastFrameShot	=	Time.frameCount;
		enabled	=	true;
		curBulletCount++;
		if (soundGunFire	&&	GlobalData.gOptionSoundFX	!=	0)
		{
			audio.PlayOneShot(soundGunFire);
		}
	}
	
	public	virtual	void	InitCurBulletCount ()
	{
		curBulletCount	=	1;
	}
	
	public	virtual	void	Main (
		)
	{
	}
	
	public	HaunebuLauncher ()
	{
		fireRate	=	0.2f;
		muzzleFlash	=	new Renderer[8];
	}
}
