/*
 * Keeps the player's health, which is stored in GlobalData, and draws the health bar, a fading
 * blood overlay and three bullet-mark textures. Start sets the health from the difficulty scores
 * and armor, finds the game system component and caches the allies' propeller controls. Damage
 * comes in through ApplyPlayerDamage, either directly or after the ApplyDamagePlayerB17 coroutine
 * has shown three bullet marks. Update then clamps health, ends the game through the game system
 * it found when health reaches zero, and fades the overlay. Both the death blink and the damage
 * coroutine raise alphaBlood, and BloodWindow fades it back to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class OurForces : MonoBehaviour
{
	public GUITexture oHealthBarImg;	// HP 달고 있는 Texture물
	
	private float screenX;
	private float screenY;
	
	/// <summary>
	/// Set from the length of oAlly in Start.
	/// </summary>
	public int iTotalAllies;				// 출격 csv에서 설정한 비행기 수 = gCSVPlaneNumber
	
	public Transform[] oAlly;			// 출격 csv에서 읽어온 후, 실제 InGame에서 소환한 수 만큼만 저장
	
	/// <summary>
	/// Parallel to oAlly; a slot stays null where the ally slot is empty.
	/// </summary>
	public PropellerControl[] oPropellerControl;
	
	public int iPicked;
	
	/// <summary>
	/// Kept in 0..1; the bar width in Update is scaled by it.
	/// </summary>
	public float healthFraction;		// Hp 달고 있는 Texture물 길이
	
	private float limitedHealth;
	

	private float healthGUIWidth;
	
	public GUITexture bloodTexture;
	
	public GUITexture[] bulletMarks = new GUITexture[3];
	
	private int iTemp;
	
	public Transform oGameSystem;

	public GameSystem gameSystem;			// Ingame결정지어주는 기관 
	public GameSystemSurvival	gameSystemSurvival;
	public GameSystemTraining gameSystemTraining;
	
	public void Start()
	{
		LoadWelriNorResources();
		
		// 업었을 경우 체력 계산하는 부분 
		// GetNormalScores() HardScores() ExtremeScores()
        if (GlobalData.gDifficulty == 1)
		{
			float[] score = PlayerData.GetNormalScores();
			
			basicHealthPointRate = HealthPointRate(score);
		}
		else if (GlobalData.gDifficulty == 2)
		{
			float[] score = PlayerData.GetHardScores();
			
			basicHealthPointRate = HealthPointRate(score);
		}
		else if (GlobalData.gDifficulty == 3)
		{
			float[] score = PlayerData.GetExtremeScores();
			
			basicHealthPointRate = HealthPointRate(score);
		}
		else
		{
			basicHealthPointRate = 1f;
		}
		
		
		// Normal difficulties reset health on every Start; difficulty 4 and above does so only
		// while the survival init flag is set, and that flag is then cleared. Example: basic 100,
		// rate 1.5 and armor 20 give 170.
		if (GlobalData.gDifficulty < 4)
			GlobalData.gPlayerHealth = GlobalData.gPlayerBasicHealth * basicHealthPointRate + GlobalData.gItemArmor;
		else if (GlobalData.gInitPlayerHealthSurvival)
		{
			GlobalData.gPlayerHealth = GlobalData.gPlayerBasicHealth * basicHealthPointRate + GlobalData.gItemArmor;
			GlobalData.gInitPlayerHealthSurvival = false;
		}
		
		
		limitedHealth = GlobalData.gPlayerLimitHealth;
		Debug.LogWarning("health: " + GlobalData.gPlayerHealth);
		
		healthGUIWidth = oHealthBarImg.pixelInset.width;

		if (oGameSystem == null && GameObject.FindWithTag("GameSystem"))
			oGameSystem = GameObject.FindWithTag("GameSystem").transform;
		
		// Components are looked up by name in order: GameSystem, then GameSystemSurvival only if
		// the first is missing, then GameSystemTraining only if no survival system was found.
		// Update uses the first one it finds to end the game.
		gameSystem = (GameSystem)oGameSystem.GetComponent("GameSystem");  // it's in Tag GameSystem
		if (!gameSystem)
			gameSystemSurvival = (GameSystemSurvival)oGameSystem.GetComponent("GameSystemSurvival");  // it's in Tag GameSystem
		if (!gameSystemSurvival)
			gameSystemTraining = (GameSystemTraining)oGameSystem.GetComponent("GameSystemTraining");  // it's in Tag GameSystem
		
		iTotalAllies = oAlly.Length;
		oPropellerControl = new PropellerControl[iTotalAllies];
		
		for (iTemp=0 ; iTemp<iTotalAllies ; iTemp++)
		{
			if (oAlly[iTemp])
				oPropellerControl[iTemp] = (PropellerControl)oAlly[iTemp].GetComponent(typeof(PropellerControl)); 
		}

		screenX = 480f;
		screenY = 320f;
		
		GlobalData.gPlayerHealth = ItemUpgrade.CheckUpgradeArmor(GlobalData.gPlayerHealth);
		// Recorded after the armor upgrade, so the perfect value includes it.
		GlobalData.gPlayerPerfectHealth = GlobalData.gPlayerHealth;
	}
	
	public void LoadWelriNorResources()
	{
		// With the armor upgrade all three marks use the proof texture; without it the first mark
		// is small and the other two are big. bulletMarks must hold three assigned textures.
		if (PlayerData.GetUpgradeArmorStatus())
		{
			bulletMarks[0].texture = Resources.Load(WelriNorFilePath.TextureBulletMarkProof, typeof(Texture2D)) as Texture2D;
			bulletMarks[1].texture = Resources.Load(WelriNorFilePath.TextureBulletMarkProof, typeof(Texture2D)) as Texture2D;
			bulletMarks[2].texture = Resources.Load(WelriNorFilePath.TextureBulletMarkProof, typeof(Texture2D)) as Texture2D;
		}
		else
		{		
			bulletMarks[0].texture = Resources.Load(WelriNorFilePath.TextureBulletMark, typeof(Texture2D)) as Texture2D;
			bulletMarks[1].texture = Resources.Load(WelriNorFilePath.TextureBigBulletMark, typeof(Texture2D)) as Texture2D;
			bulletMarks[2].texture = Resources.Load(WelriNorFilePath.TextureBigBulletMark, typeof(Texture2D)) as Texture2D;
		}
	}
	
	// Update is called once per frame
	public void Update()
	{
		// Health is capped at the limit read in Start, which is also the denominator for the bar.
		if (GlobalData.gPlayerHealth > limitedHealth)
			GlobalData.gPlayerHealth = limitedHealth;
		
		// While health stays at or below zero this branch runs every frame, blinking marks and
		// calling EndGame with clearGame false.
		if (GlobalData.gPlayerHealth <= 0)
		{
			PlayerDead();
			
			GlobalData.gPlayerHealth = 0;
			if (gameSystem)
			{
				gameSystem.clearGame = false;
				gameSystem.EndGame();
			}
			else if (gameSystemSurvival)
			{
				gameSystemSurvival.clearGame = false;
				gameSystemSurvival.EndGame();
			}
			else if (gameSystemTraining)
			{
				gameSystemTraining.clearGame = false;
				gameSystemTraining.EndGame();
			}
			else
			{
				Debug.LogError("game system error!");
			}
		}
		
		// Example: health 150 and limit 200 give 0.75; with a bar width of 100 the right edge sits
		// 75 pixels right of xMin.
		healthFraction = Mathf.Clamp01(GlobalData.gPlayerHealth / limitedHealth);
		
		// 체력바 길이
		var barRight = oHealthBarImg.pixelInset.xMin + healthGUIWidth * healthFraction;
		var inset = oHealthBarImg.pixelInset;
		inset.xMax = barRight;
		
		oHealthBarImg.pixelInset = inset;		
				
		// The fade runs before the enable checks, so the overlay is hidden on the same frame its
		// alpha reaches zero.
		if (alphaBlood > 0)
			BloodWindow();
		
		
		if (bloodTexture)
			bloodTexture.enabled = (alphaBlood > 0);
		

		// Bullet marks are shown only when the graphics option is above zero; otherwise their
		// enabled state is left as it is.
		if (GlobalData.gOptionGraphic > 0)
		{
			if (bulletMarks[0])
				bulletMarks[0].enabled = (alphaBlood > 0);
		
			if (bulletMarks[1])
				bulletMarks[1].enabled = (alphaBlood > 0);

			if (bulletMarks[2])
				bulletMarks[2].enabled = (alphaBlood > 0);
		}
	}
	
	public float[] testScore;
	public float HealthPointRate(float[] scores)
	{
		testScore = scores;
		
		float rate = 1f;
		// The highest checked score slot that is non-zero wins, so scores must hold at least 19
		// entries. Example: scores[18] is 0 and scores[12] is 5, which gives 1.75.
		if (scores[18] > 0)
			rate = 2f;
		else if (scores[12] > 0)
			rate = 1.75f;
		else if (scores[6] > 0)
			rate = 1.5f;
		else
			rate = 1.25f;
		
		return rate;
	}
	
	public void KillPlayer()
	{
		GlobalData.gPlayerHealth = 0;
	}
	
	public float blinkTimeOut = 0.3f;
	private float nextBlinkTime;
	public void PlayerDead()
	{
		// If more than one interval has passed, the timer is reset to one frame back so that the
		// loop below blinks once instead of catching up on missed intervals.
		if ((Time.time - blinkTimeOut) > nextBlinkTime)
			nextBlinkTime = Time.time - Time.deltaTime;
		
		while (nextBlinkTime < Time.time)
		{
			nextBlinkTime += blinkTimeOut;
		
			// random pos
			float ranPosX = UnityEngine.Random.Range(3, 8) * 0.1f;
			float ranPosY = UnityEngine.Random.Range(3, 8) * 0.1f;
			
			int ranIndex = UnityEngine.Random.Range(0, 3);
			
			Vector3 markPos = bulletMarks[ranIndex].transform.position;
			markPos.x = ranPosX;
			bulletMarks[ranIndex].transform.position = markPos;
			markPos = bulletMarks[ranIndex].transform.position;
			markPos.y = ranPosY;
			bulletMarks[ranIndex].transform.position = markPos;
			
			// From zero alpha this allows at most two steps, 0.3 and then 0.6, before the
			// threshold stops it.
			if (alphaBlood < 0.4f)
				alphaBlood += 0.3f;
		}
	}
	
	public void PropellerGotDamaged()
	{
		// Piece index is 0 to 3. gNextAllyTarget must index a non-null entry of oPropellerControl.
		int damagePieceIndex = UnityEngine.Random.Range(0,4);

		iPicked = GlobalData.gNextAllyTarget;
		
		oPropellerControl[iPicked].SetDamaged(damagePieceIndex);
	}
	
	private int m_LastFrameShot = -1;
	public int callingWinCount;
	
	/// <summary>
	/// Coroutine that places marks 0, 1 and 2 at random viewport positions between 0.2 and 0.8, 0.1
	/// seconds apart. It then vibrates and applies the damage, so health drops about 0.3 seconds
	/// after the call.
	/// </summary>
	public System.Collections.IEnumerator ApplyDamagePlayerB17(float damage)
	{
		float ranPosX;
		float ranPosY;
		int ranCount = 3;
		callingWinCount = 0;
		bCallingWindow = true;
		while (bCallingWindow)
		{
			if (callingWinCount >= ranCount)
			{
				break;
			}
			else
			{
				ranPosX = UnityEngine.Random.Range(2, 9) * 0.1f;
				ranPosY = UnityEngine.Random.Range(2, 9) * 0.1f;
				
				Vector3 markPos = bulletMarks[callingWinCount].transform.position;
				markPos.x = ranPosX;
				bulletMarks[callingWinCount].transform.position = markPos;
				markPos = bulletMarks[callingWinCount].transform.position;
				markPos.y = ranPosY;
				bulletMarks[callingWinCount].transform.position = markPos;
			
				if (alphaBlood < 0.4f)
					alphaBlood += 0.3f;
				
				callingWinCount++;
				
				yield return new WaitForSeconds(0.1f);
			}
		}
		
		
		GlobalData.Vibrate("player got damaged");
		
		ApplyPlayerDamage(damage);
	}
			
	public void ApplyPlayerDamage(float damage)
	{
		InGameWarningMsg gWMScript = (InGameWarningMsg) GameObject.Find("PlayerGUI/WarningWindow").GetComponent("InGameWarningMsg");
		// The warning shows the damage truncated to an int, and it shows even when the cheat check
		// below skips the subtraction.
		gWMScript.PlayerGotDmg((int)damage);


		// in cheat 모드 always protect 
		if (GlobalData.gCheat && PlayerData.GetPlayerName() == GlobalData.gCheatName)
			return;

		// Clamping and death are handled by Update on the next frame.
		GlobalData.gPlayerHealth -= damage;		
	}
	
	public void BloodWindow()
	{		
		// With fadeDir -1 and fadeSpeed 0.3, an alpha of 0.6 fades to zero in 2 seconds.
		alphaBlood += fadeDir * fadeSpeed * Time.deltaTime;
		
		alphaBlood = Mathf.Clamp01(alphaBlood);
		
		// Overlay and marks are drawn at half of alphaBlood, so they never exceed 0.5 alpha.
		float a = alphaBlood * 0.5f;
		Color bloodColor = bloodTexture.color;
		bloodColor.a = a;
		bloodTexture.color = bloodColor;

		if (GlobalData.gOptionGraphic > 0)
		{
			Color markColor = bulletMarks[0].color;
			markColor.a = alphaBlood * 0.5f;
			bulletMarks[0].color = markColor;
			
			markColor = bulletMarks[1].color;
			markColor.a = alphaBlood * 0.5f;
			bulletMarks[1].color = markColor;
			
			markColor = bulletMarks[2].color;
			markColor.a = alphaBlood * 0.5f;
			bulletMarks[2].color = markColor;
		}
	}

	public bool bCallingWindow;
	
	public float fadeSpeed = 0.3f;
	public int fadeDir = -1;
	public float alphaBlood;

	
	public float basicHealthPointRate = 1;
}
