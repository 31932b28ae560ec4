/*
 * Holds the game's shared state as static fields on one class: options, player health and money,
 * ammo per gun position, upgrade flags, score tables, kill counters and result values. Other code
 * reads and writes these fields by class name, so every value outlives any one scene or component
 * instance. The methods turn that state into derived values. The Check methods read the two
 * ammo-upgrade flags and set fire rate, recoil, damage and related stats. The bullet helpers route
 * changes through gCurGunPos to one of eight ammo counters, and the score and pay methods total
 * the kill counters. Option values are pulled from PlayerData by SetInitOption and SetInitTilt,
 * and GetHighRanks turns saved medal arrays into a main-menu scroll position.
 */
using System;
using UnityEngine;

/// <summary>
/// Every field and method below is static, so the values are shared by the whole process rather
/// than owned by an attached component.
/// </summary>
[Serializable]
public class GlobalData : MonoBehaviour 
{
    //================= ================ ================ ================
    // STATIC/CONSTANT
    //================= ================ ================ ================
    public static string gAppVersion = "1.1.11";
    /// <summary>
    /// An integer companion to the version string above; the two are not tied together in code and
    /// must be changed by hand together.
    /// </summary>
    public static int gAppVersionCode = 11;

	public static string gUserName = string.Empty; // This is only set for Gamecenter and will be its ID
	public static bool gCheat = true;
	public static string gCheatName = "qcqa";
    
	public static string gPlayerName = string.Empty;
	
	public static int gCurPlayLevel= 1; // max = MedalPopupController.medalGroup.levelSum[gCurrentPlayRanks-1] ==1, min == 1
	public static int gCurrentPlayRanks = 1; // ROOKY ~ U.S GENERAL  (9 ranks)
	
    public static bool gAppStarted = false;
	public static int gIdIndex = 0;
    
    public static float gPlayerMoney= 0;

    public static int gPlayerBulletAPI99= 0;
    public static int gPlayerBulletAPI108= 0;

    /// <summary>
    /// When both flags are true, each Check method tests gBulletAPI108 first, so that tier wins
    /// over gBulletAPI99.
    /// </summary>
    public static bool gBulletAPI99= false;
    public static bool gBulletAPI108= false;

    public static int gDifficulty= 0;
    public static int gCurAmulet = 0;

    public static int gGunnerPosition= 0;

    /// <summary>
    /// Raised only through AddPlayerHealthPoint in this class, which caps it at gPlayerLimitHealth.
    /// </summary>
    public static float gPlayerHealth= 0;
    public static float gPlayerBasicHealth = 100;
    /// <summary>
    /// Upper cap applied in AddPlayerHealthPoint. For example, 1950 plus a 100-point item gives
    /// 2050, which is cut back to 2000.
    /// </summary>
    public static float gPlayerLimitHealth= 2000;
    // for calculating shootdown score (not using ammo items "bullets left")
    public static float gPlayerPerfectHealth= 0;

    /// <summary>
    /// Starts at -1, a value outside the page ids listed in gLoadedMenu.
    /// </summary>
    public static int gCurLoadedMenu = -1;

    /// <summary>
    /// Menu page ids sent to MenuManager.LoadMenu(int); ints, so SendMessage finds LoadMenu(int).
    /// </summary>
    public static class gLoadedMenu
    {
        public const int RankingOption1 = 6;
        public const int Congratulation = 10;
    }

    public static int gGameResultTotalOurForces = 0;
    public static int gSavedOurForces = 0;

    public static bool gInitMain= false;

    public static int gCongratsIndex = -1;
    
    public static int gStartButtonLevel= 0;

    public static int gMenuNum= 0;
    public static bool gDetailOpen= false;
    
    // VIP
    // BF109G = 0
    // FW190D
    // TA152
    // ME262
    public static int gGunType= 0;
    public static float gGunTemperature= 0;
    public static float gNextFireTime= 0;
    public static bool gAdHide= false;

    // Oil
    public static int gItemOil= 0; // oil points
    public static bool gItemOilSmall= false;
    public static bool gItemOilLarge= false;
    public static bool gItemOilCash= false;
    public static bool gItemOilUsed= false;
    public static float gItemOilSmallRate= 0.25f;
    public static float gItemOilLargeRate= 0.5f;
    public static float gItemOilCashRate= 0.5f;

    // Pinup
    public static int gCurPinupGirl= 0;
    public static bool gItemTelescopeNew= false;
    public static bool gItemTelescope= false;
    public static float gItemPinupgirl= 0f; // 0 ~ 1

    // Default = 500
    public static float gItemArmor= 500;
    public static float gItemArmorBasic= 500;
    
    // Item status
    public static int[] gPurchasedItem= new int[3];
    
    // Upgrade status
	public static int gMainMenuScrollIndex = 2;
    public static float gItemUpgradePinupStat= 0;
    public static bool gItemUpgradeBulletBox= false;
    public static bool gItemUpgradeBulletDamage= false;
    public static bool gItemUpgradeArmor= false;
    public static bool gItemUpgradePinup= false;
    
    // Game achievements
    public static int gTotalDestroyedNormal= 0; // == gTotalDestroyed - gTotalDestroyedBoss;
    public static int gTotalDestroyedBoss= 0;
    public static int gTotalDestroyedFinal= 0;
    public static int gTotalDestroyed= 0;
    
    /// <summary>
    /// Starts null. Code reading it must handle the case where no falling fighter has been assigned
    /// yet.
    /// </summary>
    public static Transform gCurFallingFighter= null;
    
    public static float gGameTime= 0;
    public static int gGameSkyBox= 0;
    
    public static float gPerfectScore= 0;
    public static float gCurBestScore= 0;
    
    // Survival
    public static bool gStartSurvivalMode= false;
	public static int gSurvivalLoopLevel = 0;
    public static bool gResetSurvivalData= false; // true: reset "normal" mode data for Survival mode
    public static float gSurvivalTotalTime = 0;
    
    public static bool gGamePause= false;
    public static bool gGameEnd= false;
    
    public static bool gShowingGameGoal= false;
    public static float gTimeOutShowingGameGoal = 4; // if gShowingGameGoal is true, after 4 secs, close the "Game Goal" UI

    // Game Mode
    // 0: training
    // 1: normal
    // 2: challenge
    // 3: mission
    public static int gGameMode= 0;
    public static int gCurChallengeLevel= 0;
    public static int gCurMissionLevel= 0;
    
    /// <summary>
    /// The 125 on each axis matches initTilt; SetInitTilt replaces it with the saved value from
    /// PlayerData.
    /// </summary>
    public static Vector2 gRotationSpeed= new Vector2(125,125);
    
    // Difficulty
    // 0: easy
    // 1: normal
    // 2: hard
    public static int gGameDifficulty = 1;
    
    // Gun position
    // 1: bomb
    // 2: mate
    // 3: toptur
    // 4: ratio
    // 5: balltur
    // 6: guntur_left
    // 7: guntur_right
    // 8: tailtur
    public static int gStartGunPos= 1;
    public static bool gStartGunPosRandom = true;
    
    // Number of our forces for GameUI
    public static int gTotalFighters= 0;
    public static int gNextAllyTarget = 0;
    public static int gCurActivatedFighters = 0;
    
    // Gun position
    public static bool gGunPosMovable= false;
    /// <summary>
    /// Valid values are 1 to 8 and select which ammo counter AddItemBullets, GetBulletsLeft and
    /// UseBulletsByEachPos touch. Any other value makes those methods log an error and change
    /// nothing.
    /// </summary>
    public static int gCurGunPos= 1;
    public static float gGameSceneRateGunPosSize= 0.7f;
    public static float gGameSceneGunPosX= 225;
    public static float gGameSceneGunPosY= 50;
    
    public static float gOurForceSpeed= 15f;
    public static float gFighterSpeed= 30f;

    // Gun items
    // Default = 375
    public static int gBulletBomb = 375; 
    public static int gBulletMate = 375;
    public static int gBulletTopTurret = 800;
    public static int gBulletRadio = 250;
    public static int gBulletBallTurret = 1000;
    public static int gBulletBodyLeft = 600;
    public static int gBulletBodyRight = 600;
    public static int gBulletTailTurret = 1130;
    
    /// <summary>
    /// InitBulletsForEachGunPos copies these eight values into the live counters above. They act as
    /// the reset source, so editing them changes the starting ammo of each position.
    /// </summary>
    public static int gInitBulletBomb = 375;
    public static int gInitBulletMate = 375;
    public static int gInitBulletTopTurret = 800;
    public static int gInitBulletRadio = 250;
    public static int gInitBulletBallTurret = 1000;
    public static int gInitBulletBodyLeft = 600;
    public static int gInitBulletBodyRight = 600;
    public static int gInitBulletTailTurret = 1130;
    
    public static int gFinalInstantiateTime = 40; // == 50 * gTotalFighters(3) * 0.3
    
	public static int gLimitedFighterNum = 30; // max fighter's number in screen
	
    // Result page option
	// GlobalData gResultPage
    // 1             "BASIC PAY"
    // 2             "COMBAT PAY"
    // 3             Menu - Start, GetItem ...
    public static int gResultPage = 1;
    
    // Fonts
    public static Color FontYellow = new Color(254f / 255f, 243f / 255f, 88f / 255f);
    public static string FontSizeiPhone = WelriNorFilePath.FontHelvetica14;
    public static string FontSizeiPad = WelriNorFilePath.FontHelvetica33;
    public static string FontSizeiPhoneKor = WelriNorFilePath.FontScoutK14;
    public static string FontSizeiPadKor = WelriNorFilePath.FontScoutK33;
    
    // Player gun status
    public static float gBulletDamage = 90;
    /// <summary>
    /// Fire rate 0.11 and the damage of 90 above match the values the Check methods assign when
    /// neither ammo flag is set.
    /// </summary>
    public static float gBulletTempRate = 1f;
    public static float gPlayerFireRate = 0.11f;
    public static float gPlayerBulletSpeed = 120f;
    public static float gFightersBulletSpeed = 120f;
    public static float gFightersMissileSpeed = 100f;
    public static float gPlayerGunRecoil = 0.5f;
    /// <summary>
    /// CheckGunJamming builds and returns its own new array and does not write into this one.
    /// </summary>
    public static float[] gGunJamming = new float[4];
    public static bool gGunAvailable = true;
    
    public static bool gGunIndex = true;
    
    public static bool gGameClear= false;
    public static bool gResultBack= false;
    
    // Score for UI-Result Panel
    public static float gTotalScore= 0;
    public static float gGameScore= 0;
    public static float gShootdownScore= 0;
    public static float gLifeScore= 0;
    public static float gSaveScore= 0;
    public static float gMedalScore= 0;
    
    public static int gCurMedal= 1; // 1 : gBronze, 2 : Silver, 3 : Gold
    /// <summary>
    /// Stored as ints while the score totals are floats; any comparison between them happens
    /// outside this class.
    /// </summary>
    public static int gBronze= 450;
    public static int gSilver= 1000;
    
    public static int gResultMode= 0; // 0: Normal, 1: Challenge, 2: Mission
    
    // Number * Score of each aircraft for Score Calculation
    public static float gScoreBf109Nor= 100;
    public static float gScoreBf109Boss= 150;
    public static float gScoreFw190dNor= 200;
    public static float gScoreFw190dBoss= 300;
    public static float gScoreTa152Nor= 400;
    public static float gScoreTa152Boss= 600;
    public static float gScoreMe262eNor= 800;
    public static float gScoreMe262eBoss= 1200;
    public static float gScoreHaunebu= 24000;
    public static float gScoreBF110GNor= 500;
    public static float gScoreBF110GBoss= 500;
    
    public static float gHealthBF109Nor= 90;
    public static float gHealthBF109Boss= 120;
    public static float gHealthFW190Nor= 125;
    public static float gHealthFW190Boss= 150;
    public static float gHealthTA152Nor= 150;
    public static float gHealthTA152Boss= 180;
    public static float gHealthME262ENor= 110;
    public static float gHealthME262EBoss= 175;
    public static float gHealthBF110G= 500;
    public static float gHealthHaunebu= 5400;
    
    public static float gInitPlayerMoney= 100000;
    
    // Result Data
    // Result mode
    // result score
    public static float gBasicPay= 0;
    public static float gCombatPay= 0;
    public static float gTotalPay= 0;
    public static int gEndingSceneTotal= 0;
    
    public static bool gNoticeTilt= false;
    
    // For each success array
    public static int gHaunebu= 0;
    public static int gBF109G_Boss= 0;
    public static int gBF109G_Normal= 0;
    public static int gFW190D_Boss = 0;
    public static int gFW190D_Normal= 0;
    public static int gTA152_Boss= 0;
    public static int gTA152_Normal= 0;
    public static int gME262E_Boss = 0;
    public static int gME262E_Normal = 0;
    
    public static int gBF110G_Normal = 0;
    public static int gBF110G_Boss = 0;

    // For each success array for Survival
    public static int gSurHaunebu = 0;
    public static int gSurBF109G_Boss = 0;
    public static int gSurBF109G_Normal = 0;
    public static int gSurFW190D_Boss = 0;
    public static int gSurFW190D_Normal = 0;
    public static int gSurTA152_Normal = 0;
    public static int gSurTA152_Boss = 0;
    public static int gSurME262E_Normal = 0;
    public static int gSurME262E_Boss = 0;
    
    public static int gSurBF110G_Normal = 0;
    public static int gSurBF110G_Boss = 0;
    
    // Fighter Available Range // FW190D
    public static float gFighterAvailableRange= 600;
    // Fighter Shoot Range
    public static float gFighterShootRange= 400; // BF109G
    public static float gFighterShootRange2= 350; // TA152
    public static float gFighterShootRange3= 200; // ME262
    public static float gFighterAwayRange= 100;
    
    public static float gFighterStatRate= 1;
    
    // The speed of enemy fighters
    // BF109G
    public static float gSpeed_BF109G_NORMAL= 33;
    public static float gSpeed_BF109G_BOSS= 35;
    
    // FW190D
    public static float gSpeed_FW190D_NORMAL= 35;
    public static float gSpeed_FW190D_BOSS= 38;
    
    // TA152
    public static float gSpeed_TA152_NORMAL= 42;
    public static float gSpeed_TA152_BOSS= 46;
    
    // ME262E
    public static float gSpeed_ME262E_NORMAL= 50;
    public static float gSpeed_ME262E_BOSS= 55;
    
    public static float gSpeed_Haunebu= 100;
    
    // BF110G
    public static float gSpeed_BF110G_NORMAL= 28;
    public static float gSpeed_BF110G_BOSS= 28;

    public static bool gInitPlayerHealthSurvival= true;

	public static string gAskForReviewURL = "http://itunes.apple.com/app/medal-of-gunner/id456815571?mt=8";
    
	// non-consumable IAP key
    public static string gKeyUnlockNonConsumable= "nonConsumable";
    
	// IAP key 2500 => Free in version 1.1
	public static string gKeyUnlockNonConsumable2= "nonConsumable2";
	
    // IAP key
    public static string gKeyUnlockBullets= "com.elvitec.global.welrinor.apix108";
    public static string gKeyUnlockArmor= "com.elvitec.global.welrinor.flackjacket";
    public static string gKeyUnlockTelescope= "com.elvitec.global.welrinor.newtelescope";
    public static string gKeyUnlockOil= "com.elvitec.global.welrinor.gunoil";
    
    public static string gKeyGameCoin1= "com.elvitec.global.welrinor.50000";
    public static string gKeyGameCoin2= "com.elvitec.global.welrinor.170000";
    public static string gKeyGameCoin3= "com.elvitec.global.welrinor.500000";
    public static string gKeyGameCoin4= "com.elvitec.global.welrinor.1200000";
    
    public static string gKeyUpgradeBulletsBox= "com.elvitec.global.welrinor.accuracyrate";
    public static string gKeyUpgradeBulletsDamage= "com.elvitec.global.welrinor.ammopower";
    public static string gKeyUpgradeArmor= "com.elvitec.global.welrinor.hp";
    public static string gKeyUpgradePinup= "com.elvitec.global.welrinor.pinupgirl";
    
    public static string gKeyItemsCrossFire= "com.elvitec.global.welrinor.salvoorder";
    public static string gKeyItemsAdFree= "com.elvitec.global.welrinor.noad";

	public static string gURLMoreGames = "http://m.elvitec.com?lang=eng&game=6";

    // SFX and BGM option array
    public static int gOptionSoundBM= 1; // ON/OFF: [0/1]
    public static int gOptionSoundFX= 1; // ON/OFF: [0/1]

    // Graphic quality: [High, Low]
    public static int gOptionGraphic= 1;

    // Setting "Game Goal" UI On/Off for news time
    public static int gOptionTiltOnOff= 1;
    public static int gOptionVibeOnOff= 1;
    
	/// <summary>
	/// Only 0 and 1 are accepted by SetAntiAliasing; other values are logged as errors there.
	/// </summary>
	public static int gOptionAntiAliasing = 0; // None
	
    public static bool gLoadedHighRanks = false;
	
    /// <summary>
    /// Training setup only sets the new-telescope flag and leaves every other item field as it was.
    /// </summary>
    public static void ModeTrainingStatus()
    {
        gItemTelescopeNew= true;
    }
    
    /// <summary>
    /// Sums each kill counter times its per-aircraft weight. For example, three normal BF109G kills
    /// and one boss give 3*100 + 150 = 450.
    /// </summary>
    public static float CaculateShootdownScore()
    {
        float _result= 0;
        // All eleven counter-weight pairs must stay in step with the gScore fields; a newly added
        // aircraft type contributes nothing until it is added here.
        _result= gBF109G_Normal * gScoreBf109Nor + gBF109G_Boss * gScoreBf109Boss +
                gFW190D_Normal * gScoreFw190dNor + gFW190D_Boss * gScoreFw190dBoss +
                gTA152_Normal * gScoreTa152Nor + gTA152_Boss * gScoreTa152Boss +
                gME262E_Normal * gScoreMe262eNor + gME262E_Boss * gScoreMe262eBoss +
                gHaunebu * gScoreHaunebu + gBF110G_Normal * gScoreBF110GNor +
                gBF110G_Boss * gScoreBF110GBoss;
        return _result;
    }

    /// <summary>
    /// Uses fixed per-kill amounts written inline rather than fields. For example, three normal
    /// BF109G kills and one boss give 3*4 + 6 = 18.
    /// </summary>
    public static float CalculateShootdownPay()
    {
        // payment: 
        //		BF109G:	 $  4.0 
        //		BF109G(Boss): $  6.0 
        //		FW190D:	 $  8.0 
        //		FW190D(Boss): $ 12.0 
        //		TA152:	 $ 16.0 
        //		TA152(Boss):	 $ 24.0 
        //		ME262E:	 $ 32.0 
        //		ME262E(Boss): $ 48.0 
        //		Haunebu:	 $960.0
        //		BF110G: $400
        
        float result = 0;
        // Each normal rate here is the gScore weight divided by 25, so 100 becomes 4. BF110G and
        // Haunebu do not follow that ratio: 500 becomes 400, and 24000 becomes 960.
        result= gBF109G_Normal * 4  + gBF109G_Boss * 6  + 
                gFW190D_Normal * 8  + gFW190D_Boss * 12  + 
                gTA152_Normal * 16 + gTA152_Boss * 24 + 
                gME262E_Normal * 32 + gME262E_Boss * 48 + 
                gHaunebu * 960 + gBF110G_Normal * 400 + 
                gBF110G_Boss * 400;
        return result;
    }

    public static void SetInitOption()
    {
        // sound
		int[] volume= PlayerData.LoadOptionSound();
		// LoadOptionSound's array is read by position: index 0 is background music and index 1 is
		// effects. It must hold at least two entries.
		gOptionSoundBM = volume[0];
		gOptionSoundFX = volume[1];

		gOptionVibeOnOff = PlayerData.LoadOptionVibeOnOff();
		gOptionGraphic= PlayerData.LoadOptionGraphic();
		gOptionAntiAliasing = PlayerData.LoadOptionAntiAliasing();
		// Called after the load so the saved anti-aliasing choice takes effect at once instead of
		// waiting for a later SetAntiAliasing call.
		SetAntiAliasing();
    }

	/// <summary>
	/// Maps the stored option to Unity's sample count. Option 0 gives 0 and option 1 gives 2. Any
	/// other value logs an error and leaves QualitySettings unchanged.
	/// </summary>
	public static void SetAntiAliasing()
	{
		if (gOptionAntiAliasing == 0) // None
			QualitySettings.antiAliasing = 0;
		else if (gOptionAntiAliasing == 1) // 2x
			QualitySettings.antiAliasing = 2;
		else
			Debug.LogError("Error! AntiAliasing!");
	}
    
    /// <summary>
    /// Default tilt speed when none is saved.
    /// </summary>
    public static float initTilt = 125f;

    /// <summary>
    /// Overwrites both tilt fields from PlayerData; the field defaults matter only before this
    /// runs.
    /// </summary>
    public static void SetInitTilt()
    {
        gOptionTiltOnOff= PlayerData.LoadOptionTiltOnOff();
        gRotationSpeed= PlayerData.LoadOptionTilt();
    }
    
    //-----------------------------------
    
    public static void UseRandomlySelectedItem(int index)
    {
        // Indices 1 to 3 add 100, 200 or 300 health, subject to the cap. Indices 4 to 6 add 50,
        // 100 or 150 bullets to the current gun position. Anything else, including 0, only logs an
        // error.
        int _index = index;
        
        // Bullet items depend on gCurGunPos being valid at call time, because AddItemBullets
        // decides which counter gets the ammo.
        if (_index == 1)
        {
            AddPlayerHealthPoint(100);
            Debug.LogWarning("got coffee, health: " + gPlayerHealth);
        }
        else if (_index == 2)
        {
            AddPlayerHealthPoint(200);
            Debug.LogWarning("got soup, health: " + gPlayerHealth);
        }
        else if (_index == 3)
        {
            AddPlayerHealthPoint(300);
            Debug.LogWarning("got chocolate, health: " + gPlayerHealth);
        }
        else if (_index == 4)
        {
            AddItemBullets(50);
            Debug.LogWarning("got bullets +50");
        }
        else if (_index == 5)
        {
            AddItemBullets(100);
            Debug.LogWarning("got bullets +100");
        }
        else if (_index == 6)
        {
            AddItemBullets(150);
            Debug.LogWarning("got bullets +150");
        }
        else
        {
            Debug.LogError("index error");
        }
    }
    
    /// <summary>
    /// Adds the points and then clamps at gPlayerLimitHealth. Only the upper bound is enforced, so
    /// a negative argument lowers health with no floor.
    /// </summary>
    public static void AddPlayerHealthPoint(float point)
    {
        gPlayerHealth += point;
        
        // The negated less-than also catches a value exactly equal to the limit, which just
        // reassigns the same number.
        if (!(gPlayerHealth < gPlayerLimitHealth))
            gPlayerHealth= gPlayerLimitHealth;
    }
    
    /// <summary>
    /// Restores all eight positions at once, not only the current gun position.
    /// </summary>
    public static void InitBulletsForEachGunPos()
    {
        gBulletBomb = gInitBulletBomb;
        gBulletMate = gInitBulletMate;
        gBulletTopTurret = gInitBulletTopTurret;
        gBulletRadio = gInitBulletRadio;
        gBulletBallTurret = gInitBulletBallTurret;
        gBulletBodyLeft = gInitBulletBodyLeft;
        gBulletBodyRight = gInitBulletBodyRight;
        gBulletTailTurret = gInitBulletTailTurret;
    }
    
    /// <summary>
    /// Spends one round at the current position and always returns 0. The remaining count has to be
    /// read through GetBulletsLeft.
    /// </summary>
    public static int UseGunBullets()
    {
        UseBulletsByEachPos();
        
        return 0;
    }
    
    /// <summary>
    /// Stores the chosen rate in gPlayerFireRate and also returns it. The tiers are 0.13 with
    /// API108, 0.12 with API99 and 0.11 with neither.
    /// </summary>
    public static float CheckPlayerFireRate()
    {
        if (gBulletAPI108)
            gPlayerFireRate= 0.13f;
        
        else if (gBulletAPI99)
            gPlayerFireRate= 0.12f;
        
        else
            gPlayerFireRate= 0.11f;
        
        return gPlayerFireRate;
    }
    
    /// <summary>
    /// Same flag order as the fire rate. Recoil drops from 0.5 to 0.4 with API99 and to 0.3 with
    /// API108, and the result is written to gPlayerGunRecoil.
    /// </summary>
    public static float CheckRecoil()
    {
        if (gBulletAPI108)
            gPlayerGunRecoil= 0.3f;
        
        else if (gBulletAPI99)
            gPlayerGunRecoil= 0.4f;
        
        else
            gPlayerGunRecoil= 0.5f;
        
        return gPlayerGunRecoil;
    }
    
    /// <summary>
    /// Writes gBulletTempRate: 0.5 with no upgrade, 0.6 with API99 and 0.7 with API108.
    /// </summary>
    public static float CheckBulletTempRate()
    {
        if (gBulletAPI108)
            gBulletTempRate= 0.7f;
        
        else if (gBulletAPI99)
            gBulletTempRate= 0.6f;
        
        else
            gBulletTempRate= 0.5f;
        
        return gBulletTempRate;
    }
    
    /// <summary>
    /// Unlike its sibling Check methods, this one only returns the speed (120, 130 or 140) and does
    /// not store it in gPlayerBulletSpeed.
    /// </summary>
    public static float CheckBulletSpeed()
    {
        float _speed;
        
        if (gBulletAPI108)
            _speed= 140;
        
        else if (gBulletAPI99)
            _speed= 130;
        
        else
            _speed= 120;
        
        return _speed;
    }
    
    /// <summary>
    /// Writes gBulletDamage: 90, 120 or 150, depending on which ammo flag wins.
    /// </summary>
    public static float CheckPlayerGunDamage()
    {
        if (gBulletAPI108)
            gBulletDamage= 150;
        
        else if (gBulletAPI99)
            gBulletDamage= 120;
        
        else
            gBulletDamage= 90;
        
        return gBulletDamage;
    }
    
    /// <summary>
    /// Each call returns a fresh four-entry array. Every tier's values are multiples of its first
    /// entry: 3, 4 or 5 times 1, 2, 3 and 4.
    /// </summary>
    public static float[] CheckGunJamming()
    {
        float[] _arrJamming= new float[4];
        
        if (gBulletAPI108)
        {
            _arrJamming[0]= 3;
            _arrJamming[1]= 6;
            _arrJamming[2]= 9;
            _arrJamming[3]= 12;
        }
        else if (gBulletAPI99)
        {
            _arrJamming[0]= 4;
            _arrJamming[1]= 8;
            _arrJamming[2]= 12;
            _arrJamming[3]= 16;
        }
        else
        {
            _arrJamming[0]= 5;
            _arrJamming[1]= 10;
            _arrJamming[2]= 15;
            _arrJamming[3]= 20;
        }
        
        return _arrJamming;
    }
    
    /// <summary>
    /// Adds to the counter picked by gCurGunPos with no upper cap. A negative argument would
    /// subtract without the zero clamp that UseBulletsByEachPos applies.
    /// </summary>
    public static void AddItemBullets(int bullets)
    {
        if (gCurGunPos== 1) // bomb
            gBulletBomb+= bullets;
        
        else if (gCurGunPos== 2) // mate
            gBulletMate+= bullets;
        
        else if (gCurGunPos== 3) // top turret
            gBulletTopTurret+= bullets;
        
        else if (gCurGunPos== 4) // radio
            gBulletRadio+= bullets;
        
        else if (gCurGunPos== 5) // ball turret
            gBulletBallTurret+= bullets;
        
        else if (gCurGunPos== 6) // body left
            gBulletBodyLeft+= bullets;
        
        else if (gCurGunPos== 7) // body right
            gBulletBodyRight+= bullets;
        
        else if (gCurGunPos== 8) // tail turret
            gBulletTailTurret+= bullets;
        
        else
            Debug.LogError("GlobalData.gCurGunPos Error, cur: " + gCurGunPos +
                           " (1: bomb, 2: mate, 3: top, 4: radio, 5: ball, 6: left, 7: right, 8: tail)");
    }
    
    /// <summary>
    /// Reads the counter for gCurGunPos. An invalid position logs an error and reports 0, which
    /// looks the same as an empty gun.
    /// </summary>
    public static int GetBulletsLeft()
    {
        int _result;
        if (gCurGunPos == 1) // bomb
            _result= gBulletBomb;
        
        else if (gCurGunPos == 2) // mate
            _result= gBulletMate;
        
        else if (gCurGunPos == 3) // top turret
            _result= gBulletTopTurret;
        
        else if (gCurGunPos == 4) // radio
            _result= gBulletRadio;
        
        else if (gCurGunPos == 5) // ball turret
            _result= gBulletBallTurret;
        
        else if (gCurGunPos == 6) // body left
            _result= gBulletBodyLeft;
        
        else if (gCurGunPos == 7) // body right
            _result= gBulletBodyRight;
        
        else if (gCurGunPos == 8) // tail turret
            _result= gBulletTailTurret;
        
        else
        {
            Debug.LogError("GlobalData.gCurGunPos Error, cur: " + gCurGunPos +
                           " (1: bomb, 2: mate, 3: top, 4: radio, 5: ball, 6: left, 7: right, 8: tail)");
            // Defaulting to 0 keeps the return defined for bad positions instead of leaving the
            // result unassigned.
            _result= 0;
        }
        
        return _result;
    }

    /// <summary>
    /// Subtracts one round from the current position's counter and clamps at zero. A counter
    /// already at 0 drops to -1 and is reset to 0, so it never stays negative.
    /// </summary>
    public static void UseBulletsByEachPos()
    {
        if (gCurGunPos == 1) // bomb
        {
            // The decrement happens before the check, which is why the test is less-than-or-equal
            // rather than a test made before subtracting.
            gBulletBomb--;
            if (gBulletBomb <= 0)
                gBulletBomb = 0;
        }
        else if (gCurGunPos == 2) // mate
        {
            gBulletMate--;
            if (gBulletMate <= 0)
                gBulletMate = 0;
        }
        else if (gCurGunPos == 3) // top turret
        {
            gBulletTopTurret--;
            if (gBulletTopTurret <= 0)
                gBulletTopTurret = 0;
        }
        else if (gCurGunPos == 4) // radio
        {
            gBulletRadio--;
            if (gBulletRadio <= 0)
                gBulletRadio = 0;
        }
        else if (gCurGunPos == 5) // ball turret
        {
            gBulletBallTurret--;
            if (gBulletBallTurret <= 0)
                gBulletBallTurret = 0;
        }
        else if (gCurGunPos == 6) // body left
        {
            gBulletBodyLeft--;
            if (gBulletBodyLeft <= 0)
                gBulletBodyLeft = 0;
        }
        else if (gCurGunPos == 7) // body right
        {
            gBulletBodyRight--;
            if (gBulletBodyRight <= 0)
                gBulletBodyRight = 0;
        }
        else if (gCurGunPos == 8) // tail turret
        {
            gBulletTailTurret--;
            if (gBulletTailTurret <= 0)
                gBulletTailTurret = 0;
        }
        else
            Debug.LogError("GlobalData.gCurGunPos Error, cur: " + gCurGunPos +
                           " (1: bomb, 2: mate, 3: top, 4: radio, 5: ball, 6: left, 7: right, 8: tail)");
    }
    
    /// <summary>
    /// Walks every renderer's shared materials and reads the width of each non-null main texture.
    /// The method returns nothing; its only effect is touching those textures. The object's own
    /// renderers are visited in the first pass, and visited again in the second pass because
    /// Unity's GetComponentsInChildren also returns components on the object itself.
    /// </summary>
    public static void PreloadGameObject (GameObject gameObj)
    {
        Renderer[] _renderers= null;
        Renderer _r = null;
        Material _m = null;
        int _texWidth;
        
        // sharedMaterials is used instead of materials, so reading them does not create
        // per-renderer material copies.
        _renderers = gameObj.GetComponents<Renderer>();
        foreach (Renderer _r2 in _renderers)
        {
            _r = _r2;
            foreach (Material _m2 in _r.sharedMaterials)
            {
                _m = _m2;
                // Each material's texture is touched in turn.
                if (_m.mainTexture != null)
                    _texWidth = _m.mainTexture.width;
            }
        }
        
        // This second pass covers renderers on child objects.
        _renderers = gameObj.GetComponentsInChildren<Renderer>();
        foreach (Renderer _r3 in _renderers)
        {
            _r = _r3;
            foreach (Material _m3 in _r.sharedMaterials)
            {
                _m = _m3;
                if (_m.mainTexture != null)
                    _texWidth = _m.mainTexture.width;
            }
        }
    }
    
    /// <summary>
    /// Vibrates unless the vibration option is 0, but logs the caller's label in every case.
    /// </summary>
    public static void Vibrate (String where)
    {
        if (GlobalData.gOptionVibeOnOff != 0)
            Handheld.Vibrate();

        Debug.Log("Vibrate: " + where);
    }
    
    /// <summary>
    /// Picks the highest rank that has a medal by checking the extreme array first, then hard, then
    /// normal. Within each array it checks indices 18, 12, 6 and 0 in that order, so each array
    /// must hold at least 19 entries. The idIndex argument is not read.
    /// </summary>
    public static void GetHighRanks (int idIndex)
    {
        Debug.Log("GetHighRanks ()");

        // The three arrays are fetched fresh from PlayerData on each call.
        int[] arrMedal_N = PlayerData.GetNormalMedals();
        int[] arrMedal_H = PlayerData.GetHardMedals();
        int[] arrMedal_E = PlayerData.GetExtremeMedals();

        // For example, if every extreme entry checked is 0 and the hard array has index 6 above 0
        // but index 12 at 0, the scroll index becomes 8.
        if (arrMedal_E[18] > 0)
            gMainMenuScrollIndex= 14; // US GENERAL
        
        else if (arrMedal_E[12] > 0)
            gMainMenuScrollIndex= 13; // US LIEUTENANT
        
        else if (arrMedal_E[6] > 0)
            gMainMenuScrollIndex= 12; // US RANGER
        
        else if (arrMedal_E[0] > 0)
            gMainMenuScrollIndex= 11; // US PRIVATE
        
        else if (arrMedal_H[18] > 0)
            gMainMenuScrollIndex= 10; // British GENERAL
        
        else if (arrMedal_H[12] > 0)
            gMainMenuScrollIndex= 9; // British LIEUTENANT
        
        else if (arrMedal_H[6] > 0)
            gMainMenuScrollIndex= 8; // British RANGER
        
        else if (arrMedal_H[0] > 0)
            gMainMenuScrollIndex= 7; // British PRIVATE
        
        else if (arrMedal_N[18] > 0)
            gMainMenuScrollIndex= 6; // Soldiet GENERAL
        
        else if (arrMedal_N[12] > 0)
            gMainMenuScrollIndex= 5; // Soldiet LIEUTENANT
        
        else if (arrMedal_N[6] > 0)
            gMainMenuScrollIndex= 4; // Soldiet RANGER
        
        else if (arrMedal_N[0] > 0)
            gMainMenuScrollIndex= 3; // Soldiet PRIVATE
        
        else
            gMainMenuScrollIndex= 2; // ROOKY
        
        // Set only after the index is assigned, so it signals that gMainMenuScrollIndex now
        // reflects saved medals.
        gLoadedHighRanks = true;
    }
}
