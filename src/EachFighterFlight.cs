/*
 * Runs one enemy fighter in a formation, from setup through its attack runs to its destruction.
 * Start caches references, finds whichever game system component is present and loads the engine
 * sound. Each frame, Update moves the fighter by velocityFighter and steps a state machine: wait,
 * chase, three attack bands that get closer to the target, then three run phases that speed up
 * until the fighter is far enough away to be removed or sent back to waiting. ApplyDamage lowers
 * fHP, and at zero CreateDestroyed swaps in the wreck and reports the kill. The setup calls must
 * come in order: SetFighterSpec overwrites fHP and fSpeed, and SetFighterGunType overwrites
 * gunDamage, so SetDifficultyStat must follow both for its scaling to stay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EachFighterFlight : MonoBehaviour
{
			public Transform oGameSystem;
			public GameObject oFighter;
			/// <summary>
			/// Wreck hierarchy, kept inactive from Start until the kill, then activated, posed like
			/// the live model and unparented so it outlives this object.
			/// </summary>
			public GameObject oDestroyed;
	
			public bool isNormal;
			public bool isBoss;
			public bool isFinal;
	
			public bool isItem;
	
			public bool isBF109G;
			public bool isFW190D;
			public bool isTA152;
			public bool isME262E;
			public bool isBF110G;
	
			/// <summary>
			/// Distance from the target at which runC ends and ReturnFighter runs; InitFighter
			/// copies it from GlobalData.
			/// </summary>
			public float availableRange;
			/// <summary>
			/// SetFighterProximity sets these four distances, and they shrink in order. Crossing
			/// shootRange, shootRange2, shootRange3 and then awayRange moves the fighter from chase
			/// through attackA, attackB and attackC and into the run.
			/// </summary>
			public float shootRange;
			public float shootRange2;
			public float shootRange3;
			public float awayRange;
			/// <summary>
			/// Percent chance per shot, passed to ProbabilityOfAttackSuccess;
			/// fighterApplyDamageRate scales the damage dealt to the player.
			/// </summary>
			public float fighterAccuracy;
			public float fighterApplyDamageRate;
	
			/// <summary>
			/// Chooses the steering used in the attack states: 1 is the straight chase, 2 is the
			/// weave, and 3 and 4 are the spiral with opposite turn direction and radius 1 or 0.5.
			/// </summary>
			public int attackType;
	
			public int gunType;
			public float gunDamage;
			public float realDamage;
			public int bulletsCount;
	
			/// <summary>
			/// Set after the one shot allowed per attack band and cleared at each band change, so a
			/// full pass fires at most three volleys.
			/// </summary>
			public bool didAttack;
	
			public Transform oTarget;
			/// <summary>
			/// Distance to oTarget, refreshed in Update only while a target exists; every state
			/// threshold and the sound range read it.
			/// </summary>
			public float dist;
	
			/// <summary>
			/// Point the fighter turns toward while running away, picked by SetRunDir.
			/// </summary>
			private Vector3 runDir;
			private Vector3 startPos;
			/// <summary>
			/// Local position recorded in Start; a relocated fighter snaps back here before chasing
			/// again.
			/// </summary>
			private Vector3 initPos;
			/// <summary>
			/// World velocity applied in Update. The steering methods rewrite it every frame, and
			/// the wreck inherits it when the fighter dies.
			/// </summary>
			public Vector3 velocityFighter;
	
			public bool isTargetPlayer;
			public int numOfTurning;
			/// <summary>
			/// Allows one R4M missile per pass. It is set by gun type 2, cleared after firing and
			/// set again when a looping fighter returns.
			/// </summary>
			public bool isFiringMissile;
	
			/// <summary>
			/// A waiting fighter starts chasing only once bWaiting is false (AllowToFly) and
			/// bRelocate is true (SetRelocateStatus).
			/// </summary>
			public bool  bRelocate;
			public bool  bWaiting = true;
	
			/// <summary>
			/// Cast to int when passed to the wreck, so 5.0 becomes 5.
			/// </summary>
			public float  deleteTimeOut = 5.0f;
	
			public bool  detachChildren;
			public Transform oFighterExplosion;
	
	
			/// <summary>
			/// Guards Detonate so that hits after fHP reaches zero do not start a second
			/// destruction.
			/// </summary>
			private bool isDetonate;
			private FallingFighter getDestroyed;
			/// <summary>
			/// Code passed to GetDestroyedFighter. SetFighterSpec gives normal models the odd
			/// values 1 to 9 and boss models the even values 2 to 10.
			/// </summary>
			private int fighterType;
	
			/// <summary>
			/// Only one is expected to be set. Kill and goal reports go to the first non-null of
			/// GameSystem, Survival and Training, in that order.
			/// </summary>
			public GameSystem gameSystem;
			public GameSystemSurvival gameSystemSurvival;
			public GameSystemTraining gameSystemTraining;
	
			private bool isDestroyed;
	
			public float  fHP = 10.0f;
			public float fInitHP;
			public float  fSpeed = 1.0f;
			public float  runSpeed = 1.0f;
			public FlightFormStatus curStatus;
			/// <summary>
			/// Random offset from 0 to 99 seconds so that fighters using the weave do not sway in
			/// step.
			/// </summary>
			public float startTime;
			public AudioClip soundFlying;
	
			public FighterForm parentForm;
			public GameObject projectile;
			public bool bStatusRun;
			public bool fighterLoop;
	
			public float  applyDamageTimeOut;
	
			/// <summary>
			/// Set by SetDifficultyStat and used only within that method.
			/// </summary>
			private float difficultyHPRate = 1.0f;
			private float difficultySpeedRate = 1.0f;
			private float difficultyDamageRate = 1.0f;
	
			// gun effect sounds
			private string mg131 = WelriNorFilePath.Sound_Fx_MG131_Rapid_Fire;
			private string mg151 = WelriNorFilePath.Sound_Fx_MG151_Rapid_Fire;
			private string mk108 = WelriNorFilePath.Sound_Fx_MG108_Rapid_Fire;
			private string r4m = string.Empty;
	
			/// <summary>
			/// Muzzle speed of each shot along the fighter's facing, before the force speed is
			/// added.
			/// </summary>
			private float bulletSpeed = 80.0f;
			public Transform smoke;
			public Transform attackedSmoke;
			public Vector3 bulletsVelocity;
			public Transform explosion;
	
			/// <summary>
			/// Damage and sound pairs filled by InitGunInfo and read by SetFighterGunType; KSK80
			/// receives damage only.
			/// </summary>
			public GunType MG131 = new GunType();
			public GunType MG151 = new GunType();
			public GunType MK108 = new GunType();
			public GunType R4M = new GunType();
			public GunType KSK80 = new GunType();
	
			// Use this for initialization
			public void  Start (){
					// Preloads this object and its projectile before any other setup.
					GlobalData.PreloadGameObject(this.gameObject);
					GlobalData.PreloadGameObject(projectile);
			
					audio.volume = 1.0f;
					startTime = UnityEngine.Random.Range(0, 100);
					// Saved before anything moves the fighter, for later relocation.
					initPos = transform.localPosition;
					InitFighter();
					// Reads the target from the parent FighterForm; oTarget stays null if there is
					// no parent, and Update keeps asking.
					AskTarget();
					oDestroyed.SetActiveRecursively(false);
					
					// The tag lookup is a fallback for when oGameSystem was not assigned in the
					// inspector.
					if(oGameSystem == null && GameObject.FindWithTag("GameSystem"))
						oGameSystem = GameObject.FindWithTag("GameSystem").transform;
		
					// Tries GameSystem first, then Survival, and finally Training, which is looked
					// up by its type name.
					gameSystem = oGameSystem.GetComponent(typeof(GameSystem)) as GameSystem;
					if(!gameSystem)
						gameSystemSurvival = oGameSystem.GetComponent(typeof(GameSystemSurvival)) as GameSystemSurvival;
		
					if(!gameSystemSurvival)
					{
						gameSystemTraining = oGameSystem.GetComponent("GameSystemTraining") as GameSystemTraining;
					}
					// FallingFighter on the wreck and FighterForm on the parent are cached here
					// for later calls.
					getDestroyed = oDestroyed.GetComponent(typeof(FallingFighter)) as FallingFighter;
					parentForm = transform.parent.GetComponent("FighterForm") as FighterForm;
					GlobalData.gCurActivatedFighters++;
					
					SetAudioClipPath();
			}
			
			/// <summary>
			/// Picks the looping engine clip from the first model flag that is set; if no flag is
			/// set, it logs an error and soundFlying stays null, so Update never plays it.
			/// </summary>
			public virtual void  SetAudioClipPath()
			{
					if(isBF109G)
						 soundFlying = Resources.Load(WelriNorFilePath.SoundFxBf109Engine, typeof(AudioClip)) as AudioClip;
					else if(isFW190D)
					    soundFlying = Resources.Load(WelriNorFilePath.SoundFxFw190Engine, typeof(AudioClip)) as AudioClip;
					else if(isTA152)
						 soundFlying = Resources.Load(WelriNorFilePath.SoundFxTa152Engine, typeof(AudioClip)) as AudioClip;
					else if(isME262E)
						 soundFlying = Resources.Load(WelriNorFilePath.SoundFxMe262Engine, typeof(AudioClip)) as AudioClip;	
					else if(isBF110G)    
						 soundFlying = Resources.Load(WelriNorFilePath.SoundFxBf109Engine, typeof(AudioClip)) as AudioClip;   		
					else
						 Debug.LogError("no flying sound"); 
			}
			
			public virtual void  InitFighter (){
					availableRange = GlobalData.gFighterAvailableRange;
			}
			
			public virtual void  SetFighterAttackType ( int type  ){
					attackType = type;
			}
			
			/// <summary>
			/// Maps a proximity level onto the attack distances, the hit chance and the damage
			/// scale. Only the exact listed values match; any other value falls back to 160, 60 and
			/// 0.7 and logs an error. For example, 0.5 gives shootRange 80, accuracy 90 and rate
			/// 0.9.
			/// </summary>
			public virtual void  SetFighterProximity ( float proximity  ){
					float curProximity = proximity;
					if(curProximity == 0.1f)
					{		
						shootRange = 16.0f;
						fighterAccuracy = 99;
						fighterApplyDamageRate = 1;
					}
					else if(curProximity == 0.25f)
					{
						shootRange = 40.0f;
						fighterAccuracy = 95;
						fighterApplyDamageRate = 0.95f;
					}
					else if(curProximity == 0.5f)
					{
						shootRange = 80.0f;
						fighterAccuracy = 90;
						fighterApplyDamageRate = 0.9f;
					}
					else if(curProximity == 0.75f)
					{
						shootRange = 120.0f;
						fighterAccuracy = 85;
						fighterApplyDamageRate = 0.85f;
					}
					else if(curProximity == 1.0f)
					{
						shootRange = 160.0f;
						fighterAccuracy = 80;
						fighterApplyDamageRate = 0.8f;
					}
					else if(curProximity == 1.25f)
					{
						shootRange = 200.0f;
						fighterAccuracy = 75;
						fighterApplyDamageRate = 0.75f;
					}
					else if(curProximity == 1.5f)
					{
						shootRange = 240.0f;
						fighterAccuracy = 70;
						fighterApplyDamageRate = 0.7f;
					}
					else if(curProximity == 1.75f)
					{
						shootRange = 280.0f;
						fighterAccuracy = 65;
						fighterApplyDamageRate = 0.65f;
					}
					else if(curProximity == 2.0f)
					{
						shootRange = 320.0f;
						fighterAccuracy = 60;
						fighterApplyDamageRate = 0.6f;
					}
					else if(curProximity == 2.25f)
					{
						shootRange = 360.0f;
						fighterAccuracy = 55;
						fighterApplyDamageRate = 0.55f;
					}
					else if(curProximity == 2.5f)
					{
						shootRange = 400.0f;
						fighterAccuracy = 50;
						fighterApplyDamageRate = 0.5f;
					}
					else
					{
						shootRange = 160.0f;
						fighterAccuracy = 60;
						fighterApplyDamageRate = 0.7f;
						Debug.LogError("fighter proximity error!");
					}
					
					// The later bands come from shootRange: at 80 they are 60 and 40.
					shootRange2 = shootRange * 0.75f;
					shootRange3 = shootRange * 0.5f;
					
					// Continuing the 80 example, the BF110G breaks off at 40 + 5 = 45, while the
					// other models break off at 80 × 0.25 = 20.
					if(isBF110G)
						awayRange = shootRange3 + 5;
					else
						awayRange = shootRange * 0.25f;	
			}
					
			/// <summary>
			/// Fills the weapon table; SetFighterGunType calls it first so the table is always
			/// ready before it is read.
			/// </summary>
			public virtual void  InitGunInfo (){
	
					MG131.damage = 75.0f;
					MG131.sound = mg131;
					MG151.damage = 100.0f;
					MG151.sound = mg151;
					MK108.damage = 137.5f;
					MK108.sound = mk108;
					R4M.damage = 325.0f;	
					R4M.sound = r4m;	
					KSK80.damage = 125.0f;
			}
			
			/// <summary>
			/// Sets the damage per shot and the bullet count for the model's weapon option 1 or 2,
			/// and broadcasts the matching fire sound to the children. Any other type zeroes both
			/// values and logs an error. If neither isNormal nor isBoss is set, nothing is assigned
			/// beyond gunType.
			/// </summary>
			public virtual void  SetFighterGunType ( int type  ){
					InitGunInfo();
					gunType = type;
					
					// Within a branch, every model flag that is set is checked in turn, so a later
					// flag overwrites an earlier one.
					if(isNormal)
					{
						if(isBF109G)
							if(gunType == 1)
							{
									gunDamage = MG131.damage;
									bulletsCount = 8;
									gameObject.BroadcastMessage("SetSoundGunFire", MG131.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MG151.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}
					    
						if(isFW190D)
							if(gunType == 1)
							{
									gunDamage = MG131.damage;
									bulletsCount = 8;
									gameObject.BroadcastMessage("SetSoundGunFire", MG131.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MG151.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}
					
						if(isTA152)
							if(gunType == 1)
							{
									gunDamage = MG151.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MK108.damage;
									bulletsCount = 4;
									gameObject.BroadcastMessage("SetSoundGunFire", MK108.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}	
						
						if(isME262E)
							if(gunType == 1)
							{
									gunDamage = MK108.damage;
									bulletsCount = 4;
									gameObject.BroadcastMessage("SetSoundGunFire", MK108.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = R4M.damage;
									bulletsCount = 1;
									isFiringMissile = true;
									gameObject.BroadcastMessage("SetSoundGunFire", R4M.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}			
	
						if(isBF110G)
							if(gunType == 1)
							{
									gunDamage = MG151.damage;
									bulletsCount = 8;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MK108.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MK108.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}	
					}
						
					// The boss table is the same as the normal table for every model.
					if(isBoss)
					{
						if(isBF109G)
							if(gunType == 1)
							{
									gunDamage = MG131.damage;
									bulletsCount = 8;
									gameObject.BroadcastMessage("SetSoundGunFire", MG131.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MG151.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}
					    
						if(isFW190D)
							if(gunType == 1)
							{
									gunDamage = MG131.damage;
									bulletsCount = 8;
									gameObject.BroadcastMessage("SetSoundGunFire", MG131.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MG151.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}
					
						if(isTA152)
							if(gunType == 1)
							{
									gunDamage = MG151.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MK108.damage;
									bulletsCount = 4;
									gameObject.BroadcastMessage("SetSoundGunFire", MK108.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}	
						
						if(isME262E)
							if(gunType == 1)
							{
									gunDamage = MK108.damage;
									bulletsCount = 4;
									gameObject.BroadcastMessage("SetSoundGunFire", MK108.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = R4M.damage;
									bulletsCount = 1;
									isFiringMissile = true;
									gameObject.BroadcastMessage("SetSoundGunFire", R4M.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}			
	
						if(isBF110G)
							if(gunType == 1)
							{
									gunDamage = MG151.damage;
									bulletsCount = 8;
									gameObject.BroadcastMessage("SetSoundGunFire", MG151.sound);
							}
							else if(gunType == 2)
							{
									gunDamage = MK108.damage;
									bulletsCount = 6;
									gameObject.BroadcastMessage("SetSoundGunFire", MK108.sound);
							}
							else
							{
									gunDamage = 0;
									bulletsCount = 0;
									Debug.LogError("gun type error!");
							}	
					}
			}
			
			/// <summary>
			/// Difficulties 0, 1 and 4 keep the base stats; 2 and 5 raise HP, speed and damage by
			/// 1.2, 1.15 and 1.1; 3 and 6 raise them by 1.4, 1.3 and 1.2. Unknown values use the
			/// base.
			/// </summary>
			public virtual void  SetDifficultyStat (){
					int difficulty = GlobalData.gDifficulty;
					
					switch(difficulty)
					{
							case 0:
							case 1:
							case 4: difficultyHPRate = 1.0f;
											difficultySpeedRate = 1.0f;
											difficultyDamageRate = 1.0f;
											break;
				
							case 2:
							case 5: difficultyHPRate = 1.2f;
											difficultySpeedRate = 1.15f;
											difficultyDamageRate = 1.1f;
											break;
			
							case 3:
							case 6: difficultyHPRate = 1.4f;
											difficultySpeedRate = 1.3f;
											difficultyDamageRate = 1.2f;
											break;	
			
							default: 	difficultyHPRate = 1.0f;
												difficultySpeedRate = 1.0f;
												difficultyDamageRate = 1.0f;	
												break;																									
					}
					// This multiplies the current values, so it must run after SetFighterSpec and
					// SetFighterGunType. For example, fHP 100 with stat rate 1 at difficulty 3
					// becomes 140.
					fHP = fHP * GlobalData.gFighterStatRate * difficultyHPRate;
					fSpeed = fSpeed * GlobalData.gFighterStatRate * difficultySpeedRate;
					gunDamage = gunDamage * difficultyDamageRate;	
			}
			
			/// <summary>
			/// Loads HP and speed from GlobalData for the model and its normal or boss role, and
			/// records fighterType. As in the gun table, a later model flag overwrites an earlier
			/// one.
			/// </summary>
			public virtual void  SetFighterSpec (){
					if(isNormal)
					{
						if(isBF109G)
						{
								fHP = GlobalData.gHealthBF109Nor;
								fSpeed = GlobalData.gSpeed_BF109G_NORMAL;
								fighterType = 1;
						}
						
						if(isFW190D)
						{ 
								fHP = GlobalData.gHealthFW190Nor;
								fSpeed = GlobalData.gSpeed_FW190D_NORMAL;
								fighterType = 3;
						}
							
						if(isTA152)
						{
								fHP = GlobalData.gHealthTA152Nor;
								fSpeed = GlobalData.gSpeed_TA152_NORMAL;
								fighterType = 5;
						}
						
						if(isME262E)
						{
								fHP = GlobalData.gHealthME262ENor;
								fSpeed = GlobalData.gSpeed_ME262E_NORMAL;
								fighterType = 7;
						}
						
						if(isBF110G)
						{
								fHP = GlobalData.gHealthBF110G;
								fSpeed = GlobalData.gSpeed_BF110G_NORMAL;
								fighterType = 9;
						}
					}
						
					if(isBoss)
					{
						if(isBF109G)
						{
								fHP = GlobalData.gHealthBF109Boss;
								fSpeed = GlobalData.gSpeed_BF109G_BOSS;
								fighterType = 2;
						}
						
						if(isFW190D)
						{
								fHP = GlobalData.gHealthFW190Boss;
								fSpeed = GlobalData.gSpeed_FW190D_BOSS;
								fighterType = 4;
						}
						
					    if(isTA152)
						{
								fHP = GlobalData.gHealthTA152Boss;
								fSpeed = GlobalData.gSpeed_TA152_BOSS;
								fighterType = 6;
						}
						
						if(isME262E)
						{
								fHP = GlobalData.gHealthME262EBoss;
								fSpeed = GlobalData.gSpeed_ME262E_BOSS;
								fighterType = 8;
						}
						
						if(isBF110G)
						{
								fHP = GlobalData.gHealthBF110G;
								fSpeed = GlobalData.gSpeed_BF110G_BOSS;
								fighterType = 10;
						}
					}
					
					// The global stat rate is applied here, before fInitHP is recorded.
					fHP *= GlobalData.gFighterStatRate;
					fSpeed *= GlobalData.gFighterStatRate;
					
					// Holds the starting HP after scaling; it is not read in this class.
					fInitHP = fHP;
			}
			
			/// <summary>
			/// Has every allied formation shoot at this fighter, but only if it is active and
			/// within 180 units; the fixed damage follows half a second later.
			/// </summary>
			public virtual void  BlowupFighters (){
					if(curStatus == FlightFormStatus.waiting)
						return;
						
					if(dist >= 180)
						return;
						
					Debug.LogError("bomb: "+ gameObject.name);
					
					GameObject[] targets = GameObject.FindGameObjectsWithTag("FormAlly");
					foreach(GameObject followForms in targets)
						followForms.SendMessage("FireGun", transform.position);
						
					// The delay lets the FireGun shots be seen before ApplyDamageSalvo lands.
					Invoke("ApplyDamageSalvo", 0.5f);	
			}
			
			/// <summary>
			/// Deals a fixed 150 damage and spawns an explosion attached to this fighter if one is
			/// assigned.
			/// </summary>
			public virtual void  ApplyDamageSalvo (){
					int curDamage = 150;
					ApplyDamage(curDamage);	
				
					if(explosion)	
					{
						Transform curExplosion = Instantiate(explosion, transform.position, Quaternion.identity) as Transform;
						curExplosion.parent = transform;
					}	
			}
			
			/// <summary>
			/// Lowers fHP. Reaching zero or below starts destruction only once, and the first hit
			/// of any size attaches a single smoke trail.
			/// </summary>
			public virtual void  ApplyDamage ( float damage  ){
					Debug.LogWarning("damage: " + damage + ", fHP: " + fHP);
					GlobalData.Vibrate("fighters got damaged");
	
					fHP -= damage;
					// isDetonate is set right after the coroutine starts, so any later hit skips
					// this branch.
					if(fHP <= 0 && !isDetonate)
					{
							Detonate();
							isDetonate = true;
					}
				
					// attackedSmoke is checked first so that repeated hits do not stack trails.
					if(!attackedSmoke && smoke)
					{
						attackedSmoke = Instantiate(smoke, transform.position, Quaternion.identity) as Transform;
						attackedSmoke.parent = transform;
					}		
			}
			
			/// <summary>
			/// Turns the live fighter into its wreck. Sound stops, the wreck is timed and
			/// activated, items are reported upward, the wreck copies the model's pose and
			/// velocity, and the kill is counted. The wreck is then detached, the model destroyed
			/// and the root removed a second later.
			/// </summary>
			public virtual IEnumerator CreateDestroyed (){        
					audio.Stop();
					
					// The wreck's own removal timer is set here and runs apart from this object's
					// removal.
					getDestroyed.DestroyFighter((int)deleteTimeOut);
					oDestroyed.SetActiveRecursively(true);
						
					if(isItem)
						transform.SendMessageUpwards("CallItemManager");
					
					isDestroyed = true;
					GlobalData.gCurFallingFighter = oDestroyed.transform;
					
					Transform curExplosion = Instantiate(oFighterExplosion, oDestroyed.transform.position, oDestroyed.transform.rotation) as Transform;
					curExplosion.parent = oDestroyed.transform;
					
					// Must follow activation so that the wreck's child rotations match the model
					// at the moment of the kill.
					CopyTransformsRecurse ( oFighter.transform, oDestroyed.transform);
	
					// set fighter velocity
					oDestroyed.SendMessage("SetVelocity", velocityFighter);
	
					//count fighters destroyed
					if(gameSystem)
						 gameSystem.GetDestroyedFighter(fighterType, fighterLoop, isFinal);
					else if(gameSystemSurvival)
						gameSystemSurvival.GetDestroyedFighter(fighterType, fighterLoop, isFinal);
					else if(gameSystemTraining)
						 gameSystemTraining.GetDestroyedFighter(fighterType, fighterLoop, isFinal);
					else
						Debug.LogError("game system error!");
	
					// Detaching keeps the wreck alive when DestroyNow destroys this object.
					oDestroyed.transform.parent = null; // dismiss from a FollowForm
					DestroyObject(oFighter);
					// The one-second delay lets this frame's explosion and messages finish before
					// the root goes away.
					Invoke("DestroyNow", 1);
					yield break;
			}
	
			public virtual void  Detonate (){
					StartCoroutine(CreateDestroyed());
			}
	
			public virtual void  DestroyNow (){
					if(detachChildren)
						transform.DetachChildren();
						
					DestroyObject(gameObject);
			}
	
			/// <summary>
			/// Copies only rotations, matching children by name one level at a time through
			/// src.Find. Destination children with no same-named source child keep their own
			/// rotation.
			/// </summary>
			public static void  CopyTransformsRecurse ( Transform src, Transform  dst  ){
			 dst.rotation = src.rotation;
	
					foreach(Transform dstChild in dst)
					{
							var subRoadSrc = src.Find(dstChild.name);
								
							if(subRoadSrc)
							{
									CopyTransformsRecurse(subRoadSrc, dstChild);
							}
					}
			}
			
			/// <summary>
			/// Sets isTargetPlayer only when the new target is the player formation's transform;
			/// the flag is never cleared here.
			/// </summary>
			public virtual void  SetTarget ( Transform target  ){
					oTarget = target;
	
					if(oTarget == GameObject.FindGameObjectWithTag("FormPlayer").transform)
						 isTargetPlayer = true;
			}
			
			/// <summary>
			/// Takes the target from the parent FighterForm, which makes the formation the single
			/// source of targets.
			/// </summary>
			public virtual void  AskTarget (){
					if(transform.parent)
					{
						FighterForm parentForm = transform.parent.GetComponent("FighterForm") as FighterForm;
						oTarget = parentForm.oTarget;
						if(oTarget == GameObject.FindGameObjectWithTag("FormPlayer").transform)
							isTargetPlayer = true;
					}
					else
						Debug.LogWarning("no fighter form for " + transform.name);			
			}
			
			/// <summary>
			/// Called from outside; FighterAction clears it again once chasing starts or the
			/// fighter returns.
			/// </summary>
			public virtual void  SetRelocateStatus ( bool  status  ){
					bRelocate = status;
			}
			
			// Update is called once per frame
			public virtual void  Update (){
					// Moves in world space with the velocity chosen by the previous frame's
					// steering.
					transform.Translate(velocityFighter * Time.deltaTime, Space.World);
					
					// Without a target, neither steering nor state changes happen, and the fighter
					// drifts on its last velocity.
					if(oTarget)
					{
						dist = Vector3.Distance(transform.position, oTarget.position);
						FighterAction(curStatus);
					}
					else
						AskTarget();
						
					// The object is removed as soon as it has no children left.
					if(transform.childCount == 0)
						Destroy(gameObject);
						
					// The engine loop plays only within 300 units and only if sound effects are
					// enabled. It is restarted on the first in-range frame where it is not
					// playing.
					if (dist <= 300)
					{
							if(!audio.isPlaying && soundFlying)
							{
									audio.clip = soundFlying;
									audio.loop = true;
									if(GlobalData.gOptionSoundFX != 0)
										audio.Play();
							}
						}
						else
						{
							if(audio.isPlaying)	
								audio.Stop();
						}					
			}
			
			/// <summary>
			/// One step of the flight state machine. Each state steers, attacks or runs, then
			/// checks dist against its threshold to move on. Because the attack bands step down
			/// through shootRange, shootRange2, shootRange3 and awayRange, the fighter fires once
			/// in each band as it closes in.
			/// </summary>
			public virtual void  FighterAction ( FlightFormStatus  status  ){
					switch (status) {
						case FlightFormStatus.waiting:
								bStatusRun = false;
								// A fighter held by bWaiting stays frozen in place, since
								// velocityFighter is not changed in this state.
								if(!bWaiting && bRelocate)
								{
										transform.localPosition = initPos;
										curStatus = FlightFormStatus.chase;
								}
								break;
								
						// Chasing always uses the straight pursuit, whatever attackType is.
						case FlightFormStatus.chase:
								bStatusRun = false;
								bRelocate = false;
								StatusChaseTypeA();
								if(dist <= shootRange)
									 curStatus = FlightFormStatus.attackA;
								break;
								
						// StatusAttack runs every frame, but didAttack limits it to one volley in
						// this band.
						case FlightFormStatus.attackA:
								bStatusRun = false;
								if(attackType == 1)
									StatusChaseTypeA();
								else if(attackType == 2)
									StatusChaseTypeB();
								else if(attackType == 3)
									StatusChaseTypeC(1, 1);
								else if(attackType == 4)
									StatusChaseTypeC(-1, 0.5f);
								else
									Debug.LogError("attack type error!");
								
								StatusAttack();
								
								// Clearing didAttack and resetting the children's bullet count
								// allows one new volley in the next band.
								if(dist <= shootRange2)
								{
										didAttack = false;
										curStatus = FlightFormStatus.attackB;
										gameObject.BroadcastMessage("InitCurBulletCount");
								}
								break;
								
						case FlightFormStatus.attackB:
								bStatusRun = false;
								if(attackType == 1)
									StatusChaseTypeA();
								else if(attackType == 2)
									StatusChaseTypeB();
								else if(attackType == 3)
									StatusChaseTypeC(1, 1);
								else if(attackType == 4)
									StatusChaseTypeC(-1, 0.5f);
								else
									Debug.LogError("attack type error!");
								
								StatusAttack();
								
								if(dist <= shootRange3)
								{
										didAttack = false;
										curStatus = FlightFormStatus.attackC;
										gameObject.BroadcastMessage("InitCurBulletCount");
								}
								break;
								
						// The BF110G always closes in straight during the last band, whatever its
						// attackType.
						case FlightFormStatus.attackC:
								bStatusRun = false;
								if(isBF110G)
									StatusChaseTypeA();
								else if(attackType == 1)
									StatusChaseTypeA();
								else if(attackType == 2)
									StatusChaseTypeB();
								else if(attackType == 3)
									StatusChaseTypeC(1, 1);
								else if(attackType == 4)
									StatusChaseTypeC(-1, 0.5f);
								else
									Debug.LogError("attack type error!");
		
								StatusAttack();
		
								// At awayRange the fighter breaks off: it picks an escape point,
								// speeds up to 1.1 × fSpeed and asks the formation to damage our
								// forces. An ME262E with gun type 2 is left out here because its
								// missile already sent its own message.
								if(dist <= awayRange)
								{
										didAttack = false;
										gameObject.BroadcastMessage("InitCurBulletCount");
										
										SetRunDir();
										curStatus = FlightFormStatus.runA;
										runSpeed = fSpeed * 1.1f;
										if(gunType == 1)
												transform.SendMessageUpwards("CallDestroyOurForces");
										else if(gunType == 2)
										{
											if(!isME262E)
												transform.SendMessageUpwards("CallDestroyOurForces");
										}
										else
											Debug.LogError("gun type error! can't send message CallDestroyOurForces ()");
								}
								break;
								
								
						// The run speeds up in steps: 1.1 × fSpeed, 1.5 × at 150 units and 2 × at
						// 250. With fSpeed 10 that is 11, 15 and 20.
						case FlightFormStatus.runA:
								bStatusRun = true;
								StatusRun();
								if(dist >= 150)
								{
										runSpeed = fSpeed * 1.5f;
										curStatus = FlightFormStatus.runB;
								}
								break;
								
						case FlightFormStatus.runB:
								bStatusRun = true;
								StatusRun();
								if(dist >= 250)
								{
										runSpeed = fSpeed * 2.0f;
										curStatus = FlightFormStatus.runC;
								}
								break;
								
						case FlightFormStatus.runC:
								bStatusRun = true;
								StatusRun();
								// runC ends once the fighter is availableRange or farther from the
								// target.
								if(dist >= availableRange)
								{
										ReturnFighter();
								}
								break;
								
					}
			}
			
			/// <summary>
			/// A one-pass fighter is destroyed and removed from the goal count. A looping one goes
			/// back to waiting until it is relocated again, and the turn is counted.
			/// </summary>
			public virtual void  ReturnFighter (){
					if(!fighterLoop)
					{
							DestroyObject(gameObject);
							if(gameSystem)
							{
									gameSystem.totalGoal--;
									gameSystem.SetGoalStatus();
							}
							else if(gameSystemSurvival)
							{
									gameSystemSurvival.totalGoal--;
									gameSystemSurvival.SetGoalStatus();
							}
							else if(gameSystemTraining)
							{
									gameSystemTraining.totalGoal--;
									gameSystemTraining.SetGoalStatus();
							}
							else
								Debug.LogError("game system error!");
					}
					else	
					{
								// Clearing bRelocate makes the waiting state hold until the
								// formation relocates the fighter again.
								bRelocate = false;
								curStatus = FlightFormStatus.waiting;
								numOfTurning++;
								isFiringMissile = true;
								gameObject.SendMessageUpwards("RelocateCount");						
					}
			}	

			/// <summary>
			/// Passing false releases a waiting fighter, once bRelocate is also set.
			/// </summary>
			public virtual void  AllowToFly ( bool status  ){
					bWaiting = status;
			}
			
			/// <summary>
			/// Aims at a point 15 units past the target along z, flies at fSpeed and faces the
			/// direction of travel.
			/// </summary>
			public virtual void  StatusChaseTypeA (){
					Vector3 targetOneDirectional = oTarget.position;
					targetOneDirectional.z = oTarget.position.z + 15;
		
					Vector3 velocity = velocityFighter;
					Vector3 direction = targetOneDirectional - transform.position;
					velocity = direction.normalized * fSpeed;
					velocityFighter = velocity;
			
					transform.LookAt (transform.position + velocity);
			}
			
			/// <summary>
			/// Flies at the target while swaying sideways on a cosine with about a 2π-second
			/// period. The sway and a bank of up to 60° fade in over the first 50 units inside
			/// shootRange and fade out over the last 50 before awayRange.
			/// </summary>
			public virtual void  StatusChaseTypeB (){
					Vector3 targetOneDirectional = oTarget.position;
					targetOneDirectional.z = oTarget.position.z + 15;
					
					Vector3 velocity = velocityFighter;
					Vector3 myTargetDir = targetOneDirectional - transform.position;
					Vector3 myTargetDirC = Vector3.Cross(myTargetDir.normalized, Vector3.up);
					
					
					float fFreqXZ = 1; //fFreqXZ means circle period
					// fTime swings between -1 and 1 and sets both the side offset and the bank.
					float fTime = Mathf.Cos(( Time.timeSinceLevelLoad - startTime ) / fFreqXZ);
					float curStartShoot;
					
						
					// For example, with shootRange 80 and dist 60, the factor is 20/50 = 0.4; at
					// dist 30 with awayRange 20, it is 10/50 = 0.2.
					if(shootRange - dist < 50 )
							curStartShoot = (shootRange - dist) / 50;
					else if(dist - awayRange < 50 )
							curStartShoot = (dist - awayRange) / 50;
					else
							curStartShoot = 1.0f;
							
					// Beyond shootRange the ramp would be negative, so it is held at zero.
					if(curStartShoot < 0)
						curStartShoot = 0;
					
					// The side offset is at most half of the forward unit vector, before scaling
					// by fSpeed.
					myTargetDirC *= fTime*0.5f * curStartShoot;
					velocity = (myTargetDir.normalized + myTargetDirC) * fSpeed;
					velocityFighter = velocity;
								
			
					transform.LookAt ( oTarget );
					// The bank is set after LookAt so that it overwrites the roll that LookAt
					// produced.
					float dodgeAngle = fTime * 60 * curStartShoot;
					Vector3 targetAngle = transform.eulerAngles;
					targetAngle.z = dodgeAngle;
					transform.eulerAngles = targetAngle;
			}
			
			/// <summary>
			/// Spirals around the line to the target. The roll axis turns a full 360° between
			/// shootRange and awayRange, and the sign of dir sets the turn direction. The sideways
			/// push is scaled by radius and faded in the same way as the weave.
			/// </summary>
			public virtual void  StatusChaseTypeC ( float dir  ,   float radius  ){
					
					Vector3 targetOneDirectional = oTarget.position;
					targetOneDirectional.z = oTarget.position.z + 15;
		
					Vector3 velocity = velocityFighter;
					Vector3 direction = targetOneDirectional - transform.position;
					Vector3 upForward = direction.normalized;
					Vector3 targetRight = Vector3.Cross(upForward, Vector3.up);
					Vector3 targetUp = Vector3.Cross(targetRight, upForward);	
		
					// For example, with shootRange 80, awayRange 20 and dist 50, the angle is
					// 30/60 × 360 = 180°.
					float angle = (shootRange - dist) / (shootRange - awayRange) * 360 * Mathf.Sign(dir);
					Quaternion rotateAxis = Quaternion.AngleAxis(angle, upForward);
					targetUp = rotateAxis * targetUp;
					targetRight = Vector3.Cross( targetUp, upForward ) * radius * Mathf.Sign(dir);
					
					// The same ramp as the weave, so the spiral widens as the fighter enters
					// range.
					float startAttack = 0;
					if(shootRange - dist < 50 )
							startAttack = (shootRange - dist) / 50;
					else if(dist - awayRange < 50 )
							startAttack = (dist - awayRange) / 50;
					else
							startAttack = 1.0f;
		
					velocity = (direction.normalized + targetRight * startAttack ) * fSpeed;
					velocityFighter = velocity;
			
					// The rotated up vector gives the fighter a roll that matches the spiral.
					transform.LookAt (oTarget, targetUp);
			}	
			
			/// <summary>
			/// Spawns a shot at the fighter, sends it a velocity and flashes the muzzle. It yields
			/// at once, so it finishes within the frame it starts.
			/// </summary>
			public virtual IEnumerator Fire (){
					GameObject curProjectile = Instantiate(projectile, transform.position, transform.rotation) as GameObject;
					// Adds the friendly force's forward speed, so the shot keeps up with the
					// moving formation.
					bulletsVelocity = transform.TransformDirection(Vector3.forward) * bulletSpeed + GlobalData.gOurForceSpeed * Vector3.forward;
					curProjectile.SendMessage("SetVelocity", bulletsVelocity);
					BroadcastMessage("MuzzleFlash");
					yield break;
			}
			
			/// <summary>
			/// Does nothing once the live model is gone. Otherwise it rolls for a hit and fires; an
			/// ME262E with gun type 2 also launches one missile per pass.
			/// </summary>
			public virtual void  StatusAttack (){     
					if(!oFighter)
						return;
					
					bool doAttack = ProbabilityOfAttackSuccess((int)fighterAccuracy);
					
					if(isME262E)
					{
							AttackNormal(doAttack);
							
							if(gunType == 1)
							{
							}
							else if(gunType == 2)
							{
									// The missile message and the launch happen once, after which
									// the flag blocks any repeat until ReturnFighter sets it
									// again.
									if(isFiringMissile)
									{
											transform.SendMessageUpwards("CallDestroyOurForcesForME262EMissile");
											gameObject.BroadcastMessage("FireMissile", oTarget);
											isFiringMissile = false;
									}
							}
							else
								Debug.LogError("me262e gun type error!");
					}
					else
						AttackNormal(doAttack);
		}
		
			/// <summary>
			/// Fires once per band. Against the player, the damage is computed now and applied
			/// later if the roll hit, timed to the shot's flight. Any other target receives FireGun
			/// at this fighter's position.
			/// </summary>
			public virtual void  AttackNormal ( bool ranAcc  ){
					if(!didAttack)
					{
							didAttack = true;
							StartCoroutine(Fire());
							
							if(isTargetPlayer)
							{
									float dmg = gunDamage;
									float curResult;
									
									// Each pin-up level cuts damage by 10%: 100 damage at level 2
									// becomes 80.
									if(!(GlobalData.gItemPinupgirl <= 0))
									{
									  curResult = dmg - (dmg * (GlobalData.gItemPinupgirl * 0.1f));
									  dmg = curResult;
									}
									
									// Continuing the example, 80 × 0.9 gives a realDamage of 72.
									realDamage = dmg * fighterApplyDamageRate;
									
	
			                        if(ranAcc)
			                        {
									   // The distance is measured to the target's parent rather
									   // than to the target itself.
									   Vector3 oTargetPosition = oTarget.parent.position;
									   Vector3 attackerPosition = transform.position;
									   Vector3 distFromTarget = oTargetPosition - attackerPosition;
									   // Subtracting the force speed leaves the muzzle velocity,
									   // so the delay is distance / 80: at 40 units the damage
									   // lands after 0.5 s.
									   float timeTemp = distFromTarget.magnitude / (bulletsVelocity - (GlobalData.gOurForceSpeed * Vector3.forward)).magnitude;
				                       Invoke("ApplyDamageTimeOut", timeTemp);
								    }
							}
							else
							    oTarget.SendMessage("FireGun", transform.position);	
			    	}
			}
			
			/// <summary>
			/// Sends the stored realDamage to this fighter's parent; realDamage is the value set by
			/// the last AttackNormal.
			/// </summary>
			public virtual void  ApplyDamageTimeOut (){
					transform.parent.SendMessage("ApplyBrokenWinDamage", realDamage);
			}
			
			public virtual bool  ProbabilityOfAttackSuccess ( int percentage  ){  // 1-100
					// Each amulet level lowers the chance by 5%, truncated: a rate of 80 with
					// amulet 2 becomes 72.
					int roll = UnityEngine.Random.Range(0, 100);
					int rate = percentage;
					
					// amulet
					if(GlobalData.gCurAmulet == 1)
					   rate = (int)(rate * 0.95f);
					else if(GlobalData.gCurAmulet == 2)
					   rate = (int)(rate * 0.9f);
					else if(GlobalData.gCurAmulet == 3)
					   rate = (int)(rate * 0.85f);
					else if(GlobalData.gCurAmulet == 4)
					   rate = (int)(rate * 0.8f);
					
					// roll is 0..99, so a rate of 80 hits on 80 of 100 rolls; rate 0 never hits and
					// 100 or more always hits.
					return roll < rate;
			}
			
			/// <summary>
			/// Turns the current heading toward runDir by a fraction of Time.deltaTime each frame,
			/// about 1/60 at 60 fps, so the break-off curves smoothly at runSpeed.
			/// </summary>
			public virtual void  StatusRun (){
					Vector3 velocity = velocityFighter;
					Vector3 direction = runDir - transform.position;
					float rotationSpeed = 1f;
			
					direction.Normalize();
					direction = Vector3.Slerp(velocityFighter.normalized, direction, Time.deltaTime * rotationSpeed);
					
					velocity = direction.normalized * runSpeed;
					velocityFighter = velocity;
					transform.LookAt ( transform.position + velocity );
			}
			
			/// <summary>
			/// Picks an escape point: left or right of the current heading, bent back toward that
			/// heading by 20% to 50%, tilted toward up by a random factor and placed availableRange
			/// × 2 from the target. It also plays the matching turn animation.
			/// </summary>
			public virtual void  SetRunDir (){
					Vector3 curVelocity = velocityFighter.normalized;
					// This sideways axis is level with the ground and lies at right angles to the
					// current heading.
					Vector3 dir = Vector3.Cross( curVelocity, Vector3.up ).normalized;
					
					float curProbability = UnityEngine.Random.Range(0.2f, 0.5f); // 20~50%
					int curSign = UnityEngine.Random.Range(0, 2);
					// curSign 0 or 1 becomes -1 or +1, which picks the side.
					dir = Vector3.Slerp(dir *(curSign * 2 - 1), curVelocity, curProbability);
		
					curProbability = UnityEngine.Random.Range(-0.6f, 0.6f); // -60~ 60%
					dir = Vector3.Slerp(dir, Vector3.up, curProbability);
					
					// Twice availableRange puts the point past the distance at which runC ends.
					runDir = oTarget.position + dir *(availableRange*2);
					
					
					if(oFighter)
					{
						// Only a curSign of 1 plays TurningLeft; a curSign of 0 plays
						// TurningRight.
						if(curSign == 1)
						    oFighter.transform.animation.Play("TurningLeft");
						else if(curSign == 0)
						    oFighter.transform.animation.Play("TurningRight");					
					}
			}
			
			public virtual void  FighterNotInTheCamera (){
					Debug.LogError(transform.name + " is not in the camera");
			}
			
			/// <summary>
			/// Saves the playback position and state on pause. On resume, it plays again only if
			/// the sound was playing and effects are on, then restores the position.
			/// </summary>
			public virtual void  OnApplicationPause ( bool pauseStatus  ){
					if(pauseStatus == true)
					{
							currentSoundTime = audio.time;
							wasPlaying = audio.isPlaying;
					}
					else
					{
							if(wasPlaying && GlobalData.gOptionSoundFX != 0)
								audio.Play();
							audio.time = currentSoundTime;
					}
			}
			/// <summary>
			/// Filled only by OnApplicationPause and kept between its pause and resume calls.
			/// </summary>
			private float currentSoundTime;
			private bool wasPlaying;

}
