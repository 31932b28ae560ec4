/*
 * Drives one enemy craft through a status machine run from Update: start waits until startTime,
 * search picks a destination, move flies there, attack broadcasts Fire to the launchers, and
 * explode spawns the blast and reports the kill. Reaching a destination stops the craft, resets
 * the launchers' bullet counts, rolls fighterAccuracy to damage oOurForces and shows the direction
 * briefing. After timeOut seconds, StatusWaiting sends the craft back to search. Start combines
 * proximity, gun type and difficulty scaling before fHealthLimited is captured, because the health
 * bar is drawn as a fraction of that value. ApplyDamage lowers fHealth and can force explode.
 */
using System;
using UnityEngine;

[Serializable()]
public class HaunebuFlight : MonoBehaviour
{
	public	int	startTime;
	public	int	horAngle;
	public	int	verAngle;
	public	GUITexture	oHealthBarBG;
	public	GUITexture	oHealthBar;
	public	Transform	oExplosion;
	public	Transform	oOurForces;
	public	Transform	oStartPos;
	public	GUIText	autoBriefingText;
	public	GUITexture	itemTelescope;
	/// <summary>
	/// Distance from oStartPos at which the craft first appears, copied from GlobalData in Start.
	/// </summary>
	public	float	availableRange	=	0.0f;
	/// <summary>
	/// Length of each move leg from oStartPos, set by SetHaunebu from the proximity tier.
	/// </summary>
	public	float	shootRange	=	0.0f;
	public	float	dist	=	0.0f;
	public	float	timeOut	=	0;
	public	float	haunebuSpeed	=	0;
	public	float	fHealth	=	0;
	public	float	fHealthLimited;
	public	float	healthFraction;
	public	float	healthGUIWidth;
	public	float	fighterProximity;
	/// <summary>
	/// Percent chance, 0 to 100, that an arrival deals damage; it is cast to int for
	/// ProbabilityOfAttackSuccess.
	/// </summary>
	public	float	fighterAccuracy	=	1;
	public	float	fighterApplyDamageRate;
	public	int	attackType;
	public	int	gunType;
	public	float	gunDamage;
	public	float	realDamage;
	public	int	bulletsCount;
	public	bool	didAttack	=	false;
	public	Vector3	vecDestination;
	/// <summary>
	/// State read by CheckStatus each frame; Update, ApplyDamage and the StatusWaiting timer also
	/// write it.
	/// </summary>
	public	HaunebuStatus	curStatus	=	(HaunebuStatus.start);
	public	int	curTime;
	public	Vector3	startPos;
	public	int	curHorAngle;
	public	int	curVerAngle;
	public	float	speed;
	public	AudioClip	soundBriefing;
	public	AudioClip	soundEngine;
	
	public	Transform	oGameSystem;
	public	GameSystem	gameSystem;
	
	/// <summary>
	/// True until the start state fires; the health bar is not updated while it holds.
	/// </summary>
	public	bool	bWaiting	=	true;
	
	public	Transform	smoke;
	public	Transform	attackedSmoke;
	
	private	float	destroyTimeOut	=	3;
	
	/// <summary>
	/// Cleared on the first explode frame, so the explosion and kill report happen once and
	/// StatusWaiting no longer returns to search.
	/// </summary>
	private	bool	bAlive	=	true;
	
	private	float	difficultyHPRate	=	1.0f;
	private	float	difficultySpeedRate	=	1.0f;
	private	float	difficultyDamageRate	=	1.0f;
	
	public	virtual	void	Start ()
	{
		timeOut	=	5;
		fHealth	=	5400;
		fHealth	=	GlobalData.gHealthHaunebu;
		speed	=	GlobalData.gSpeed_Haunebu;
		soundBriefing	=	(AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Briefing, typeof(AudioClip));
		soundEngine	=	(AudioClip)Resources.Load(WelriNorFilePath.Sound_Fx_Haunebu_Engine, typeof(AudioClip));
		if (audio)
		{
			audio.clip	=	soundEngine;
			audio.loop	=	true;
			audio.playOnAwake	=	false;
			if (GlobalData.gOptionSoundFX	!=	0)
			{
				audio.Play();
			}
		}
		availableRange	=	GlobalData.gFighterAvailableRange;
		// Order matters: SetDifficultyStat scales the gunDamage set by SetFighterGunType, and the
		// fHealth and speed loaded above.
		SetHaunebu(fighterProximity);
		SetFighterGunType(gunType);
		SetDifficultyStat();
		if (!oGameSystem)
		{
			if (GameObject.FindWithTag("GameSystem"))
			{
				oGameSystem	=	GameObject.FindWithTag("GameSystem").transform;
			}
		}
		gameSystem	=	(GameSystem)oGameSystem.GetComponent(typeof(GameSystem));
		
		// Captured after difficulty scaling, so a full bar means the scaled maximum health.
		fHealthLimited	=	fHealth;
		// Full pixel width of the bar; Update shrinks the bar from this value each frame.
		healthGUIWidth	=	oHealthBar.pixelInset.width;
	}
	
	
	/// <summary>
	/// Maps a proximity tier to shot range, accuracy and damage rate; from 0.25 to 1.75 the range
	/// grows by 80 per 0.25 step (80 up to 560) while accuracy and damage rate fall. A value that
	/// matches no tier exactly falls back to the 1.0 tier and logs an error.
	/// </summary>
	public	virtual	void	SetHaunebu (float	proximity	)
	{
		if (proximity	==	0.1f)
		{
			shootRange	=	32;
			fighterAccuracy	=	99;
			fighterApplyDamageRate	=	1.0f;
		}
		else
		{
			if (proximity	==	0.25f)
			{
				shootRange	=	80;
				fighterAccuracy	=	95;
				fighterApplyDamageRate	=	0.95f;
			}
			else
			{
				if (proximity	==	0.5f)
				{
					shootRange	=	160;
					fighterAccuracy	=	85;
					fighterApplyDamageRate	=	0.9f;
				}
				else
				{
					if (proximity	==	0.75f)
					{
						shootRange	=	240;
						fighterAccuracy	=	75;
						fighterApplyDamageRate	=	0.8f;
					}
					else
					{
						if (proximity	==	1)
						{
							shootRange	=	320;
							fighterAccuracy	=	60;
							fighterApplyDamageRate	=	0.7f;
						}
						else
						{
							if (proximity	==	1.25f)
							{
								shootRange	=	400;
								fighterAccuracy	=	50;
								fighterApplyDamageRate	=	0.65f;
							}
							else
							{
								if (proximity	==	1.5f)
								{
									shootRange	=	480;
									fighterAccuracy	=	45;
									fighterApplyDamageRate	=	0.6f;
								}
								else
								{
									if (proximity	==	1.75f)
									{
										shootRange	=	560;
										fighterAccuracy	=	35;
										fighterApplyDamageRate	=	0.55f;
									}
									else
									{
										shootRange	=	320;
										fighterAccuracy	=	60;
										fighterApplyDamageRate	=	0.7f;
										Debug.LogError("fighter proximity error!");
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Type 1 gives 200 damage and type 2 gives 600, both with 4 bullets per volley; any other type
	/// zeroes damage and bullets and logs an error.
	/// </summary>
	public	virtual	void	SetFighterGunType (int	type	)
	{
		gunType	=	type;
		if (gunType	==	1)
		{
			gunDamage	=	200;
			bulletsCount	=	4;
		}
		else
		{
			if (gunType	==	2)
			{
				gunDamage	=	600;
				bulletsCount	=	4;
			}
			else
			{
				gunDamage	=	0;
				bulletsCount	=	0;
				Debug.LogError("gun type error!");
			}
		}
	}
	
	
	public	virtual	void	Update ()
	{
		// Rotation is forced to identity every frame, keeping the craft level whatever the
		// rigidbody does.
		transform.rotation	=	Quaternion.identity;
		curTime	=	(int)Time.timeSinceLevelLoad;
		CheckStatus(curStatus);
		if (!bWaiting)
		{
			// Example: healthGUIWidth 200 and fHealth at 60% of fHealthLimited give a bar 120
			// pixels wide; Clamp01 keeps the width within 0 to 200 once health goes negative.
			healthFraction	=	Mathf.Clamp01(fHealth	/	fHealthLimited);
			Rect	healthInset	=	oHealthBar.pixelInset;
			healthInset.xMax	=	healthInset.xMin	+	(healthGUIWidth	*	healthFraction);
			oHealthBar.pixelInset	=	healthInset;
		}
		// Checked here as well as in ApplyDamage, so health lowered through the public field also
		// leads to explode.
		if (fHealth	<=	0)
		{
			curStatus	=	(HaunebuStatus.explode);
		}
	}
	
	
	public	virtual	void	CheckStatus (HaunebuStatus	cur	)
	{
		switch (cur)
		{
			case HaunebuStatus.start:
				// curTime is whole seconds since level load, so startTime is compared in seconds.
				if (curTime	>=	startTime)
				{
					oHealthBarBG.enabled	=	true;
					oHealthBar.enabled	=	true;
					bWaiting	=	false;
					// Pitch is applied first, then the angles are read back before yaw is set, so
					// yaw is written over the angles Unity reports after the pitch change.
					Vector3	startAngles	=	oStartPos.eulerAngles;
					startAngles.x	=	verAngle;
					oStartPos.eulerAngles	=	startAngles;
					startAngles	=	oStartPos.eulerAngles;
					startAngles.y	=	horAngle;
					oStartPos.eulerAngles	=	startAngles;
					// The spawn point lies availableRange along oStartPos's new forward direction.
					startPos	=	oStartPos.position	+	(oStartPos.forward	*	availableRange);
					transform.position	=	startPos;
					curHorAngle	=	horAngle;
					curVerAngle	=	verAngle;
					curStatus	=	(HaunebuStatus.search);
				}
				break;
			// Lasts one frame: picks a destination and moves straight on to move.
			case HaunebuStatus.search:
				bWaiting	=	false;
				SetNextPosition();
				curStatus	=	(HaunebuStatus.move);
				break;
			case HaunebuStatus.move:
				bWaiting	=	false;
				dist	=	Vector3.Distance(transform.position, vecDestination);
				MoveHaunebu();
				// Arrival threshold is 5 units; the steps below run once per leg because the state
				// then changes to attack.
				if (dist	<=	5.0f)
				{
					rigidbody.velocity	=	(rigidbody.velocity.normalized	*	0);
					// Resets every launcher's count to 1, so each gets a fresh volley of
					// bulletsCount shots.
					transform.BroadcastMessage("InitCurBulletCount");
					if (ProbabilityOfAttackSuccess((int)fighterAccuracy))
					{
						// Example: gun type 2 at proximity 0.5 deals 600 × 0.9 = 540 at damage
						// rate 1.0; gunDamage already carries the difficulty scaling from Start.
						realDamage	=	gunDamage	*	fighterApplyDamageRate;
						ApplyBrokenWinDamage(realDamage);
					}
					AutoBriefing();
					// StatusWaiting returns to search after timeOut, which is 5 seconds from
					// Start, so the attack state lasts that long.
					Invoke("StatusWaiting", timeOut);
					curStatus	=	(HaunebuStatus.attack);
				}
				break;
			case HaunebuStatus.attack:
				bWaiting	=	false;
				// Sent every frame of the attack state; the launchers' own fire rate and bullet
				// limit decide how many shots actually go out.
				transform.BroadcastMessage("Fire", bulletsCount);
				break;
			case HaunebuStatus.explode:
				bWaiting	=	false;
				if (bAlive)
				{
					rigidbody.velocity	=	(rigidbody.velocity.normalized	*	0);
					Transform	objClone;
					objClone	=	(Transform)GameObject.Instantiate(oExplosion, transform.position, transform.rotation);
					// Parented so the explosion moves with the falling craft.
					objClone.parent	=	transform;
					gameSystem.GetDestroyedFighter(0, true, false);
					gameSystem.SetGoalStatus();
					// Hands this craft to FollowObject, which moves the chase camera to it.
					GlobalData.gCurFallingFighter	=	transform;
					bAlive	=	false;
				}
				break;
			default:
				Debug.LogError("haunebu status error!");
				curStatus	=	(HaunebuStatus.start);
				break;
		}
	}
	
	
	
	/// <summary>
	/// Integer Random.Range excludes 100, so the roll is 0 to 99 and a percentage of 85 succeeds on
	/// 85 of 100 values; 0 never succeeds and 100 always does.
	/// </summary>
	public	virtual	bool	ProbabilityOfAttackSuccess (int	percentage	)
	{
		int	success;
		success	=	UnityEngine.Random.Range(0, 100);
		return success	<	percentage;
	}
	
	
	
	/// <summary>
	/// Damage is sent only when oOurForces is assigned; otherwise the hit is dropped.
	/// </summary>
	public	virtual	void	ApplyBrokenWinDamage (float	dmg	)
	{
		if (oOurForces)
		{
			Debug.LogWarning("ApplyBrokenWinDamage, " + transform.name + " in ourforces");
			oOurForces.SendMessage("ApplyDamagePlayerB17", dmg);
		}
	}
	
	
	
	/// <summary>
	/// Invoked by timer from the move state; once the craft is dead it leaves the explode state in
	/// place.
	/// </summary>
	public	virtual	void	StatusWaiting ()
	{
		if (bAlive)
		{
			curStatus	=	(HaunebuStatus.search);
		}
	}
	
	
	/// <summary>
	/// Turns the current heading by ±30 or ±60 degrees and picks a pitch from a fixed set of seven
	/// values that does not depend on the previous pitch; the destination is shootRange along the
	/// resulting forward direction.
	/// </summary>
	public	virtual	void	SetNextPosition ()
	{
		int	nextHorAngle;
		int	nextVerAngle;
		nextHorAngle	=	UnityEngine.Random.Range(0, 4);
		nextVerAngle	=	UnityEngine.Random.Range(0, 7);
		if (nextHorAngle	==	0)
		{
			nextHorAngle	=	curHorAngle	+	60;
		}
		else
		{
			if (nextHorAngle	==	1)
			{
				nextHorAngle	=	curHorAngle	+	30;
			}
			else
			{
				if (nextHorAngle	==	2)
				{
					nextHorAngle	=	curHorAngle	-	30;
				}
				else
				{
					if (nextHorAngle	==	3)
					{
						nextHorAngle	=	curHorAngle	-	60;
					}
					else
					{
						Debug.LogError("nextHorAngle error!");
					}
				}
			}
		}
		// Wraps overflow, e.g. 330 + 60 = 390 becomes 30.
		if (nextHorAngle	>=	360)
		{
			nextHorAngle	-=	360;
		}
		// Wraps below 0, e.g. 30 - 60 = -30 becomes 330.
		if (nextHorAngle	<	0)
		{
			nextHorAngle	+=	360;
		}
		// 315 to 345 equal -45 to -15, so the pitch spans ±45 degrees in 15-degree steps.
		if (nextVerAngle	==	0)
		{
			nextVerAngle	=	45;
		}
		else
		{
			if (nextVerAngle	==	1)
			{
				nextVerAngle	=	30;
			}
			else
			{
				if (nextVerAngle	==	2)
				{
					nextVerAngle	=	15;
				}
				else
				{
					if (nextVerAngle	==	3)
					{
						nextVerAngle	=	0;
					}
					else
					{
						if (nextVerAngle	==	4)
						{
							nextVerAngle	=	315;
						}
						else
						{
							if (nextVerAngle	==	5)
							{
								nextVerAngle	=	330;
							}
							else
							{
								if (nextVerAngle	==	6)
								{
									nextVerAngle	=	345;
								}
								else
								{
									Debug.LogError("nextVerAngle error!");
								}
							}
						}
					}
				}
			}
		}
		Vector3	nextAngles	=	oStartPos.eulerAngles;
		nextAngles.x	=	nextVerAngle;
		oStartPos.eulerAngles	=	nextAngles;
		nextAngles	=	oStartPos.eulerAngles;
		nextAngles.y	=	nextHorAngle;
		oStartPos.eulerAngles	=	nextAngles;
		curHorAngle	=	nextHorAngle;
		curVerAngle	=	nextVerAngle;
		// Measured from oStartPos's position rather than from the craft's.
		vecDestination	=	oStartPos.position	+	(oStartPos.forward	*	shootRange);
	}
	
	
	/// <summary>
	/// Sets the velocity toward vecDestination at constant speed, recomputing the direction each
	/// frame so the craft stays on course.
	/// </summary>
	public	virtual	void	MoveHaunebu ()
	{
		Vector3	vel;
		vel	=	rigidbody.velocity;
		vel	=	(vecDestination	-	transform.position).normalized	*	speed;
		rigidbody.velocity	=	vel;
	}
	
	
	
	/// <summary>
	/// Health may go negative; any value at or below 0 switches to explode. The smoke effect is
	/// spawned once, on the first hit, and parented so it follows the craft.
	/// </summary>
	public	virtual	void	ApplyDamage (float	damage	)
	{
		Debug.LogWarning("damage: " + damage + ", fHealth: " + fHealth);
		fHealth	-=	damage;
		if (fHealth	<=	0)
		{
			curStatus	=	(HaunebuStatus.explode);
		}
		if (!attackedSmoke && smoke)
		{
			attackedSmoke	=	(Transform)Instantiate(smoke, transform.position, Quaternion.identity);
			attackedSmoke.parent	=	transform;
		}
	}
	
	
	
	/// <summary>
	/// Difficulty levels 0, 1 and 4 use base stats, 2 and 5 a middle tier, and 3 and 6 the highest;
	/// any other value falls back to base.
	/// </summary>
	public	virtual	void	SetDifficultyStat ()
	{
		switch (GlobalData.gDifficulty)
		{
			case 0:
			case 1:
			case 4:
				difficultyHPRate	=	1.0f;
				difficultySpeedRate	=	1.0f;
				difficultyDamageRate	=	1.0f;
				break;
			case 2:
			case 5:
				difficultyHPRate	=	1.2f;
				difficultySpeedRate	=	1.15f;
				difficultyDamageRate	=	1.1f;
				break;
			case 3:
			case 6:
				difficultyHPRate	=	1.4f;
				difficultySpeedRate	=	1.3f;
				difficultyDamageRate	=	1.2f;
				break;
			default:
				difficultyHPRate	=	1.0f;
				difficultySpeedRate	=	1.0f;
				difficultyDamageRate	=	1.0f;
				break;
		}
		// Example: fHealth 1000, gFighterStatRate 1 and difficulty 3 give 1000 × 1 × 1.4 = 1400;
		// gunDamage is scaled by the damage rate alone, not by gFighterStatRate.
		fHealth	=	fHealth	*	GlobalData.gFighterStatRate	*	difficultyHPRate;
		speed	=	speed	*	GlobalData.gFighterStatRate	*	difficultySpeedRate;
		gunDamage	*=	difficultyDamageRate;
	}
	
	
	public	virtual	void	DestroyNow ()
	{
		UnityEngine.Object.DestroyObject(gameObject);
	}
	
	
	/// <summary>
	/// Plays the briefing sound and shows the direction message for 3 seconds; with the telescope
	/// item, the pitch is appended and the telescope icon is shown too.
	/// </summary>
	public	virtual	void	AutoBriefing ()
	{
		int	autoBriefAngle;
		if (autoBriefingText)
		{
			if (audio && GlobalData.gOptionSoundFX	!=	0)
			{
				audio.PlayOneShot(soundBriefing);
			}
			// Integer division turns the heading into a value from 1 to 12: 90 gives 3, 330 gives
			// 11 and 0 becomes 12.
			autoBriefAngle	=	curHorAngle	/	30;
			if (autoBriefAngle	==	0)
			{
				autoBriefAngle	=	12;
			}
			autoBriefingText.enabled	=	true;
			if (GlobalData.gItemTelescope)
			{
				itemTelescope.enabled	=	true;
				autoBriefingText.text	=	MessageLoader.GetCommonMessage(60) + autoBriefAngle.ToString() + MessageLoader.GetCommonMessage(59) + curVerAngle.ToString();
			}
			else
			{
				autoBriefingText.text	=	MessageLoader.GetCommonMessage(60) + autoBriefAngle.ToString() + MessageLoader.GetCommonMessage(59);
			}
			Invoke("HideAutoBriefing", 3);
		}
		else
		{
			Debug.LogWarning("no assigned AutoBriefing GUIText.");
		}
	}
	
	
	public	virtual	void	HideAutoBriefing ()
	{
		autoBriefingText.enabled	=	false;
		itemTelescope.enabled	=	false;
	}
	
	
	public	virtual	void	Main (
		)
	{
	}
	
	/// <summary>
	/// gunType defaults to 1 here, so Start's SetFighterGunType gives 200 damage unless the
	/// inspector sets another type.
	/// </summary>
	public	HaunebuFlight ()
	{
		fighterAccuracy	=	1f;
		attackType	=	1;
		gunType	=	1;
	}
}
