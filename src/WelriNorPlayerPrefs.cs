/*
 * Stores and reads the game's per-player records in Unity PlayerPrefs: names, money, scores and
 * medals for four difficulty tiers plus survival, congrats entries, bullet counts, purchase
 * unlocks and tilt settings, along with shared sound, graphics and anti-aliasing options.
 * Per-player data lives under keys made of the slot index text followed by a suffix field, so slot
 * 2's normal scores sit under "2_NormalScores", while names and money are single arrays shared by
 * all slots and indexed by slot. Each per-player save other than SavePlayerName refuses to run
 * until the name array exists and the slot's name is not string.Empty, so a name must be saved
 * first, which is the order CreateNewAccount follows. LoadPlayerAccount copies a slot into
 * GlobalData and seeds its missing records, and the summary methods at the end derive totals and
 * progress from the stored score arrays.
 */
using UnityEngine;
using System;						//serializable attribute

[Serializable]
public class WelriNorPlayerPrefs : MonoBehaviour {
	/// <summary>
	/// Number of player slots; the name, money and tilt on/off arrays are read with this length, so
	/// valid idIndex values run from 0 to 2.
	/// </summary>
	[NonSerialized] public static int limitedPlayers = 3;
	/// <summary>
	/// Length of each normal, hard and extreme score and medal array, 26 entries; the summary
	/// methods treat index limitedScores-2, that is 24, as the last level they check for progress.
	/// </summary>
	[NonSerialized] public static int limitedScores = 20+6;
	/// <summary>
	/// Length of the training score and medal arrays, 8 entries; GetTotalScore and
	/// GetLastGameDifficulty read index 7, the last of them.
	/// </summary>
	[NonSerialized] public static int limitedTraining = 8;
	/// <summary>
	/// Length of the congrats array, 13 entries, used when SaveCongrats writes one level and by the
	/// loop in GetCongrats.
	/// </summary>
	[NonSerialized] public static int limitedCongrats = 8+3+2;
	/// <summary>
	/// Length of the survival score array, so a single survival level index must be 0 to 2.
	/// </summary>
	[NonSerialized] public static int limitedSurvival = 3;
	/// <summary>
	/// Number of bullet count slots per player; SaveBullets accepts bulletsIndex 0 or 1.
	/// </summary>
	[NonSerialized] public static int limitedBullets = 2;
	
	/// <summary>
	/// Starting balance written by CreateNewAccount and the test accounts right after the name.
	/// </summary>
	[NonSerialized] public static float initPlayerMoney = 10000;
	
	/// <summary>
	/// Key of the shared name array; its presence is the first check in every per-player method, so
	/// no per-player data can be written before a name has been saved once.
	/// </summary>
	[NonSerialized] public static string playerID = "_Player";
	
	/// <summary>
	/// Key of one float array holding every slot's balance, indexed by idIndex rather than stored
	/// under a per-slot key.
	/// </summary>
	[NonSerialized] public static string playerMoneyKey = "_PlayerMoney";

	/// <summary>
	/// Suffixes appended to the slot index text to form per-player keys; renaming any of them
	/// leaves data saved earlier under the old key, where the getters no longer find it.
	/// </summary>
	[NonSerialized] public static string keyNormalScores ="_NormalScores";
	[NonSerialized] public static string keyHardScores ="_HardScores";
	[NonSerialized] public static string keyExtremeScores ="_ExtremeScores";
	[NonSerialized] public static string keyTrainingScores ="_TrainingScores";
	/// <summary>
	/// Medal suffixes for the same four tiers; each medal array is sized and indexed by level
	/// exactly like the matching score array.
	/// </summary>
	[NonSerialized] public static string keyNormalMedal ="_NormalMedals";
	[NonSerialized] public static string keyHardMedal = "_Hard Medals";
	[NonSerialized] public static string keyExtremeMedal = "_ExtremeMedals";
	[NonSerialized] public static string keyTrainingMedal = "_TrainingMedals";
	[NonSerialized] public static string keyCongrats ="_Congrats";
	
	/// <summary>
	/// Survival scores use their own suffix and the shorter limitedSurvival length.
	/// </summary>
	[NonSerialized] public static string keySurvivalScores ="_SurvivalScores";
	
	//501 a - 2048-48 PURCHASE -------------------------------------------------------------
	[NonSerialized] public static string keyUnlockBullets ="_UnlockBullets";	
	/// <summary>
	/// Unlock suffixes; each flag is stored as one int per player through PlayerPrefs.SetInt rather
	/// than as an array.
	/// </summary>
	[NonSerialized] public static string keyUnlockArmor ="_UnlockArmor";	
	[NonSerialized] public static string keyUnlockTelescope ="_UnlockTelescope";	
	[NonSerialized] public static string keyUnlockOil ="_UnlockOil";	
	//501 a - 2048-48 PURCHASE -------------------------------------------------------------

	[NonSerialized] public static string keyOptionSound ="OptionSoundKey";
	/// <summary>
	/// The sound, graphics and anti-aliasing keys carry no slot prefix, so all players share these
	/// options.
	/// </summary>
	[NonSerialized] public static string keyOptionGraphic ="OptionGraphic";
	
	[NonSerialized] public static string keyOptionAntiAliasing ="OptionAntiAliasing";
	/// <summary>
	/// The tilt keys do get the slot prefix, so each player keeps their own on/off flag and
	/// two-axis tilt value.
	/// </summary>
	[NonSerialized] public static string keyOptionTiltOnOff ="_OptionTiltKeyOnOff";
	[NonSerialized] public static string keyOptionTilt ="_OptionTiltKey";
	
	/*----------------------------------------------------------------------*/
	public static bool CheckPlayerExist() {
		// Reports whether the shared name array has ever been written; it stays true after
		// DeletePlayer, which blanks a slot but keeps the key.
		return (PlayerPrefs.HasKey(playerID))?true:false;
	}

	/// <summary>
	/// Writes a name into a free slot only; a slot whose stored entry is not string.Empty is left
	/// as it is with just a warning, so renaming a slot needs DeletePlayer first.
	/// </summary>
	public static void SavePlayerName(int idIndex, string name) {
		// The read passes '\n' as separator, string.Empty as default and limitedPlayers as length;
		// idIndex is then used directly as an index, so it must stay within 0 to 2.
		string[] getNameList = PlayerPrefsX.GetStringArray( playerID, '\n', string.Empty, limitedPlayers);
		if(getNameList[idIndex]!=string.Empty) { Debug.LogWarning("already taken"); }
		else {
			getNameList[ idIndex ] = name;
			PlayerPrefsX.SetStringArray( playerID, getNameList );
		}
		
		var nameLogStr = "save player";
		for(int i=0; i<limitedPlayers; i++) nameLogStr += " / " + getNameList[i];
		nameLogStr += " /";
	}
	
	/// <summary>
	/// Returns the stored name, or null with a logged error when no name array exists; a slot
	/// cleared by DeletePlayer yields string.Empty, which is what the guards elsewhere compare
	/// against.
	/// </summary>
	public static string GetPlayerName(int idIndex) {
		string[] getNameList = PlayerPrefsX.GetStringArray(playerID);
		if(getNameList!=null) return getNameList[ idIndex ];
		else { Debug.LogError("there are no players saved"); return null; }
	}
	
	/*----------------------------------------------------------------------*/
	public static void SaveOptionSound(int valBG, int valFX) {
		// The array read here only serves as a two-entry buffer: background goes to index 0 and
		// effects to index 1, the order LoadOptionSound returns them in.
		int[] optionSound = PlayerPrefsX.GetIntArray( keyOptionSound, 0, 2);
		optionSound[0] = valBG;
		optionSound[1] = valFX;
		PlayerPrefsX.SetIntArray( keyOptionSound, optionSound);	
	}
	
	public static int[] LoadOptionSound() {
		// Passes 1 as the default for both entries, unlike the 0 used in the save; callers get
		// index 0 for background and 1 for effects.
		return PlayerPrefsX.GetIntArray( keyOptionSound, 1, 2);
	}
	
	public static void SaveOptionGraphic(int graphicValue) { PlayerPrefs.SetInt( keyOptionGraphic, graphicValue); }
	public static int LoadOptionGraphic() { 
		// Writes the value 1 on the first read, so the key exists from then on and later reads
		// return whatever was stored.
		if(!PlayerPrefs.HasKey(keyOptionGraphic)) PlayerPrefs.SetInt( keyOptionGraphic, 1);
		return PlayerPrefs.GetInt(keyOptionGraphic); 
	}
	
	public static void SaveOptionAntiAliasing(int val) { PlayerPrefs.SetInt( keyOptionAntiAliasing, val); }
	public static int LoadOptionAntiAliasing() { 
		// Same pattern as the graphics option, with 0 as the first-read value.
		if(!PlayerPrefs.HasKey(keyOptionAntiAliasing)) PlayerPrefs.SetInt( keyOptionAntiAliasing, 0);
		return PlayerPrefs.GetInt(keyOptionAntiAliasing); 
	}
	
	/// <summary>
	/// Returns null on every path, including both refusals, which are reported only through
	/// Debug.LogError.
	/// </summary>
	public static object SaveOptionTiltOnOff(int idIndex, int tiltValue) {
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
				
		// The key is per player, for example "1_OptionTiltKeyOnOff" for slot 1, yet the array
		// under it has limitedPlayers entries and only the entry at idIndex is written and read.
		var getTiltKey = idIndex.ToString() + keyOptionTiltOnOff;
		var playerTiltSetting = PlayerPrefsX.GetIntArray( getTiltKey, 1, limitedPlayers);
		playerTiltSetting[ idIndex ] = tiltValue;
		
		PlayerPrefsX.SetIntArray( getTiltKey, playerTiltSetting);
		return null;
	}
	
	/// <summary>
	/// Returns -1 when no name array exists; otherwise the entry at idIndex of the slot's own
	/// array, read with 1 as its default argument. Unlike the save, it does not check that the slot
	/// has a name.
	/// </summary>
	public static int LoadOptionTiltOnOff(int idIndex) {
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return -1; }
	
		var getTiltKey = idIndex.ToString() + keyOptionTiltOnOff;
		var playerTiltSetting = PlayerPrefsX.GetIntArray( getTiltKey, 1, limitedPlayers);
		
		return playerTiltSetting[ idIndex ];
	}
	
	/// <summary>
	/// Stores the two tilt axes as a two-entry float array, x at index 0 and y at index 1.
	/// </summary>
	public static object SaveOptionTilt(int idIndex, Vector2 tiltValue) {
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var getTiltValueKey = idIndex.ToString() + keyOptionTilt;
		// The read default is discarded because both entries are overwritten right away.
		var playerTiltValue = PlayerPrefsX.GetFloatArray( getTiltValueKey, GlobalData.initTilt, 2);
		playerTiltValue[0] = tiltValue.x;
		playerTiltValue[1] = tiltValue.y;
		
		PlayerPrefsX.SetFloatArray( getTiltValueKey, playerTiltValue);
		return null;
	}
	
	/// <summary>
	/// Returns Vector2.zero when no name array exists; otherwise reads with GlobalData.initTilt as
	/// the default argument and rebuilds the vector from entries 0 and 1.
	/// </summary>
	public static Vector2 LoadOptionTilt(int idIndex) {
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return Vector2.zero; }
		
		var getTiltValueKey = idIndex.ToString() + keyOptionTilt;
		var playerTiltValue = PlayerPrefsX.GetFloatArray( getTiltValueKey, GlobalData.initTilt, 2);
		return new Vector2(playerTiltValue[0], playerTiltValue[1]);
	}
	
	/*----------------------------------------------------------------------*/
	//501 a - 2048-48 PURCHASE -------------------------------------------------------------
	public static object SetUnlockBulletsStatus(int idIndex, int bPurchased) {		
		// Stores the flag as a plain int under the slot's own key; any positive value later reads
		// as unlocked, because the getters map values at or below 0 to false.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
						
		var unlockBulletsKey = idIndex.ToString() + keyUnlockBullets;
		PlayerPrefs.SetInt( unlockBulletsKey, bPurchased);
		return null;
	}
	
	public static bool GetUnlockBulletsStatus(int idIndex) {
		// Returns false when no name array exists. PlayerPrefs.GetInt returns 0 for a missing key,
		// so a slot that never saved this flag reads as locked, as does a stored negative value.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return false; }
	
		var unlockBulletsKey = idIndex.ToString() + keyUnlockBullets;
		var result = PlayerPrefs.GetInt( unlockBulletsKey);
		Debug.LogError("!!!!!!!!!!!!!!!!!!!!!!unlock bullet status: "+result);
		return (result <= 0)? false : true;
	}

	public static object SetUnlockArmorStatus(int idIndex, int bPurchased) {
		// Same guards and storage as the bullet unlock, under the armor suffix.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
									
		var unlockArmorKey = idIndex.ToString() + keyUnlockArmor;
		PlayerPrefs.SetInt( unlockArmorKey, bPurchased);
		return null;
	}
	
	public static bool GetUnlockArmorStatus(int idIndex) {				
		// Same mapping as the bullet getter: a stored 1 or 5 gives true, 0 or -1 gives false.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return false; }

		var unlockArmorKey = idIndex.ToString() + keyUnlockArmor;
		var result = PlayerPrefs.GetInt( unlockArmorKey);
		Debug.LogError("!!!!!!!!!!!!!!!!!!!!!!unlock armor status: "+result);
		return (result <= 0)? false : true;
	}
	
	public static object SetUnlockTelescopeStatus(int idIndex, int bPurchased) {
		// Same guards and storage as the other unlocks, under the telescope suffix.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
						
		var unlockTelescopeKey = idIndex.ToString() + keyUnlockTelescope;
		PlayerPrefs.SetInt( unlockTelescopeKey, bPurchased);
		return null;
	}
	
	public static bool GetUnlockTelescopeStatus(int idIndex) {
		// Reads the telescope flag with the same at-or-below-zero mapping to false.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return false; }
		
		var unlockTelescopeKey = idIndex.ToString() + keyUnlockTelescope;
		var result = PlayerPrefs.GetInt( unlockTelescopeKey);
		Debug.LogError("!!!!!!!!!!!!!!!!!!!!!!unlock telescope status: "+result);
		return (result <= 0)? false : true;
	}
	
	public static object SetUnlockOilStatus(int idIndex, int bPurchased) {
		// Same guards and storage as the other unlocks, under the oil suffix.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
						
		var unlockOilKey = idIndex.ToString() + keyUnlockOil;
		PlayerPrefs.SetInt( unlockOilKey, bPurchased);
		return null;
	}
	
	public static bool GetUnlockOilStatus(int idIndex) {
		// Reads the oil flag with the same at-or-below-zero mapping to false.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return false; }
		
		var unlockOilKey = idIndex.ToString() + keyUnlockOil;
		var result = PlayerPrefs.GetInt( unlockOilKey);
		Debug.LogError("!!!!!!!!!!!!!!!!!!!!!!unlock Oil status: "+result);
		return (result <= 0)? false : true;
	}
	//501 a - 2048-48 PURCHASE -------------------------------------------------------------
	
	/*----------------------------------------------------------------------*/
	public static object SaveCongrats(int idIndex, int level, int result) {
		// Read-modify-write of one entry: the slot's array is read with 0 as default and
		// limitedCongrats as length, the entry at level, which must be 0 to 12, is overwritten and
		// the whole array is written back.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadCongratsKey = idIndex.ToString() + keyCongrats;
		var getCongrats = PlayerPrefsX.GetIntArray( loadCongratsKey, 0, limitedCongrats);		
		getCongrats[level] = result;		
		PlayerPrefsX.SetIntArray( loadCongratsKey, getCongrats);
		
		return null;
	}
	
	/// <summary>
	/// Replaces the slot's congrats array with the given one as is; its length then decides how
	/// many entries later reads can index.
	/// </summary>
	public static object SaveCongrats(int idIndex, int[] result) {
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadCongratsKey = idIndex.ToString() + keyCongrats;
		PlayerPrefsX.SetIntArray( loadCongratsKey, result);
		return null;
	}
	
	public static int[] GetCongrats(int idIndex) {
		// Returns the stored array, or null with a logged error when the key is missing. The loop
		// indexes limitedCongrats entries, so the stored array must hold at least 13.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadCongratsKey = idIndex.ToString() + keyCongrats;
		var congratsGet = PlayerPrefsX.GetIntArray(loadCongratsKey);
		if(congratsGet!=null) {
			var logStr = "["+idIndex.ToString()+"] congrats";
			for(int i=0; i<limitedCongrats; i++) logStr += " / " + congratsGet[i].ToString();
			return congratsGet;
		}
		else { Debug.LogError("there are no congrats saved"); return null; }
	}
	/*----------------------------------------------------------------------*/
	public static object SaveTrainingScores(int idIndex, int level, float score) {
		// Read-modify-write of one training level: level must be 0 to 7, and the other levels keep
		// their stored values, or the default 0 passed to the read when no array existed yet.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
				
		var loadTrainingScoreKey = idIndex.ToString() + keyTrainingScores;
		var getTrainingScore = PlayerPrefsX.GetFloatArray( loadTrainingScoreKey, 0, limitedTraining);		
		getTrainingScore[level] = score;		
		PlayerPrefsX.SetFloatArray( loadTrainingScoreKey, getTrainingScore);
		
		return null;
	}
	
	public static object SaveTrainingScores(int idIndex, float[] scores) {
		// Bulk overload: stores the given array unchanged, with no length check against
		// limitedTraining.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadTrainingScoreKey = idIndex.ToString() + keyTrainingScores;
		PlayerPrefsX.SetFloatArray( loadTrainingScoreKey, scores);
		return null;
	}
	
	public static object SaveTrainingMedals(int idIndex, int level, int medal) {
		// Same read-modify-write for the training medal array, one int per level parallel to the
		// training scores.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadTrainingMedalKey = idIndex.ToString() + keyTrainingMedal;
		var getTrainingMedal = PlayerPrefsX.GetIntArray( loadTrainingMedalKey, 0, limitedTraining);		
		getTrainingMedal[level] = medal;		
		PlayerPrefsX.SetIntArray( loadTrainingMedalKey, getTrainingMedal);
		return null;
	}
	
	public static int GetTrainingMedals(int idIndex, int level) {
		// The float -1 cast to int gives -1, the same value returned when the medal key is
		// missing.
		var error = -1f;
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return (int)error; }
		
		var loadTrainingMedalKey = idIndex.ToString() + keyTrainingMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadTrainingMedalKey);
		
		if(medalGet!=null) return medalGet[level];
		else { Debug.LogError("there are no medals saved"); return -1; }
	}
	
	public static int[] GetTrainingMedals(int idIndex) {
		// Array form: returns the medal array or null; the loop reads limitedTraining entries, so
		// the stored array must hold at least 8.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadTrainingMedalKey = idIndex.ToString() + keyTrainingMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadTrainingMedalKey);
		
		if(medalGet!=null) {
			var logStr = "["+idIndex.ToString()+"] training medal";
			for(int i=0; i<limitedTraining; i++) logStr += " / " + medalGet[i].ToString();
			return medalGet;
		}
		else { Debug.LogError("there are no medals saved"); return null; }
	}
	
	public static float[] GetTrainingScores(int idIndex) {
		// Same null-or-array contract for training scores, with the same minimum of 8 entries for
		// the loop.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadTrainingScoreKey = idIndex.ToString() + keyTrainingScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadTrainingScoreKey);
		
		if(scoreGet!=null) {
			var logStr = "["+idIndex.ToString()+"] training";
			for(int i=0; i<limitedTraining; i++) logStr += " / " + scoreGet[i].ToString();
			return scoreGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float GetTrainingScores(int idIndex, int level) {
		// Returns -1 when no name array or no score array exists, otherwise the score at level;
		// level is not range-checked here, so it must lie within the stored array.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return -1; }
		
		var loadTrainingScoreKey = idIndex.ToString() + keyTrainingScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadTrainingScoreKey);
		
		if(scoreGet!=null) return scoreGet[level];
		else { Debug.LogError("there are no scores saved"); return -1; }
	}
	
	/*----------------------------------------------------------------------*/
	public static object SaveSurvivalScores(int idIndex, int level, float score) {
		// One survival level: level must be 0 to 2, because the array is read with limitedSurvival
		// entries before the write.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
				
		var loadSurvivalScoreKey = idIndex.ToString() + keySurvivalScores;
		var getSurvivalScore = PlayerPrefsX.GetFloatArray( loadSurvivalScoreKey, 0, limitedSurvival);		
		getSurvivalScore[level] = score;		
		PlayerPrefsX.SetFloatArray( loadSurvivalScoreKey, getSurvivalScore);
		
		return null;
	}
	
	public static object SaveSurvivalScores(int idIndex, float[] scores) {
		// Bulk overload: stores the given survival array unchanged.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadSurvivalScoreKey = idIndex.ToString() + keySurvivalScores;
		PlayerPrefsX.SetFloatArray( loadSurvivalScoreKey, scores);
		return null;
	}
		
	public static float[] GetSurvivalScores(int idIndex) {
		// Returns the survival array or null; the loop reads 3 entries, so a shorter stored array
		// makes the indexer throw.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadSurvivalScoreKey = idIndex.ToString() + keySurvivalScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadSurvivalScoreKey);
		
		if(scoreGet!=null) {
			var logStr = "["+idIndex.ToString()+"] Survival";
			for(int i=0; i<limitedSurvival; i++) logStr += " / " + scoreGet[i].ToString();
			return scoreGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float GetSurvivalScores(int idIndex, int level) {
		// Returns -1 on a missing name array or score array, otherwise the survival score at
		// level.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return -1; }
		
		var loadSurvivalScoreKey = idIndex.ToString() + keySurvivalScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadSurvivalScoreKey);
		
		if(scoreGet!=null) return scoreGet[level];
		else { Debug.LogError("there are no scores saved"); return -1; }
	}
	
	/*----------------------------------------------------------------------*/
	public static object SaveNormalScores(int idIndex, int level, float score) {
		// One normal level: level must be 0 to 25, because the read uses limitedScores entries.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
				
		var loadNormalScoreKey = idIndex.ToString() + keyNormalScores;
		var getNormalScore = PlayerPrefsX.GetFloatArray( loadNormalScoreKey, 0, limitedScores);		
		getNormalScore[level] = score;		
		PlayerPrefsX.SetFloatArray( loadNormalScoreKey, getNormalScore);
		
		return null;
	}
	
	public static object SaveNormalScores(int idIndex, float[] scores) {
		// Bulk overload: stores the given normal array unchanged, so its length sets what
		// GetNormalScores can loop over.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadNormalScoreKey = idIndex.ToString() + keyNormalScores;
		PlayerPrefsX.SetFloatArray( loadNormalScoreKey, scores);
		return null;
	}
	
	public static object SaveNormalMedals(int idIndex, int level, int medal) {
		// Normal medal for one level, read-modify-write over 26 entries like the scores.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadNormalMedalKey = idIndex.ToString() + keyNormalMedal;
		var getNormalMedal = PlayerPrefsX.GetIntArray( loadNormalMedalKey, 0, limitedScores);		
		getNormalMedal[level] = medal;		
		PlayerPrefsX.SetIntArray( loadNormalMedalKey, getNormalMedal);
		return null;
	}
	
	public static int GetNormalMedals(int idIndex, int level) {
		// Returns -1 on a missing name array or medal array, otherwise the medal at level.
		var error = -1f;
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return (int)error; }
		
		var loadNormalMedalKey = idIndex.ToString() + keyNormalMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadNormalMedalKey);
		
		if(medalGet!=null) return medalGet[level];
		else { Debug.LogError("there are no medals saved"); return -1; }
	}
	
	public static int[] GetNormalMedals(int idIndex) {
		// Array form; this is the one getter here that prints its list, via Debug.Log, for example
		// "[0] normal medal / 1 / 1 / ..." for slot 0.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadNormalMedalKey = idIndex.ToString() + keyNormalMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadNormalMedalKey);
		
		if(medalGet!=null) {
			var logStr = "["+idIndex.ToString()+"] normal medal";
			for(int i=0; i<limitedScores; i++) logStr += " / " + medalGet[i].ToString();
			Debug.Log(logStr);
			return medalGet;
		}
		else { Debug.LogError("there are no medals saved"); return null; }
	}
	
	public static float[] GetNormalScores(int idIndex) {
		// Returns the normal score array or null; the loop needs at least 26 stored entries.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadNormalScoreKey = idIndex.ToString() + keyNormalScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadNormalScoreKey);
		
		if(scoreGet!=null) {
			var logStr = "["+idIndex.ToString()+"] normal";
			for(int i=0; i<limitedScores; i++) logStr += " / " + scoreGet[i].ToString();
			return scoreGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float GetNormalScores(int idIndex, int level) {
		// Returns -1 on a missing name array or score array, otherwise the normal score at level.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return -1; }
		
		var loadNormalScoreKey = idIndex.ToString() + keyNormalScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadNormalScoreKey);
		
		if(scoreGet!=null) return scoreGet[level];
		else { Debug.LogError("there are no scores saved"); return -1; }
	}
	
	/*----------------------------------------------------------------------*/	
	public static object SaveHardScores(int idIndex, int level, float score) {
		// One hard level: level must be 0 to 25; the rest of the array keeps its stored values.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadHardScoreKey = idIndex.ToString() + keyHardScores;
		var getHardScore = PlayerPrefsX.GetFloatArray( loadHardScoreKey, 0, limitedScores);		
		getHardScore[level] = score;		
		PlayerPrefsX.SetFloatArray( loadHardScoreKey, getHardScore);
		
		return null;
	}
	
	public static object SaveHardScores(int idIndex, float[] scores) {
		// Bulk overload: stores the given hard array unchanged.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadHardScoreKey = idIndex.ToString() + keyHardScores;
		PlayerPrefsX.SetFloatArray( loadHardScoreKey, scores);
		return null;
	} 
	
	public static object SaveHardMedals(int idIndex, int level, int medal) {
		// The hard medal suffix is "_Hard Medals" as written; the getters and DeletePlayer build
		// the same key from the same field.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadHardMedalKey = idIndex.ToString() + keyHardMedal;
		var getHardMedal = PlayerPrefsX.GetIntArray( loadHardMedalKey, 0, limitedScores);		
		getHardMedal[level] = medal;		
		PlayerPrefsX.SetIntArray( loadHardMedalKey, getHardMedal);
		return null;
	}
	
	public static int GetHardMedals(int idIndex, int level) {
		// Returns -1 on a missing name array or medal array, otherwise the hard medal at level.
		var error = -1f;
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return (int)error; }
		
		var loadHardMedalKey = idIndex.ToString() + keyHardMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadHardMedalKey);
		
		if(medalGet!=null) return medalGet[level];
		else { Debug.LogError("there are no medals saved"); return -1; }
	}
	
	public static int[] GetHardMedals(int idIndex) {
		// Returns the hard medal array or null; the loop needs at least 26 stored entries.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadHardMedalKey = idIndex.ToString() + keyHardMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadHardMedalKey);
		
		if(medalGet!=null) {
			var logStr = "["+idIndex.ToString()+"] hard medal";
			for(int i=0; i<limitedScores; i++) logStr += " / " + medalGet[i].ToString();
			return medalGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float[] GetHardScores(int idIndex) {
		// Returns the hard score array or null; GetTotalScore and GetLastGameDifficulty index it
		// directly.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadHardScoreKey = idIndex.ToString() + keyHardScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadHardScoreKey);
		
		if(scoreGet!=null) {
			var logStr = "["+idIndex.ToString()+"] hard";
			for(int i=0; i<limitedScores; i++) logStr += " / " + scoreGet[i].ToString();
			return scoreGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float GetHardScores(int idIndex, int level) {
		// Returns -1 on a missing name array or score array, otherwise the hard score at level.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return -1; }
		
		var loadHardScoreKey = idIndex.ToString() + keyHardScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadHardScoreKey);
		
		if(scoreGet!=null) return scoreGet[level];
		else { Debug.LogError("there are no scores saved"); return -1; }
	}
	
	
	/*----------------------------------------------------------------------*/	
	public static object SaveExtremeScores(int idIndex, int level, float score) {
		// One extreme level: level must be 0 to 25; the rest of the array keeps its stored values.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
						
		var loadExtremeScoreKey = idIndex.ToString() + keyExtremeScores;
		var getExtremeScore = PlayerPrefsX.GetFloatArray( loadExtremeScoreKey, 0, limitedScores);		
		getExtremeScore[level] = score;		
		PlayerPrefsX.SetFloatArray( loadExtremeScoreKey, getExtremeScore);
		
		return null;
	}
	
	public static object SaveExtremeScores(int idIndex, float[] scores) {
		// Bulk overload: stores the given extreme array unchanged.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadExtremeScoreKey = idIndex.ToString() + keyExtremeScores;
		PlayerPrefsX.SetFloatArray( loadExtremeScoreKey, scores);
		return null;
	} 
	
	public static object SaveExtremeMedals(int idIndex, int level, int medal) {
		// Extreme medal for one level, read-modify-write over 26 entries.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
		
		var loadExtremeMedalKey = idIndex.ToString() + keyExtremeMedal;
		var getExtremeMedal = PlayerPrefsX.GetIntArray( loadExtremeMedalKey, 0, limitedScores);		
		getExtremeMedal[level] = medal;		
		PlayerPrefsX.SetIntArray( loadExtremeMedalKey, getExtremeMedal);
		return null;
	}

	public static int GetExtremeMedals(int idIndex, int level) {
		// Here the error value is already an int, -1, matching the value returned when the medal
		// key is missing.
		var error = -1;
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return error; }
		
		var loadExtremeMedalKey = idIndex.ToString() + keyExtremeMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadExtremeMedalKey);
		
		if(medalGet!=null) return medalGet[level];
		else { Debug.LogError("there are no medals saved"); return -1; }
	}
	
	public static int[] GetExtremeMedals(int idIndex) {
		// Returns the extreme medal array or null; the loop needs at least 26 stored entries.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadExtremeMedalKey = idIndex.ToString() + keyExtremeMedal;
		var medalGet = PlayerPrefsX.GetIntArray(loadExtremeMedalKey);
		
		if(medalGet!=null) {
			var logStr = "["+idIndex.ToString()+"] extreme medal";
			for(int i=0; i<limitedScores; i++) logStr += " / " + medalGet[i].ToString();
			return medalGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float[] GetExtremeScores(int idIndex) {
		// Returns the extreme score array or null; GetTotalScore sums its levels 1 to 25.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var loadExtremeScoreKey = idIndex.ToString() + keyExtremeScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadExtremeScoreKey);
		
		if(scoreGet!=null) {
			var logStr = "["+idIndex.ToString()+"] extreme";
			for(int i=0; i<limitedScores; i++) logStr += " / " + scoreGet[i].ToString();
			return scoreGet;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	public static float GetExtremeScores(int idIndex, int level) {
		// Returns -1 on a missing name array or score array, otherwise the extreme score at level.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return -1; }
		
		var loadExtremeScoreKey = idIndex.ToString() + keyExtremeScores;
		var scoreGet = PlayerPrefsX.GetFloatArray(loadExtremeScoreKey);
		
		if(scoreGet!=null) return scoreGet[level];
		else { Debug.LogError("there are no scores saved"); return -1; }
	}
	
	
	/*----------------------------------------------------------------------*/
	
	public static bool SaveMoney(int idIndex, float money) {
		// Sets the balance rather than adding to it, so callers pass the new total. Zero is
		// accepted; a negative amount is refused with a warning and false and the list is not
		// rewritten, so SaveMoney(0, -50) only logs slot 0's current balance.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return false; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return false; }
		
		// Read with 0 as default and limitedPlayers entries, so slots that were never funded hold
		// 0 in the list that is written back.
		var playerMoneyList = PlayerPrefsX.GetFloatArray( playerMoneyKey, 0f, limitedPlayers);
		if(money>=0) {
			playerMoneyList[idIndex] = money; 
			Debug.Log("player has $"+playerMoneyList[idIndex]);
			PlayerPrefsX.SetFloatArray( playerMoneyKey, playerMoneyList );
			return true;
		}
		
		Debug.LogWarning("not enough money: "+ playerMoneyList[idIndex] );
		return false;
	}
	
	public static float GetMoney(int idIndex) {
		// Returns 0 both when nothing is stored and when the balance really is 0, so callers see
		// the same value in either case.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return 0; }
		
		var playerMoneyList = PlayerPrefsX.GetFloatArray( playerMoneyKey );	
		if(playerMoneyList!=null) return playerMoneyList[idIndex]; 
		else { Debug.LogError("there is no player money saved"); return 0; }
	}
	
	/*----------------------------------------------------------------------*/
	public static object SaveBullets(int idIndex, int bulletsIndex, int count) {
		// Overwrites one count: bulletsIndex must be 0 or 1, and the other count keeps its stored
		// value.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return null; }
				
		// The bullet key suffix is written out here, in GetBullets and in DeletePlayer rather than
		// kept as a field.
		var bulletsKey = idIndex.ToString() + "_PlayerBullets";
		var getBulletsCount = PlayerPrefsX.GetIntArray( bulletsKey, 0, limitedBullets);		
		getBulletsCount[bulletsIndex] = count;		
		PlayerPrefsX.SetIntArray( bulletsKey, getBulletsCount);
		
		return null;
	}
	
	public static int[] GetBullets(int idIndex) {
		// Returns both counts or null; the loop reads limitedBullets entries, so the stored array
		// must hold at least 2.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return null; }
		
		var bulletsKey = idIndex.ToString() + "_PlayerBullets";
		var getBulletsCount = PlayerPrefsX.GetIntArray( bulletsKey);
		
		if(getBulletsCount!=null) {
			var logStr = "bullets";
			for(int i=0; i<limitedBullets; i++) logStr += " / " + getBulletsCount[i];
			return getBulletsCount;
		}
		else { Debug.LogError("there are no scores saved"); return null; }
	}
	
	/*----------------------------------------------------------------------*/
	public static bool DeletePlayer(int idIndex) {
		// Per-slot keys are deleted outright, but the shared money and name arrays are rewritten
		// with only this slot's entry blanked, since deleting those keys would remove every
		// player's data.
		if(!PlayerPrefs.HasKey(playerID)) { Debug.LogError("there are no players saved at all. create your id first."); return false; }
		if(GetPlayerName(idIndex)==string.Empty) { Debug.LogError("no player["+idIndex+"]"); return false; }
		
		var loadOptionTiltValueKey = idIndex.ToString() + keyOptionTilt;
		PlayerPrefs.DeleteKey(loadOptionTiltValueKey);
		
		var loadOptionTiltOnOffKey = idIndex.ToString() + keyOptionTiltOnOff;
		PlayerPrefs.DeleteKey(loadOptionTiltOnOffKey);

		// Read without a default, so a money list must already exist; CreateNewAccount creates one
		// through SaveMoney.
		var playerMoneyList = PlayerPrefsX.GetFloatArray( playerMoneyKey );	
		playerMoneyList[idIndex] = 0;
		PlayerPrefsX.SetFloatArray( playerMoneyKey, playerMoneyList );		

		var trainingScoreKey = idIndex.ToString() + keyTrainingScores;
		var normalScoreKey = idIndex.ToString() + keyNormalScores;
		var hardScoreKey = idIndex.ToString() + keyHardScores;
		var extremeScoreKey = idIndex.ToString() + keyExtremeScores;
		PlayerPrefs.DeleteKey(normalScoreKey);
		PlayerPrefs.DeleteKey(hardScoreKey);
		PlayerPrefs.DeleteKey(extremeScoreKey);
		PlayerPrefs.DeleteKey(trainingScoreKey);
		
		var loadNormalMedalKey = idIndex.ToString() + keyNormalMedal;
		var loadHardMedalKey = idIndex.ToString() + keyHardMedal;
		var loadExtremeMedalKey = idIndex.ToString() + keyExtremeMedal;
		var loadTrainingMedalKey = idIndex.ToString() + keyTrainingMedal;
		PlayerPrefs.DeleteKey(loadNormalMedalKey);
		PlayerPrefs.DeleteKey(loadHardMedalKey);
		PlayerPrefs.DeleteKey(loadExtremeMedalKey);
		PlayerPrefs.DeleteKey(loadTrainingMedalKey);
			
		var loadCongratsKey = idIndex.ToString() + keyCongrats;
		PlayerPrefs.DeleteKey(loadCongratsKey);
		
		var loadSurvivalScoreKey = idIndex.ToString() + keySurvivalScores;
		PlayerPrefs.DeleteKey(loadSurvivalScoreKey);
		PlayerPrefs.DeleteKey(idIndex.ToString() + "_PlayerBullets");
		
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------		
		var unlockBulletsKey = idIndex.ToString() + keyUnlockBullets;
		var unlockArmorKey = idIndex.ToString() + keyUnlockArmor;
		var unlockTelescopeKey = idIndex.ToString() + keyUnlockTelescope;
		var unlockOilKey = idIndex.ToString() + keyUnlockOil;
		PlayerPrefs.DeleteKey(unlockBulletsKey);
		PlayerPrefs.DeleteKey(unlockArmorKey);
		PlayerPrefs.DeleteKey(unlockTelescopeKey);
		PlayerPrefs.DeleteKey(unlockOilKey);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------

		var nameList = PlayerPrefsX.GetStringArray( playerID );	
		nameList[idIndex] = string.Empty;
		PlayerPrefsX.SetStringArray( playerID, nameList );
		
		return true;
	}
	
	/// <summary>
	/// SavePlayerName runs first because every later save refuses a slot whose name is
	/// string.Empty. Each level-0 save with 0 then creates the slot's array record, so the getters
	/// return arrays instead of null. If the slot was already taken the old name stays, but money
	/// is still reset to initPlayerMoney and the level-0 entries to 0.
	/// </summary>
	public static void CreateNewAccount(int idIndex, string name) {
		SavePlayerName(idIndex, name);
		SaveMoney( idIndex, initPlayerMoney);
		SaveCongrats( idIndex, 0, 0);
		
		SaveTrainingScores(idIndex, 0, 0f);
		SaveTrainingMedals( idIndex, 0, 0);
		
		SaveNormalScores( idIndex, 0, 0f);
		SaveNormalMedals( idIndex, 0, 0);
		
		SaveHardScores( idIndex, 0, 0f);
		SaveHardMedals( idIndex, 0, 0);
		
		SaveExtremeScores( idIndex, 0, 0f);
		SaveExtremeMedals( idIndex, 0, 0);
		
		SaveSurvivalScores(idIndex, 0, 0f);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
		SetUnlockBulletsStatus( idIndex, 0);
		SetUnlockArmorStatus( idIndex, 0);
		SetUnlockArmorStatus( idIndex, 0);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------


		if(GlobalData.gCheat==true && GetPlayerName(idIndex) == GlobalData.gCheatName) {
			for(int i=0; i<limitedTraining; i++) { 
				SaveTrainingScores(idIndex, i, 150f);
				SaveTrainingMedals(idIndex, i, 1);
			}
			for(int i=0; i<limitedScores; i++) { 
				SaveNormalScores(idIndex, i, 500f);
				SaveNormalMedals(idIndex, i, 1);
				SaveHardScores(idIndex, i, 500f);
				SaveHardMedals(idIndex, i, 2);
				SaveExtremeScores(idIndex, i, 500f);
				SaveExtremeMedals(idIndex, i, 2);
			}
			SaveMoney(idIndex, 1000000);
		}
		
		// Runs after all saves, whether or not the branch above ran.
		GlobalData.SetInitTilt();
	}
	
	public static void LoadPlayerAccount(int idIndex) {
		// Copies the slot's index, name and balance into GlobalData, then writes a zero entry for
		// each per-slot record whose key is missing, so the array getters and unlock flags have
		// data to return; existing records are left untouched.
		GlobalData.gIdIndex = idIndex;
		GlobalData.gPlayerName = GetPlayerName(idIndex);
		GlobalData.gPlayerMoney = GetMoney(idIndex);
		
		GlobalData.SetInitTilt();
		
		var tempKey = "";
		// Each check uses PlayerPrefs.HasKey on the full per-slot key, for example "0_HardScores",
		// and a seed only lands if the slot has a name, since the Save methods apply their usual
		// guards.
		tempKey = idIndex.ToString() + keyCongrats;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveCongrats(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyTrainingScores;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveTrainingScores(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyTrainingMedal;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveTrainingMedals(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyNormalScores;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveNormalScores(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyNormalMedal;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveNormalMedals(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyHardScores;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveHardScores(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyHardMedal;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveHardMedals(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyExtremeScores;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveExtremeScores(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keyExtremeMedal;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveExtremeMedals(idIndex, 0, 0);
		}
		
		tempKey = idIndex.ToString() + keySurvivalScores;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SaveSurvivalScores(idIndex, 0, 0);
		}
		
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
		tempKey = idIndex.ToString() + keyUnlockBullets;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SetUnlockBulletsStatus( idIndex, 0);
		}
		
		tempKey = idIndex.ToString() + keyUnlockArmor;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SetUnlockArmorStatus( idIndex, 0);
		}
		
		tempKey = idIndex.ToString() + keyUnlockTelescope;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SetUnlockTelescopeStatus( idIndex, 0);
		}
		
		tempKey = idIndex.ToString() + keyUnlockOil;
		if(!PlayerPrefs.HasKey(tempKey)) {
			SetUnlockOilStatus( idIndex, 0);
		}
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
	}
	
	//get 'total'Score of specific player
	public static float GetTotalScore(int idIndex) {
		// The three tier loops stop at once on a null list, but the training list is indexed
		// directly, so a training score array must exist for the slot.
		var getTrainingScoreList = GetTrainingScores(idIndex);
		var getNormalScoreList = GetNormalScores(idIndex);
		var getHardScoreList = GetHardScores(idIndex);
		var getExtremeScoreList = GetExtremeScores(idIndex);

		float result = 0;
		// Only the last training level, index 7, counts toward the total.
		float totalScore = getTrainingScoreList[7];
		float totalNormals = 0;
		float totalHards= 0;
		float totalExtremes= 0;

		// Sums levels 1 to 25 of each tier and skips index 0. For CreateTestAccount1's data, with
		// unsaved levels at 0, the total is 150 + 25*500 + 25*200 + 4*500 = 19650.
		for(int i=1; i<limitedScores; i++) { if(getNormalScoreList==null) { break; } totalNormals += getNormalScoreList[i]; }
		for(int i=1; i<limitedScores; i++) { if(getHardScoreList==null) { break; } totalHards += getHardScoreList[i]; }
		for(int i=1; i<limitedScores; i++) { if(getExtremeScoreList==null) { break; } totalExtremes += getExtremeScoreList[i]; }
		
		result = totalScore + totalNormals + totalHards + totalExtremes;
		
		return result;
	}
	
	public static int GetLastGameLevel(int idIndex, int difficulty) {
		// Returns the first level of the chosen tier whose score is 0 or less. Difficulty 0 scans
		// training levels 0 to 7; 1, 2 and 3 scan normal, hard and extreme levels 0 to 24 and
		// return 24 when all are positive. For scores 500, 500, 0 the result is 2.
		var getTrainingScoreList = GetTrainingScores(idIndex);
		var getNormalScoreList = GetNormalScores(idIndex);
		var getHardScoreList = GetHardScores(idIndex);
		var getExtremeScoreList= GetExtremeScores(idIndex);

		// Difficulty must be 0 to 3; any other value leaves curScores null for the scan below.
		float[] curScores = null; 
		
		if(difficulty==0) {
			curScores = getTrainingScoreList;
			// If every training level has a score, the last training level is the last one played.
			for(int i=0; i<limitedTraining; i++) { if(curScores[i]<=0) { return i; } }
			return limitedTraining-1;
		}
		else if(difficulty==1) { curScores = getNormalScoreList; }
		else if(difficulty==2) { curScores = getHardScoreList; }
		else if(difficulty==3) { curScores = getExtremeScoreList; }
		
				
		// The scan stops before index 25, so the last stored level never decides the result.
		for(int i=0; i<limitedScores-1; i++) { if(curScores[i]<=0) { return i; } }

		return limitedScores-2;
	}
	
	public static int GetLastGameDifficulty(int idIndex) {
		// Returns 0 until training level 7 has a score, then 3 if hard level 24 has one, else 2 if
		// normal level 24 has one, else 1. Both test accounts reach 3, since their hard level 24
		// holds 200 or 500.
		var getTrainingScoreList = GetTrainingScores(idIndex);
		var getNormalScoreList = GetNormalScores(idIndex);
		var getHardScoreList= GetHardScores(idIndex);
		var getExtremeScoreList= GetExtremeScores(idIndex);		

		if(getTrainingScoreList[limitedTraining-1]>0) {
			if(getHardScoreList[limitedScores-2]>0) { return 3; }
			else if(getNormalScoreList[limitedScores-2]>0) { return 2; }
			else { return 1; }
		}
		else {
			return 0;
		}
	}
	
		
	//TEST--------------------------------------------------------------------------------------------------------
	public static void CreateTestAccount1() {
		// Fills slot 0 with a sample account: the same creation steps as CreateNewAccount, then
		// every training level at 150 with medal 1, every normal level at 500 and hard level at
		// 200 with medal 1, extreme levels 0 to 4 at 500 with medals 2, 1, 2, 3 and 4, and a
		// balance of 60000.
		int idIndex = 0;
		var name = "test1";
		
		SavePlayerName(idIndex, name);
		SaveMoney( idIndex, initPlayerMoney);
		SaveCongrats( idIndex, 0, 0);
		
		SaveTrainingScores(idIndex, 0, 0f);
		SaveTrainingMedals( idIndex, 0, 0);
		
		SaveNormalScores( idIndex, 0, 0f);
		SaveNormalMedals( idIndex, 0, 0);
		
		SaveHardScores( idIndex, 0, 0f);
		SaveHardMedals( idIndex, 0, 0);
		
		SaveExtremeScores( idIndex, 0, 0f);
		SaveExtremeMedals( idIndex, 0, 0);
		
		SaveSurvivalScores(idIndex, 0, 0f);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
		SetUnlockBulletsStatus( idIndex, 0);
		SetUnlockArmorStatus( idIndex, 0);
		SetUnlockArmorStatus( idIndex, 0);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
				
		for(int i=0; i<limitedTraining; i++) { 
			SaveTrainingScores(idIndex, i, 150f);
			SaveTrainingMedals(idIndex, i, 1);
		}
		for(int i=0; i<limitedScores; i++) { 
			SaveNormalScores(idIndex, i, 500f);
			SaveNormalMedals(idIndex, i, 1);
			SaveHardScores(idIndex, i, 200f);
			SaveHardMedals(idIndex, i, 1);
		}
		
		SaveExtremeScores(idIndex, 0, 500f);
		SaveExtremeMedals(idIndex, 0, 2);
		
		SaveExtremeScores(idIndex, 1, 500f);
		SaveExtremeMedals(idIndex, 1, 1);
		
		SaveExtremeScores(idIndex, 2, 500f);
		SaveExtremeMedals(idIndex, 2, 2);
		
		SaveExtremeScores(idIndex, 3, 500f);
		SaveExtremeMedals(idIndex, 3, 3);
		
		SaveExtremeScores(idIndex, 4, 500f);
		SaveExtremeMedals(idIndex, 4, 4);
		
		SaveMoney(idIndex, 60000);

		GlobalData.SetInitTilt();
	}
	
	public static void CreateTestAccount2() {
		// Fills slot 1 the same way, but with hard levels at 500 and medal 2, no extreme scores
		// beyond the level-0 entry, and the balance left at initPlayerMoney.
		int idIndex = 1;
		var name = "test2";

		SavePlayerName(idIndex, name);
		SaveMoney( idIndex, initPlayerMoney);
		SaveCongrats( idIndex, 0, 0);
		
		SaveTrainingScores(idIndex, 0, 0f);
		SaveTrainingMedals( idIndex, 0, 0);
		
		SaveNormalScores( idIndex, 0, 0f);
		SaveNormalMedals( idIndex, 0, 0);
		
		SaveHardScores( idIndex, 0, 0f);
		SaveHardMedals( idIndex, 0, 0);
		
		SaveExtremeScores( idIndex, 0, 0f);
		SaveExtremeMedals( idIndex, 0, 0);
		
		SaveSurvivalScores(idIndex, 0, 0f);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
		SetUnlockBulletsStatus( idIndex, 0);
		SetUnlockArmorStatus( idIndex, 0);
		SetUnlockArmorStatus( idIndex, 0);
		//501 a - 2048-48 PURCHASE -------------------------------------------------------------
				
		for(int i=0; i<limitedTraining; i++) { 
			SaveTrainingScores(idIndex, i, 150f);
			SaveTrainingMedals(idIndex, i, 1);
		}
		for(int i=0; i<limitedScores; i++) { 
			SaveNormalScores(idIndex, i, 500f);
			SaveNormalMedals(idIndex, i, 1);
			SaveHardScores(idIndex, i, 500f);
			SaveHardMedals(idIndex, i, 2);
		}

		GlobalData.SetInitTilt();
	}	
}
