/*
 * Runs the end-of-mission result screen as a sequence of pages that GlobalData.gResultPage selects
 * and OnGUI draws. Start calls InitResultData, which loads textures and fonts, builds
 * screen-scaled rects and reads rank and score data. Page 1 reveals one icon per destroyed enemy
 * and adds its score, page 2 counts up the bonus scores in a coroutine, and page 3 counts up the
 * pay. Each page sets the shared bDone flag when its count ends, and that shows the OK button;
 * pressing it advances the page, and after page 3 a LoadMenu message is sent upward.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WELRINORResult : MonoBehaviour
{
	//textures
	public Texture2D textureResultFrame;
	/// <summary>
	/// Covers the whole base canvas of screenX by screenY, which only InitResult assigns in this
	/// class.
	/// </summary>
	public Rect rectFrame;
	/// <summary>
	/// Shared "current page finished" flag. DrawFighters, both coroutines and page 0 set it; it
	/// controls whether OnGUI shows the OK button, and the OK press clears it.
	/// </summary>
	public bool bDone;
	public Rect rectTraining;
	public Rect rectNormal;
	public Rect rectHard;
	public Rect rectExtreme;
	public Rect rectMissionResult;
	public Rect rectMedal;
	public Rect rectOK;
	public GUIStyle styleOK;
	public Texture2D textureTraining;
	public Texture2D textureMissionComplete;
	public Texture2D textureMissionFailed;
	public Texture2D textureSurvival;
	public float time;
	/// <summary>
	/// Sum of the per-type kill counts copied by CalFighters, and the length of fighters and
	/// rectFighters.
	/// </summary>
	public int totalDestroyed;
	/// <summary>
	/// These per-type counts are copied from GlobalData and then decremented to zero by CalFighters
	/// as it fills fighters, so afterwards they no longer hold the kill counts.
	/// </summary>
	public int haunebu;
	public int bf109Boss;
	public int bf109Nor;
	public int fw190dBoss;
	public int fw190dNor;
	public int ta152Boss;
	public int ta152Nor;
	public int me262eBoss;
	public int me262eNor;
	public int bf110gNor;
	public int bf110gBoss;
	/// <summary>
	/// One icon per destroyed enemy, grouped by type in CalFighters' order. FightersScore finds
	/// each entry's type by comparing it by reference with the texture fields below.
	/// </summary>
	public Texture2D[] fighters;
	public Rect[] rectFighters;
	public Texture2D textureDifficulty;
	public Texture2D textureNormal;
	public Texture2D textureHard;
	public Texture2D textureExtreme;
	public Texture2D textureHaunebu;
	public Texture2D textureBf109Boss;
	public Texture2D textureBf109Nor;
	public Texture2D textureFw190dBoss;
	public Texture2D textureFw190dNor;
	public Texture2D textureTa152Boss;
	public Texture2D textureTa152Nor;
	public Texture2D textureMe262eBoss;
	public Texture2D textureMe262eNor;
	public Texture2D textureBf110GNor;
	public Texture2D textureBf110GBoss;
	public Texture2D textureCurRank;
	/// <summary>
	/// CalFighters fills indices 0 to 11, four per difficulty band: 0-3 normal, 4-7 hard, 8-11
	/// extreme.
	/// </summary>
	public Texture2D[] textureRanks = new Texture2D[13];
	public Texture2D textureBronze;
	public Texture2D textureSilver;
	public Texture2D textureDisSCross;
	public Texture2D textureHonor;
	public Texture2D texturePurpleHeart;
	/// <summary>
	/// Medal drawn by OnGUI when not null; set by CheckCurMedal, or to the purple heart on page 0.
	/// </summary>
	public Texture2D curMedal;
	public Texture2D[] textureSubmitRanking = new Texture2D[2];	
	public Rect rectSubmitRanking;
	public GUIStyle buttonSubmitRanking;
	public string stringTitle;
	public Rect rectDifficulty;
	public Rect rectMoney;
	public Rect rectBestScore;
	public Rect rectTotalDifficultyScore;
	public Rect rectTitle;
	public GUIStyle fontHelvetica18Yellow;
	public GUIStyle fontHelvetica18White;
	public GUIStyle fontHelvetica14Yellow;
	/// <summary>
	/// Number of icons revealed so far on page 1. DrawFighters' catch-up loop can push it past
	/// totalDestroyed within a frame, and Update clamps it back.
	/// </summary>
	public int totalDrawFighters;
	public int beforeTime;
	/// <summary>
	/// Time.time at which DrawFighters reveals the next icon; drawRate is the seconds between
	/// reveals.
	/// </summary>
	public float nextDrawTime;
	public float drawRate;
	public float totalDifficultyScore;
	public float bestScore;
	public int totalScore;
	public float lifeScore;
	public float saveScore;
	public float medalScore;
	public int intLifeScore;
	public int intSaveScore;
	public int intMedalScore;
	public float playerMoney;
	public float totalPay;
	public float totalEarned;
	public float basicPay;
	public float combatPay;
	public int intBasicPay;
	public int intCombatPay;
	/// <summary>
	/// Phase flags for ShowBonusScores: life, then save, then medal. Only bLifeScore starts true,
	/// and each phase hands over to the next when it reaches its target.
	/// </summary>
	bool bLifeScore = true;
	bool bSaveScore;
	bool bMedalScore;
	/// <summary>
	/// Guards keep OnGUI, which runs several times per frame, from starting the bonus or pay
	/// coroutine more than once.
	/// </summary>
	bool bBonusCounting;
	bool bPayCounting;
	/// <summary>
	/// Phase flags for ShowGameMoney; basic pay runs first, then combat pay.
	/// </summary>
	public bool bBasicPay = true;
	public bool bCombatPay;
	/// <summary>
	/// Each coroutine step adds scoreRate times the target, then waits scoreRate*30 seconds. A
	/// phase therefore takes about 30 seconds whatever the rate: with 0.1 it runs 10 steps of 3 s
	/// each.
	/// </summary>
	public float scoreRate;
	public GUIStyle styleEmpty;
	/// <summary>
	/// Counts OnGUI passes on page 1 before DrawFighters first runs. It stops at 6, because
	/// DrawFighters sets bLoaded.
	/// </summary>
	public int waitCounts;
	public bool bLoaded;
	public float screenX;
	public float screenY;
	public Rect rectRank;
	public Rect rectRankTexture;
	public Rect rectMissionNum;
	public string labelRank;
	public int labelMissionNum;
	/// <summary>
	/// Level-time stamps of when page 1 and page 2 finished; OnGUI advances the page automatically
	/// 10 seconds later.
	/// </summary>
	public float shootdownPageTime;
	public float bonusScorePageTime;
	public bool bCongrats;
	
	//labels
	public Rect rectLabelRank;
	/// <summary>
	/// In each label pair, index 0 is the caption rect and index 1 is the value rect.
	/// </summary>
	public Rect[] rectLabelTotalScore = new Rect[2];
	public Rect[] rectLabelLifeScore = new Rect[2];
	public Rect[] rectLabelB17Score = new Rect[2];
	public Rect[] rectLabelMedalScore = new Rect[2];
	public Rect[] rectLabelBasicPay = new Rect[2];
	public Rect[] rectLabelCombatPay = new Rect[2];
	public Rect[] rectLabelTotalPay = new Rect[2];
	
	//congrats ad
	public GUIStyle buttonBack;
	public Rect rectWindowAD;
	public Rect rectBack;
	public Texture2D textureWindowAD;
	public Texture2D[] textureBack = new Texture2D[2];	
	public bool adQueried;
	
	public virtual void Update ()
	{
		// Refreshed every frame with the seconds since the scene loaded.
		time = Time.timeSinceLevelLoad;
		// Undoes any overshoot from DrawFighters' catch-up loop, so OnGUI's icon loop never
		// indexes past the arrays on later frames.
		if ( totalDrawFighters >= totalDestroyed )
			totalDrawFighters = totalDestroyed;
	}
	
	public virtual void Start ()
	{
		// Runs first so that textures, rects and scores exist before anything reads them.
		InitResultData();
		totalPay = GlobalData.gTotalPay;		
		// Starts from the stored balance minus gTotalPay; ShowGameMoney then adds gBasicPay and
		// gCombatPay to it as the count runs.
		playerMoney = PlayerData.GetMoney() - totalPay;
		GlobalData.gInitMain = false;
		
		adQueried = false;
	}
	
	public virtual void OnDestroy ()
	{
	}
	
	public virtual void InitResultData ()
	{
		totalScore = 0;
		totalEarned = 0;
		
		// Sized in base units from screenX and screenY, then scaled by ScreenResolution.
		rectFrame = new Rect ( 0, 0, ScreenResolution.Width(screenX), ScreenResolution.Height(screenY) );
		
		// Each style loads its font separately from the path ScreenResolution.GetFont returns, and
		// all three are right-aligned by default.
		fontHelvetica14Yellow.font = ( Font )Resources.Load ( ScreenResolution.GetFont(), typeof( Font ) );
		
		fontHelvetica14Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica14Yellow.alignment = TextAnchor.MiddleRight;
		
		fontHelvetica18Yellow.font = ( Font )Resources.Load ( ScreenResolution.GetFont(), typeof( Font ) );
		fontHelvetica18Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica18Yellow.alignment = TextAnchor.MiddleRight;
		
		fontHelvetica18White.font = ( Font )Resources.Load ( ScreenResolution.GetFont(), typeof( Font ) );
		fontHelvetica18White.normal.textColor = Color.white;
		fontHelvetica18White.alignment = TextAnchor.MiddleRight;
		
		// Rank badges are loaded four per band. GetMissionInfo later picks one at
		// gMainMenuScrollIndex - 3.
		textureRanks[0] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankNormal1, typeof( Texture2D ) );
		textureRanks[1] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankNormal2, typeof( Texture2D ) );
		textureRanks[2] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankNormal3, typeof( Texture2D ) );
		textureRanks[3] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankNormal4, typeof( Texture2D ) );
		textureRanks[4] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankHard1, typeof( Texture2D ) );
		textureRanks[5] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankHard2, typeof( Texture2D ) );
		textureRanks[6] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankHard3, typeof( Texture2D ) );
		textureRanks[7] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankHard4, typeof( Texture2D ) );
		textureRanks[8] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankExtreme1, typeof( Texture2D ) );
		textureRanks[9] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankExtreme2, typeof( Texture2D ) );
		textureRanks[10] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankExtreme3, typeof( Texture2D ) );
		textureRanks[11] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureRankExtreme4, typeof( Texture2D ) );
		
		textureResultFrame = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultFrame, typeof( Texture2D ) );
		
		textureHaunebu = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultHaunebu, typeof( Texture2D ) );
		textureBf109Boss = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultBF109_B, typeof( Texture2D ) );
		textureBf109Nor = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultBF109_N, typeof( Texture2D ) );
		textureFw190dBoss = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultFW190_B, typeof( Texture2D ) );
		textureFw190dNor = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultFW190_N, typeof( Texture2D ) );
		textureTa152Boss = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultTA152_B, typeof( Texture2D ) );
		textureTa152Nor = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultTA152_N, typeof( Texture2D ) );
		textureMe262eBoss = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultME262_B, typeof( Texture2D ) );
		textureMe262eNor = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultME262_N, typeof( Texture2D ) );
		textureBf110GNor = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultME262_N, typeof( Texture2D ) );
		textureBf110GBoss = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultME262_N, typeof( Texture2D ) );
		textureNormal = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureButtonLvNormal, typeof( Texture2D ) );
		textureHard = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureButtonLvHard, typeof( Texture2D ) );
		textureExtreme = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureButtonLvExtreme, typeof( Texture2D ) );
		
		textureSurvival = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultSurvival, typeof( Texture2D ) );
		
		
		textureSubmitRanking[0] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultSubmitRanking1,  typeof( Texture2D ) );
		textureSubmitRanking[1] = ( Texture2D )Resources.Load ( WelriNorFilePath.TextureResultSubmitRanking2,  typeof( Texture2D ) );
		
		// The button shows image 0 normally and image 1 while pressed; its rect below takes image
		// 0's size.
		buttonSubmitRanking.normal.background = textureSubmitRanking[0];
		buttonSubmitRanking.active.background = textureSubmitRanking[1];
		
		rectSubmitRanking = new Rect ( ScreenResolution.Width(105), ScreenResolution.Height(228),
									   ScreenResolution.Width(textureSubmitRanking[0].width), ScreenResolution.Height(textureSubmitRanking[0].height) );;			
		
		// Values 1 to 3 and their survival counterparts 4 to 6 share a badge: for example, 2 and 5
		// both show Hard. For 0 no badge is chosen, and OnGUI skips drawing it in that case.
		if ( GlobalData.gDifficulty == 1 || GlobalData.gDifficulty == 4 )
			textureDifficulty = textureNormal;
		else if ( GlobalData.gDifficulty == 2 || GlobalData.gDifficulty == 5 )
			textureDifficulty = textureHard;
		else if ( GlobalData.gDifficulty == 3 || GlobalData.gDifficulty == 6 )
			textureDifficulty = textureExtreme;
		
		// Centred horizontally in base units: with screenX 480 and a badge 100 wide, x = 240 - 50
		// = 190 before scaling.
		rectDifficulty = new Rect ( ScreenResolution.Width((screenX/2) - (textureNormal.width/2)), ScreenResolution.Height(44), 
									ScreenResolution.Width( textureNormal.width), ScreenResolution.Height( textureNormal.height));
		
		rectRank = new Rect ( ScreenResolution.Width(15),
								ScreenResolution.Height(50),
								ScreenResolution.Width(100), 
								ScreenResolution.Height(30));
		
		rectMissionNum = new Rect ( ScreenResolution.Width(14), 
									ScreenResolution.Height(73), 
									ScreenResolution.Width(100), 
									ScreenResolution.Height(30));
		
		rectRankTexture = new Rect ( ScreenResolution.Width(10), ScreenResolution.Height(43),
									 ScreenResolution.Width(textureRanks[0].width), ScreenResolution.Height(textureRanks[0].height));
		
		// Sizes are read here from inspector-assigned assets (textureBronze, styleOK's
		// background), so these must be set before this method runs or the property access throws.
		rectMedal = new Rect ( ScreenResolution.Width(362), ScreenResolution.Height(135), 
								ScreenResolution.Width(textureBronze.width), ScreenResolution.Height(textureBronze.height));

		rectOK = new Rect ( ScreenResolution.Width(364), ScreenResolution.Height(268),  
							ScreenResolution.Width(styleOK.normal.background.width), ScreenResolution.Height(styleOK.normal.background.height) );

		rectTitle = new Rect ( ScreenResolution.Width(80), ScreenResolution.Height(123),  
							   ScreenResolution.Width(200), ScreenResolution.Height(30) );
		
		rectMoney = new Rect ( ScreenResolution.Width(230), ScreenResolution.Height(273),  
							   ScreenResolution.Width(100), ScreenResolution.Height(30) );
		
		//Labels
		rectBestScore = new Rect ( ScreenResolution.Width(70), ScreenResolution.Height(273),  
								   ScreenResolution.Width(100), ScreenResolution.Height(30) );
		
		rectTotalDifficultyScore = new Rect ( ScreenResolution.Width(350), ScreenResolution.Height(73),  
								   			  ScreenResolution.Width(100), ScreenResolution.Height(30) );
		
		// Label rects are written in base coordinates and passed through ScreenResolution.RectX
		// together below.
		rectLabelRank = new Rect ( 35, 140, 290, 80 );
		rectLabelTotalScore[0] = new Rect ( 50, 242, 70, 30 );
		rectLabelTotalScore[1] = new Rect ( 200, 242, 100, 30 );

		rectLabelLifeScore[0] = new Rect ( 50, 152, 70, 30 );
		rectLabelLifeScore[1] = new Rect ( 200, 152, 100, 30 );
		rectLabelB17Score[0] = new Rect ( 50, 182, 70, 30 );
		rectLabelB17Score[1] = new Rect ( 200, 182, 100, 30 );
		rectLabelMedalScore[0] = new Rect ( 50, 212, 70, 30 );
		rectLabelMedalScore[1] = new Rect ( 200, 212, 100, 30 );
		rectLabelBasicPay[0] = new Rect ( 50, 155, 110, 20 );
		rectLabelBasicPay[1] = new Rect ( 200, 155, 100, 20 );
		rectLabelCombatPay[0] = new Rect ( 50, 180, 110, 20 );
		rectLabelCombatPay[1] = new Rect ( 200, 180, 100, 20 );
		rectLabelTotalPay[0] = new Rect ( 50, 205, 110, 20 );
		rectLabelTotalPay[1] = new Rect ( 200, 205, 100, 20 );
		
		rectLabelRank = ScreenResolution.RectX(rectLabelRank);
		rectLabelTotalScore[0] = ScreenResolution.RectX(rectLabelTotalScore[0]);
		rectLabelTotalScore[1] = ScreenResolution.RectX(rectLabelTotalScore[1]);

		rectLabelLifeScore[0] = ScreenResolution.RectX(rectLabelLifeScore[0]);
		rectLabelLifeScore[1] = ScreenResolution.RectX(rectLabelLifeScore[1]);
		rectLabelB17Score[0] = ScreenResolution.RectX(rectLabelB17Score[0]);
		rectLabelB17Score[1] = ScreenResolution.RectX(rectLabelB17Score[1]);
		rectLabelMedalScore[0] = ScreenResolution.RectX(rectLabelMedalScore[0]);
		rectLabelMedalScore[1] = ScreenResolution.RectX(rectLabelMedalScore[1]);
		rectLabelBasicPay[0] = ScreenResolution.RectX(rectLabelBasicPay[0]);
		rectLabelBasicPay[1] = ScreenResolution.RectX(rectLabelBasicPay[1]);
		rectLabelCombatPay[0] = ScreenResolution.RectX(rectLabelCombatPay[0]);
		rectLabelCombatPay[1] = ScreenResolution.RectX(rectLabelCombatPay[1]);
		rectLabelTotalPay[0] = ScreenResolution.RectX(rectLabelTotalPay[0]);
		rectLabelTotalPay[1] = ScreenResolution.RectX(rectLabelTotalPay[1]);
		

		// Must follow the textureRanks loading above, because GetMissionInfo indexes into that
		// array.
		GetMissionInfo();
		GetScores();
		
		// Asks the Android activity to show a rate popup while fewer than three cancels are
		// stored. onPopupOk stores 5 and onPopupCancel adds one, so one OK or three cancels end
		// the requests.
		if ( PlayerData.GetRateCancelCount() < 3 )
		{
			AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("showRatePopup");
		}
	}
	
	public virtual void GetScores () 
	{
		float[] tempScores;
		// Survival scores are indexed 0 to 2, matching gDifficulty 4 to 6.
		tempScores = PlayerData.GetSurvivalScores();
		bestScore = GlobalData.gCurBestScore;			
		int diff;
		diff = GlobalData.gDifficulty;
		// For campaign difficulties, the per-level scores for levels 1 to 25 are summed and index
		// 0 is skipped. Since += is used, the total builds on whatever the field already holds.
		if ( diff == 1 )
		{			
			float[] scores;
			scores = PlayerData.GetNormalScores();
			for ( int a = 1; a < 26; a ++ )
				totalDifficultyScore += scores[a];			
		}
		else if ( diff == 2 )
		{
			float[] scores;
			scores = PlayerData.GetHardScores();
			for ( int a = 1; a < 26; a ++ )
				totalDifficultyScore += scores[a];
		}
		else if ( diff == 3 )
		{
			float[] scores;
			scores = PlayerData.GetExtremeScores();
			for ( int a = 1; a < 26; a ++ )
				totalDifficultyScore += scores[a];
		}
		else if ( diff == 4 ) totalDifficultyScore = tempScores[0]; 
		else if ( diff == 5 ) totalDifficultyScore = tempScores[1]; 
		else if ( diff == 6 ) totalDifficultyScore = tempScores[2]; 
		
		
	}
	
	public virtual void GetMissionInfo ()
	{
		// Difficulty 0 shows a plain rank name with no mission number and no badge.
		if(GlobalData.gDifficulty == 0) 
		{
			labelRank = "Private";
			labelMissionNum = 0;
			textureCurRank = null;
		}
		else if ( GlobalData.gDifficulty > 0)
		{
			// Levels come in bands of six with the mission number restarting in each: level 9
			// gives Corporal mission 3, and levels 19 to 25 give S.Sergeant missions 1 to 7.
			if ( GlobalData.gCurPlayLevel <= 6 )
			{
				labelRank = "Private 1st";
				labelMissionNum = GlobalData.gCurPlayLevel;
			}
			else if ( GlobalData.gCurPlayLevel <= 12 )
			{
				labelRank = "Corporal";
				labelMissionNum = GlobalData.gCurPlayLevel - 6;
			}
			else if ( GlobalData.gCurPlayLevel <= 18 )
			{
				labelRank = "Sergeant";
				labelMissionNum = GlobalData.gCurPlayLevel - 12;
			}
			else if ( GlobalData.gCurPlayLevel <= 25 )
			{
				labelRank = "S.Sergeant";
				labelMissionNum = GlobalData.gCurPlayLevel - 18;
			}
			
			// Badge index comes from the menu scroll position, not from the play level: a scroll
			// index of 3 selects textureRanks[0].
			textureCurRank = textureRanks[GlobalData.gMainMenuScrollIndex - 3];
			
			
		}
		// Survival difficulties override everything above, so OnGUI shows no rank, mission number
		// or badge.
		if ( GlobalData.gDifficulty >= 4 )
		{			
			labelRank = string.Empty;
			labelMissionNum = 0;
			textureCurRank = null;
		}
	}
	
	public virtual void DrawFighters ()
	{
		// Stops OnGUI from counting further waitCounts.
		bLoaded = true;
		if ( totalDrawFighters < totalDestroyed ){
			// If more than one interval has passed, the schedule restarts at one frame ago, so a
			// stall reveals one icon instead of a burst. For example, with drawRate 0.2,
			// nextDrawTime 0 and Time.time 5, it resets to 5 minus deltaTime.
			if ( ( Time.time - drawRate) > nextDrawTime )
				nextDrawTime = Time.time - Time.deltaTime;
			// Reveals one icon for each interval already due, advancing the next reveal time by
			// drawRate each time.
			for ( ; nextDrawTime < Time.time; totalDrawFighters ++, nextDrawTime += drawRate )
			{				
				// The score is added before the for step increments totalDrawFighters, so
				// FightersScore reads the icon being revealed. The int cast drops any fraction,
				// such as the 0.5 that a 1.5 multiplier can produce.
				totalScore = (int)( totalScore + FightersScore() );
			}
		}
		else if ( totalDrawFighters == totalDestroyed ) 
		{
			// The finish time is captured only on the first pass after the last icon, which starts
			// the 10-second auto-advance in OnGUI.
			if ( !bDone ) shootdownPageTime = Time.timeSinceLevelLoad;
			bDone = true;
		}
		else Debug.LogError ( "no more fighters to draw or draw error!");
	}
	
	public virtual void CheckCurMedal ()
	{
		// Medal codes 5 to 2 map to textures and 1 clears the medal; any other value leaves
		// curMedal as it was.
		if ( GlobalData.gCurMedal == 5 )
			curMedal = textureHonor;
		else if ( GlobalData.gCurMedal == 4 )
			curMedal = textureDisSCross;
		else if ( GlobalData.gCurMedal == 3 )
			curMedal = textureSilver;
		else if ( GlobalData.gCurMedal == 2 )
			curMedal = textureBronze;
		else if ( GlobalData.gCurMedal == 1 )
			curMedal = null;
	}
	
	public virtual float FightersScore ()
	{
		// Returns 0 for reveals beyond the last icon, which the catch-up loop in DrawFighters can
		// request.
		if ( totalDrawFighters >= totalDestroyed )
			return 0;
		else 
		{		 
			float fighter = 0;
			// The enemy type is found by reference comparison with the loaded textures, which is
			// why CalFighters stores those same references.
			if ( fighters[totalDrawFighters] == textureBf109Boss )
				fighter = GlobalData.gScoreBf109Boss;
			else if ( fighters[totalDrawFighters] == textureBf109Nor )
				fighter = GlobalData.gScoreBf109Nor;
			else if ( fighters[totalDrawFighters] == textureFw190dBoss )
				fighter = GlobalData.gScoreFw190dBoss;
			else if ( fighters[totalDrawFighters] == textureFw190dNor )
				fighter = GlobalData.gScoreFw190dNor;
			else if ( fighters[totalDrawFighters] == textureTa152Boss )
				fighter = GlobalData.gScoreTa152Boss;
			else if ( fighters[totalDrawFighters] == textureTa152Nor )
				fighter = GlobalData.gScoreTa152Nor;
			else if ( fighters[totalDrawFighters] == textureMe262eBoss )
				fighter = GlobalData.gScoreMe262eBoss;
			else if ( fighters[totalDrawFighters] == textureMe262eNor )
				fighter = GlobalData.gScoreMe262eNor;
			else if ( fighters[totalDrawFighters] == textureHaunebu )
				fighter = GlobalData.gScoreHaunebu;
			else if ( fighters[totalDrawFighters] == textureBf110GNor )
				fighter = GlobalData.gScoreBF110GNor;
			else if ( fighters[totalDrawFighters] == textureBf110GBoss )
				fighter = GlobalData.gScoreBF110GBoss;
			
			// Base score is scaled by difficulty: a 100-point enemy gives 150 on Hard (2) and 200
			// on Extreme (3). Other values, including 0 and survival, use the base score.
			if ( GlobalData.gDifficulty == 1 )
				fighter *= 1.0f;
			else if ( GlobalData.gDifficulty == 2 )
				fighter *= 1.5f;
			else if ( GlobalData.gDifficulty == 3 )
				fighter *= 2.0f;
			return fighter;
		}
	}
	
	public virtual void CalFighters ()
	{
		haunebu = GlobalData.gHaunebu;
		bf109Boss = GlobalData.gBF109G_Boss;
		bf109Nor = GlobalData.gBF109G_Normal;
		fw190dBoss = GlobalData.gFW190D_Boss;
		fw190dNor = GlobalData.gFW190D_Normal;
		ta152Boss = GlobalData.gTA152_Boss;
		ta152Nor = GlobalData.gTA152_Normal;
		me262eBoss = GlobalData.gME262E_Boss;
		me262eNor = GlobalData.gME262E_Normal;
		bf110gNor = GlobalData.gBF110G_Normal;
		bf110gBoss = GlobalData.gBF110G_Boss;
		
		// With kill counts as input, this total sizes both arrays below.
		totalDestroyed = bf109Boss + bf109Nor + fw190dBoss + fw190dNor + 
							ta152Boss + ta152Nor + me262eBoss + me262eNor + 
							haunebu + bf110gNor + bf110gBoss;
		
		fighters = new Texture2D[totalDestroyed];		
		rectFighters = new Rect[totalDestroyed];
		
		// Fills icons type by type in a fixed order, consuming each count: 2 Bf109 bosses and 1
		// Haunebu give [Bf109Boss, Bf109Boss, Haunebu].
		for ( int a = 0; a < totalDestroyed; a ++ )
		{
			if ( bf109Boss > 0 )
			{
				fighters[a] = textureBf109Boss;
				bf109Boss --;
			}
			else if ( bf109Nor > 0 )
			{
				fighters[a] = textureBf109Nor;
				bf109Nor --;
			}
			else if ( fw190dBoss > 0 )
			{
				fighters[a] = textureFw190dBoss;
				fw190dBoss --;
			}
			else if ( fw190dNor > 0 )
			{
				fighters[a] = textureFw190dNor;
				fw190dNor --;
			}
			else if ( ta152Boss > 0 )
			{
				fighters[a] = textureTa152Boss;
				ta152Boss --;
			}
			else if ( ta152Nor > 0 )
			{
				fighters[a] = textureTa152Nor;
				ta152Nor --;
			}
			else if ( me262eBoss > 0 )
			{
				fighters[a] = textureMe262eBoss;
				me262eBoss --;
			}
			else if ( me262eNor > 0 ) 
			{
				fighters[a] = textureMe262eNor;
				me262eNor --;
			}
			else if ( haunebu > 0 )
			{
				fighters[a] = textureHaunebu;
				haunebu --;
			}
			else if ( bf110gNor > 0 )
			{
				fighters[a] = textureBf110GNor;
				bf110gNor --;
			}
			else if ( bf110gBoss > 0 )
			{
				fighters[a] = textureBf110GBoss;
				bf110gBoss --;
			}
			else
			{
				// Reached only if every count runs out before the array is full; the remaining
				// entries stay null.
				Debug.LogError ( "error!" );
				break;
			}
		}
		// Positions depend on totalDestroyed and the icon size, so this runs after the arrays
		// exist.
		SetFightersRect ();
	}
	
	public virtual void SetFightersRect ()
	{
		// Lays icons out eight per row in base units, starting at x = 20 and y = 140, with rows 10
		// units apart. For example, index 10 is column 2 of row 2: x = 20 + 2*width, y = 150.
		for ( int a = 0; a < totalDestroyed; a ++ )
		{
			rectFighters[a].width = textureBf109Nor.width;
			rectFighters[a].height = textureBf109Nor.height;
			if ( a < 8 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * a;
				rectFighters[a].y = 140;
			}
			else if ( a < 16 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 8 );
				rectFighters[a].y = 150;
			}
			else if ( a < 24 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 16 );
				rectFighters[a].y = 160;
			}
			else if ( a < 32 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 24 );
				rectFighters[a].y = 170;
			}
			else if ( a < 40 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 32 );
				rectFighters[a].y = 180;
			}
			else if ( a < 48 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 40 );
				rectFighters[a].y = 190;
			}
			else if ( a < 56 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 48 );
				rectFighters[a].y = 200;
			}
			else if ( a < 64 )
			{
				rectFighters[a].x = 20 + rectFighters[a].width * ( a - 56 );
				rectFighters[a].y = 210;
			}
			else 
			{
				// From index 64 onward, each icon sits on top of icon a-64, nudged 0.5 right and 3
				// down.
				rectFighters[a].x = rectFighters[a-64].x + 0.5f;
				rectFighters[a].y = rectFighters[a-64].y + 3;
			}
			
			
			// The first 64 icons are scaled directly. Later ones are rebuilt from the
			// already-scaled icon a-64 plus scaled offsets, which replaces the base-unit values
			// set just above.
			if ( a < 64) {
				rectFighters[a].x = ScreenResolution.Width(rectFighters[a].x);
				rectFighters[a].y = ScreenResolution.Height(rectFighters[a].y);
			}
			else {
				rectFighters[a].x = rectFighters[a-64].x + ScreenResolution.Width(0.5f);
				rectFighters[a].y = rectFighters[a-64].y + ScreenResolution.Height(3);
			}
			// The unscaled width was used above for spacing; here it is replaced by the scaled
			// size.
			rectFighters[a].width = ScreenResolution.Width(textureBf109Nor.width);
			rectFighters[a].height = ScreenResolution.Height(textureBf109Nor.height);
		}
	}
	
	public virtual void InitResult ()
	{
		// Sets the base canvas that InitResultData uses for rectFrame and for centring the
		// difficulty badge.
		screenX = 480;
		screenY = 320;
		GlobalData.gResultBack = true;
		// CalFighters copies the current texture references into fighters. Those fields should
		// already be loaded so that FightersScore's reference comparisons match.
		CalFighters ();
		rectTraining.width = ScreenResolution.Width(textureTraining.width);
		rectTraining.height = ScreenResolution.Height(textureTraining.height);
		
		rectOK = new Rect ( ScreenResolution.Width(364), ScreenResolution.Height(268),  
							ScreenResolution.Width(styleOK.normal.background.width), ScreenResolution.Height(styleOK.normal.background.height) );

		rectMissionResult = new Rect ( ScreenResolution.Width(128), ScreenResolution.Height(75),
										 ScreenResolution.Width(textureMissionComplete.width), ScreenResolution.Height(textureMissionComplete.height) );
	}
	
	public virtual IEnumerator ShowBonusScores ()
	{
		// Each phase steps toward its target, snaps to it, adds it to totalScore once and enables
		// the next phase. For example, a life target of 500 with scoreRate 0.1 shows 50, 100 and
		// so on up to 500. A target of 0 completes on the first step.
		while ( bLifeScore )
		{
			lifeScore += (GlobalData.gLifeScore) * scoreRate;
			intLifeScore = (int)lifeScore;
			if (GlobalData.gLifeScore <= lifeScore )
			{				
				lifeScore = GlobalData.gLifeScore;
				intLifeScore = (int)lifeScore;
				bLifeScore = false;
				bSaveScore = true;
				bMedalScore = false;
				totalScore = (int)( totalScore + lifeScore );
			}
			// Time-based waits pace the count independently of frame rate; see scoreRate for the
			// total duration.
			yield return new WaitForSeconds( scoreRate * 30 );
		}
		while ( bSaveScore )
		{
			saveScore += (GlobalData.gSaveScore) * scoreRate;
			intSaveScore = (int)saveScore;
			if (GlobalData.gSaveScore <= saveScore )
			{				
				saveScore = GlobalData.gSaveScore;
				intSaveScore = (int)saveScore;
				bLifeScore = false;
				bSaveScore = false;
				bMedalScore = true;
				totalScore = (int)( totalScore + saveScore );
			}
			yield return new WaitForSeconds( scoreRate * 30 );
		}
		while ( bMedalScore )
		{
			medalScore += (GlobalData.gMedalScore) * scoreRate;
			intMedalScore = (int)medalScore;
			if (GlobalData.gMedalScore <= medalScore )
			{				
				medalScore = GlobalData.gMedalScore;
				intMedalScore = (int)medalScore;
				bLifeScore = false;
				bSaveScore = false;
				bMedalScore = false;
				totalScore = (int)( totalScore + medalScore );
				// Ends the bonus page: the OK button appears, and the timestamp starts OnGUI's
				// 10-second auto-advance.
				bDone = true;
				bonusScorePageTime = Time.timeSinceLevelLoad;
			}
			yield return new WaitForSeconds( scoreRate * 30 );
		}
	}
	
	public virtual IEnumerator ShowGameMoney ()
	{
		// Works like ShowBonusScores, but each finished pay is also added to playerMoney and
		// totalEarned once.
		while ( bBasicPay )
		{
			basicPay += (GlobalData.gBasicPay) * scoreRate;
			intBasicPay = (int)basicPay;
			if (GlobalData.gBasicPay <= basicPay )
			{
				basicPay = GlobalData.gBasicPay;
				intBasicPay = (int)basicPay;
				playerMoney += basicPay;
				bBasicPay = false;
				bCombatPay = true;
				totalEarned += basicPay;
			}
			yield return new WaitForSeconds( scoreRate * 30 );
		}		
		while ( bCombatPay )
		{
			combatPay += (GlobalData.gCombatPay) * scoreRate;
			intCombatPay = (int)combatPay;
			if (GlobalData.gCombatPay <= combatPay )
			{
				combatPay = GlobalData.gCombatPay;
				intCombatPay = (int)combatPay;
				playerMoney += combatPay;
				bBasicPay = false;
				bCombatPay = false;
				// Finishing combat pay ends the paycheck page and shows the OK button.
				bDone = true;
				totalEarned += combatPay;
			}
			yield return new WaitForSeconds( scoreRate * 30 );
		}
	}
	
	public virtual void OnGUI ()
	{	
		// The header (frame, difficulty badge, rank, mission number, result banner and scores) is
		// drawn on every page.
		GUI.DrawTexture ( rectFrame, textureResultFrame );
		
		if ( GlobalData.gDifficulty > 0 ) 
		GUI.DrawTexture ( rectDifficulty, textureDifficulty );
		
		if ( textureCurRank != null )
			GUI.DrawTexture ( rectRankTexture, textureCurRank );
		
		fontHelvetica14Yellow.alignment = TextAnchor.MiddleRight;
		if ( labelMissionNum > 0 )
			GUI.Label ( rectMissionNum, labelMissionNum.ToString(), fontHelvetica14Yellow );
		
		GUI.Label ( rectRank, labelRank, fontHelvetica14Yellow );
		
		
		// Page 0 is the failed-mission view; any later page shows the complete banner, or the
		// survival banner for gDifficulty 4 and up.
		if ( GlobalData.gResultPage >= 1 )
		{
			if ( GlobalData.gDifficulty < 4 )
				GUI.DrawTexture ( rectMissionResult, textureMissionComplete );
			else
				GUI.DrawTexture ( rectMissionResult, textureSurvival );
		}
		else 
			GUI.DrawTexture ( rectMissionResult, textureMissionFailed );
		
		
		// Scores are shown truncated to whole numbers.
		int _bestScore = (int)bestScore;
		int _totalDifficultyScore = (int)totalDifficultyScore;
		GUI.Label ( rectBestScore, _bestScore.ToString(), fontHelvetica14Yellow );
		GUI.Label ( rectTotalDifficultyScore, _totalDifficultyScore.ToString(), fontHelvetica14Yellow );
		
		// The title is centred, and the style is set back to right alignment afterwards for the
		// pages that use it for values.
		fontHelvetica18Yellow.alignment = TextAnchor.MiddleCenter;
		GUI.Label ( rectTitle, stringTitle, fontHelvetica18Yellow );
		
		fontHelvetica18Yellow.alignment = TextAnchor.MiddleRight;
		GUI.Label ( rectMoney, playerMoney.ToString(), fontHelvetica14Yellow );
		// Uses the Unity object truthiness check, so an unassigned or destroyed medal texture is
		// skipped.
		if ( curMedal) {
			GUI.DrawTexture ( rectMedal, curMedal );
		}
		
		if ( GlobalData.gResultPage == 0 )
		{
			// Assigned during this pass, so the purple heart appears from the next OnGUI pass
			// through the check above.
			curMedal = texturePurpleHeart;
			
			fontHelvetica14Yellow.alignment = TextAnchor.UpperLeft;
			GUI.Label (rectLabelRank, labelRank + MessageLoader.GetCommonMessage(82), fontHelvetica14Yellow);	
			// The failure page has nothing to count, so the OK button shows at once.
			bDone = true;
		}		
		
		if ( GlobalData.gResultPage == 1 )
		{
			// Waits a few OnGUI passes before revealing icons; after more than 5, DrawFighters
			// runs on every pass.
			if ( !bLoaded )
				waitCounts ++;
			stringTitle = "Shoot Down Record";
			if ( waitCounts > 5 )
				DrawFighters();
			
			// Draws every revealed icon. Once all are revealed, CheckCurMedal sets the medal to
			// show.
			for ( int a = 0; a < totalDrawFighters; a ++ )
			{
				if ( totalDrawFighters > totalDestroyed )
				{
					break;
				}
				if ( totalDrawFighters == totalDestroyed )
				{
					CheckCurMedal();
				}
				GUI.DrawTexture(rectFighters[a], fighters[a]);
			}
			// bDone stays set across this automatic page change, so the OK button remains
			// available on the next page.
			if ( bDone && ( Time.timeSinceLevelLoad - shootdownPageTime > 10 ) )
				GlobalData.gResultPage = 2;
			
			GUI.Label (rectLabelTotalScore[0], "total : ", fontHelvetica18White );
			
			GUI.Label (rectLabelTotalScore[1], totalScore.ToString() , fontHelvetica18Yellow );
			
		}
		else if ( GlobalData.gResultPage == 2 )
		{
			// The count starts on the first OnGUI pass of this page only.
			if ( !bBonusCounting )
			{
				bBonusCounting = true;
				StartCoroutine ( ShowBonusScores());
			}
			
			stringTitle = "Bonus Score";
			
			GUI.Label (rectLabelLifeScore[0], "Life :", fontHelvetica18White );
			GUI.Label (rectLabelLifeScore[1], intLifeScore.ToString(), fontHelvetica18Yellow );
			GUI.Label (rectLabelB17Score[0], "b-17 : ", fontHelvetica18White );
			GUI.Label (rectLabelB17Score[1], intSaveScore.ToString(), fontHelvetica18Yellow );
			GUI.Label (rectLabelMedalScore[0], "Medal : ", fontHelvetica18White );
			GUI.Label (rectLabelMedalScore[1], intMedalScore.ToString(), fontHelvetica18Yellow );
			GUI.Label (rectLabelTotalScore[0], "total : ", fontHelvetica18White );
			GUI.Label (rectLabelTotalScore[1], totalScore.ToString() , fontHelvetica18Yellow );
			// bonusScorePageTime stays 0 until ShowBonusScores finishes, which keeps the page from
			// advancing before the count ends.
			if ( ( Time.timeSinceLevelLoad - bonusScorePageTime > 10 ) && ( bonusScorePageTime != 0) )
				GlobalData.gResultPage = 3;
		}
		else if ( GlobalData.gResultPage == 3 )
		{
			// Raises the displayed best score, and for survival the displayed difficulty total, to
			// this run's total when it is higher.
			if ( !( bestScore >= totalScore ) )
				bestScore = totalScore;
			if ( GlobalData.gDifficulty > 3 )
			{
				if ( !( totalDifficultyScore >= totalScore ) )
					totalDifficultyScore = totalScore;
			}
			
			if ( !bPayCounting )
			{
				bPayCounting = true;
				StartCoroutine ( ShowGameMoney() );
			}

			stringTitle = "Paycheck";
			
			GUI.Label (rectLabelBasicPay[0], "Basic Pay: ", fontHelvetica18White );
			GUI.Label (rectLabelBasicPay[1], intBasicPay.ToString(), fontHelvetica18Yellow );
			GUI.Label (rectLabelCombatPay[0], "Combat Pay: ", fontHelvetica18White );
			GUI.Label (rectLabelCombatPay[1], intCombatPay.ToString() , fontHelvetica18Yellow );
			GUI.Label (rectLabelTotalPay[0], "Total: ", fontHelvetica18White );
			GUI.Label (rectLabelTotalPay[1], totalEarned.ToString(), fontHelvetica18Yellow );
			
			// Only survival runs offer ranking submission. The iPhone and Android players load
			// their own ranking scenes, and other platforms ask a parent to load the ranking menu.
			if ( GlobalData.gDifficulty >= 4 ) {
				if ( GUI.Button ( rectSubmitRanking, string.Empty, buttonSubmitRanking ) )
				{
 				    if( Application.platform == RuntimePlatform.IPhonePlayer )
						Application.LoadLevel("Ranking_iPhone");
					else if( Application.platform == RuntimePlatform.Android )
						Application.LoadLevel("Ranking_Android");
					else				
						transform.SendMessageUpwards("LoadMenu", GlobalData.gLoadedMenu.RankingOption1);
					transform.SendMessageUpwards("PlaySoundBolt");
				}
			}
		}

		if ( bDone  )
		{
			if ( GUI.Button ( rectOK, string.Empty, styleOK ) )
			{
				// From the failure page the jump goes straight to 4, which ends the result screen.
				// Other pages move forward one.
				if ( GlobalData.gResultPage <= 0 )
					GlobalData.gResultPage = 4;
				else
					GlobalData.gResultPage ++;
				// Past the last page, a congratulation screen is chosen instead of the current
				// menu when CheckCongrats finds a new milestone.
				if ( GlobalData.gResultPage > 3 ){
					if ( GlobalData.gGameClear )
						CheckCongrats();
					if ( !bCongrats )
						transform.SendMessageUpwards("LoadMenu", GlobalData.gCurLoadedMenu);
					else
						transform.SendMessageUpwards("LoadMenu", GlobalData.gLoadedMenu.Congratulation);
				}
				// Cleared so that the next page must finish its own count before OK shows again.
				bDone = false;
				transform.SendMessageUpwards("PlaySoundJamming");
			}
		}
	}
	
	public virtual void CheckCongrats ()
	{
		// In the editor the stored flags are reset to 13 zeros first, so a milestone screen can
		// always be reached for testing.
		if ( Application.isEditor )
		{
			Debug.LogWarning( "test congrats");
			int[] emptyCongrats = new int[13];
			PlayerData.SaveCongrats(emptyCongrats);
		}
		
		int[] completedMissions;
			
			completedMissions = PlayerData.GetCongrats();
			
			// Index 0 is the difficulty-0 milestone. For difficulties 1 to 3, levels 6, 12, 18 and
			// 24 map to (difficulty-1)*4 + level/6: for example, Hard level 18 gives 4 + 3 = 7.
			if ( GlobalData.gDifficulty == 0 )
			{
				if ( completedMissions[0] == 0 ){
					
					GlobalData.gCongratsIndex = 0;
					bCongrats = true;
				}
			}
			if ( GlobalData.gDifficulty == 1 )
			{
				if ( GlobalData.gCurPlayLevel == 6 && completedMissions[1] == 0 ){
					GlobalData.gCongratsIndex = 1;
					
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 12 && completedMissions[2] == 0 )
				{
					GlobalData.gCongratsIndex = 2;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 18 && completedMissions[3] == 0 )
				{
					GlobalData.gCongratsIndex = 3;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 24 && completedMissions[4] == 0 )
				{
					GlobalData.gCongratsIndex = 4;
					bCongrats = true;
				}
				
			}
			else if ( GlobalData.gDifficulty == 2 )
			{
				if ( GlobalData.gCurPlayLevel == 6 && completedMissions[5] == 0 ){
					GlobalData.gCongratsIndex = 5;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 12 && completedMissions[6] == 0 )
				{
					GlobalData.gCongratsIndex = 6;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 18 && completedMissions[7] == 0 )
				{
					GlobalData.gCongratsIndex = 7;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 24 && completedMissions[8] == 0 )
				{
					GlobalData.gCongratsIndex = 8;
					bCongrats = true;
				}
			}
			else if ( GlobalData.gDifficulty == 3 )
			{
				if ( GlobalData.gCurPlayLevel == 6 && completedMissions[9] == 0 ){
					GlobalData.gCongratsIndex = 9;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 12 && completedMissions[10] == 0 )
				{
					GlobalData.gCongratsIndex = 10;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 18 && completedMissions[11] == 0 )
				{
					GlobalData.gCongratsIndex = 11;
					bCongrats = true;
				}
				else if ( GlobalData.gCurPlayLevel == 24 && completedMissions[12] == 0 )
				{
					GlobalData.gCongratsIndex = 12;
					bCongrats = true;
				}				
			}
			// Marks and saves the milestone so its congratulation appears only once.
			if ( bCongrats )
			{
				completedMissions[GlobalData.gCongratsIndex] = 1;
				PlayerData.SaveCongrats(completedMissions);
			}
		
	}
	
	public virtual void onPopupOk(string ret)
	{
		// Opens the store page, credits 3000 to the saved money and stores a cancel count of 5.
		// Because 5 is at least 3, InitResultData stops requesting the popup.
		Application.OpenURL("market://details?id=com.elvitec.global.welrinor");
		float getMoney = PlayerData.GetMoney();
		PlayerData.SaveMoney(getMoney + 3000);
		PlayerData.SaveRateCancelCount(5);
	}
	
	public virtual void onPopupCancel(string ret)
	{
		// Each cancel adds one to the stored count; after three, InitResultData no longer requests
		// the popup.
		int getCount = PlayerData.GetRateCancelCount();
		getCount ++;
		PlayerData.SaveRateCancelCount(getCount);
	}
}
