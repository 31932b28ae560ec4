/*
 * Keeps one local player profile in Unity PlayerPrefs under fixed string keys: an account marker,
 * money, score and medal tables for each difficulty, unlock and upgrade flags, option settings and
 * a few values that ignore the account. Every member is static, so all callers share one stored
 * state and no instance is needed even though the class derives from MonoBehaviour. Most readers
 * and writers first check the account marker and, when it is absent, log a warning and fall back
 * to false, 0, -1, 1 or null. LoadPlayerAccount creates or backfills the profile, and the progress
 * helpers derive levels, difficulty and amulet from the stored tables.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerData : MonoBehaviour
{
	[NonSerialized]
	public static int limitedScores = 26;

	[NonSerialized]
	public static int limitedCongrats = 13;

	[NonSerialized]
	public static int limitedSurvival = 3;

	[NonSerialized]
	public static float initPlayerMoney = 10000f;

	[NonSerialized]
	public static string keyPlayerAccount = "PlayerAccount";

	[NonSerialized]
	public static string keyPlayerInfo_Money = "PlayerInfo_Money";

	[NonSerialized]
	public static string keyPlayerInfo_Congrats = "PlayerInfo_Congrats";

	[NonSerialized]
	public static string keyScores_Training = "Scores_Training";

	[NonSerialized]
	public static string keyScores_Normal = "Scores_Normal";

	[NonSerialized]
	public static string keyScores_Hard = "Scores_Hard";

	[NonSerialized]
	public static string keyScores_Extreme = "Scores_Extreme";

	[NonSerialized]
	public static string keyScores_Survival = "Scores_Survival";

	[NonSerialized]
	public static string keyMedals_Training = "Medals_Training";

	[NonSerialized]
	public static string keyMedals_Normal = "Medals_Normal";

	[NonSerialized]
	public static string keyMedals_Hard = "Medals_Hard";

	[NonSerialized]
	public static string keyMedals_Extreme = "Medals_Extreme";

	[NonSerialized]
	public static string keyUnlockItem_Bullets = "UnlockItem_Bullets";

	[NonSerialized]
	public static string keyUnlockItem_Armor = "UnlockItem_Armor";

	[NonSerialized]
	public static string keyUnlockItem_Telescope = "UnlockItem_Telescope";

	[NonSerialized]
	public static string keyUnlockItem_Oil = "UnlockItem_Oil";

	[NonSerialized]
	public static string keyUpgradeItem_BulletsBox = "UpgradeItem_BulletsBox";

	[NonSerialized]
	public static string keyUpgradeItem_BulletsDamage = "UpgradeItem_BulletsDamage";

	[NonSerialized]
	public static string keyUpgradeItem_Armor = "UpgradeItem_Armor";

	[NonSerialized]
	public static string keyUpgradeItem_Pinup = "UpgradeItem_Pinup";

	[NonSerialized]
	public static string keyUpgradeItem_AllInOne = "UpgradeItem_AllInOne";

	[NonSerialized]
	public static string keyItemCrossFire = "Items_CrossFire";

	[NonSerialized]
	public static string keyOption_Sound = "Option_Sound";

	[NonSerialized]
	public static string keyOption_Graphic = "Option_Graphic";

	[NonSerialized]
	public static string keyOption_AntiAliasing = "Option_AntiAliasing";

	[NonSerialized]
	public static string keyOption_TiltKeyOnOff = "Option_TiltKeyOnOff";

	[NonSerialized]
	public static string keyOption_TiltKey = "Option_TiltKey";

	[NonSerialized]
	public static string keyOption_VibeKey = "Option_Vibe";

	[NonSerialized]
	public static string keyNetwork_SMSAuth = "Network_SMSAuch";

	[NonSerialized]
	public static string keyRate_CancelCount = "Rate_CancelCount";

	[NonSerialized]
	public static string keyUpgradeItem_AdFree = "UpgradeItem_AdFree";

	public static bool CheckAccountExist()
	{
		// An account exists exactly when this marker key is present; its stored value is never
		// checked.
		return PlayerPrefs.HasKey(keyPlayerAccount);
	}

	public static void CreateAccount()
	{
		// The marker holds the current date formatted month/day/year; only this key is written,
		// none of the defaults that CreateNewAccount adds.
		string date = DateTime.Now.ToString("MM/dd/yyyy");
		Debug.Log("create new account, " + date);
		PlayerPrefs.SetString(keyPlayerAccount, date);
	}

	public static string GetPlayerName()
	{
		// A missing account gets only the marker here, so calling this first leaves money, tables
		// and flags unseeded until LoadPlayerAccount or CreateNewAccount runs.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, creating new one...");
			CreateAccount();
		}
		return PlayerPrefs.GetString(keyPlayerAccount);
	}

	public static void LoadPlayerAccount()
	{
		// With no marker a full default profile is created, so everything below reads seeded
		// values.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, creating new one...");
			CreateNewAccount();
		}
		// The current index is reset and the stored balance is copied into GlobalData on every
		// load.
		GlobalData.gIdIndex = 0;
		GlobalData.gPlayerMoney = GetMoney();
		GlobalData.SetInitTilt();
		// Each check writes a zero default only for a missing key, so a profile that lacks some
		// keys gains them without losing existing progress; option keys and the money key are
		// instead filled lazily by their getters.
		if (!PlayerPrefs.HasKey(keyPlayerInfo_Congrats))
		{
			SaveCongrats(0, 0);
		}
		if (!PlayerPrefs.HasKey(keyScores_Training))
		{
			SaveTrainingScores(0.0f);
		}
		if (!PlayerPrefs.HasKey(keyMedals_Training))
		{
			SaveTrainingMedals(0);
		}
		if (!PlayerPrefs.HasKey(keyScores_Normal))
		{
			SaveNormalScores(0, 0.0f);
		}
		if (!PlayerPrefs.HasKey(keyMedals_Normal))
		{
			SaveNormalMedals(0, 0);
		}
		if (!PlayerPrefs.HasKey(keyScores_Hard))
		{
			SaveHardScores(0, 0.0f);
		}
		if (!PlayerPrefs.HasKey(keyMedals_Hard))
		{
			SaveHardMedals(0, 0);
		}
		if (!PlayerPrefs.HasKey(keyScores_Extreme))
		{
			SaveExtremeScores(0, 0.0f);
		}
		if (!PlayerPrefs.HasKey(keyMedals_Extreme))
		{
			SaveExtremeMedals(0, 0);
		}
		if (!PlayerPrefs.HasKey(keyScores_Survival))
		{
			SaveSurvivalScores(0, 0.0f);
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Bullets))
		{
			SetUnlockBulletsStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Armor))
		{
			SetUnlockArmorStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Telescope))
		{
			SetUnlockTelescopeStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Oil))
		{
			SetUnlockOilStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_BulletsBox))
		{
			SetUpgradeBulletBoxStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_BulletsDamage))
		{
			SetUpgradeBulletDamageStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_Armor))
		{
			SetUpgradeArmorStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_Pinup))
		{
			SetUpgradePinupStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_AllInOne))
		{
			SetUpgradeAllInOneStatus(0);
		}
		if (!PlayerPrefs.HasKey(keyItemCrossFire))
		{
			SetItemCrossFire(0);
		}
	}

	public static void DeleteAccount()
	{
		// Without the marker nothing is removed, even if other profile keys remain in storage.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account to delete, return");
		}
		else
		{
			Debug.LogWarning("delete account");
			// The SMS auth flag, the rate cancel count and the ad-free flag are not in this list
			// and survive deletion.
			DeleteKeys(keyPlayerAccount);
			DeleteKeys(keyPlayerInfo_Money);
			DeleteKeys(keyScores_Normal);
			DeleteKeys(keyScores_Hard);
			DeleteKeys(keyScores_Extreme);
			DeleteKeys(keyScores_Training);
			DeleteKeys(keyScores_Survival);
			DeleteKeys(keyMedals_Normal);
			DeleteKeys(keyMedals_Hard);
			DeleteKeys(keyMedals_Extreme);
			DeleteKeys(keyMedals_Training);
			DeleteKeys(keyPlayerInfo_Congrats);
			DeleteKeys(keyUnlockItem_Bullets);
			DeleteKeys(keyUnlockItem_Armor);
			DeleteKeys(keyUnlockItem_Telescope);
			DeleteKeys(keyUnlockItem_Oil);
			DeleteKeys(keyOption_Sound);
			DeleteKeys(keyOption_Graphic);
			DeleteKeys(keyOption_AntiAliasing);
			DeleteKeys(keyOption_TiltKeyOnOff);
			DeleteKeys(keyOption_TiltKey);
			DeleteKeys(keyOption_VibeKey);
			DeleteKeys(keyUpgradeItem_BulletsBox);
			DeleteKeys(keyUpgradeItem_BulletsDamage);
			DeleteKeys(keyUpgradeItem_Armor);
			DeleteKeys(keyUpgradeItem_Pinup);
			DeleteKeys(keyUpgradeItem_AllInOne);
			DeleteKeys(keyItemCrossFire);
		}
	}

	public static void DeleteKeys(string key)
	{
		PlayerPrefs.DeleteKey(key);
		Debug.Log("delete key: " + key);
	}

	public static void CreateNewAccount()
	{
		// CreateAccount has to come first, because most Save methods below return without writing
		// when the marker is absent; moved later, money and tables would stay unset with only
		// warnings logged.
		CreateAccount();
		// Every write here overwrites, so calling this on an existing profile resets money to
		// initPlayerMoney and all tables and flags to zero; sound, graphic, anti-aliasing and vibe
		// options are not touched.
		SaveMoney(initPlayerMoney);
		SaveCongrats(0, 0);
		SaveTrainingScores(0.0f);
		SaveTrainingMedals(0);
		SaveNormalScores(0, 0.0f);
		SaveNormalMedals(0, 0);
		SaveHardScores(0, 0.0f);
		SaveHardMedals(0, 0);
		SaveExtremeScores(0, 0.0f);
		SaveExtremeMedals(0, 0);
		SaveSurvivalScores(0, 0.0f);
		SetUnlockBulletsStatus(0);
		SetUnlockArmorStatus(0);
		SetUnlockTelescopeStatus(0);
		SetUnlockOilStatus(0);
		SetUpgradeBulletBoxStatus(0);
		SetUpgradeBulletDamageStatus(0);
		SetUpgradeArmorStatus(0);
		SetUpgradePinupStatus(0);
		SetUpgradeAllInOneStatus(0);
		SetItemCrossFire(0);
		GlobalData.SetInitTilt();
		// The Store object is looked up by name in the loaded scenes and messaged only when found;
		// SendMessage calls a GetCashItemPrice method on its components.
		GameObject store = GameObject.Find("Store");
		if (store != null)
		{
			store.SendMessage("GetCashItemPrice");
		}
	}

	public static void SaveOptionSound(int valBG, int valFX)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveOptionSound");
			return;
		}
		// The stored pair is fetched with default 0 and length 2, slot 0 takes the background
		// value and slot 1 the effects value, and the pair is written back whole; without an
		// account nothing is saved.
		int[] soundValues = PlayerPrefsX.GetIntArray(keyOption_Sound, 0, 2);
		soundValues[0] = valBG;
		soundValues[1] = valFX;
		PlayerPrefsX.SetIntArray(keyOption_Sound, soundValues);
	}

	public static int[] LoadOptionSound()
	{
		if (!CheckAccountExist())
		{
			// Both branches read the same stored pair with default 1 per slot, so a missing
			// account changes only the warning, not the values returned.
			int[] soundValues = PlayerPrefsX.GetIntArray(keyOption_Sound, 1, 2);
			Debug.LogWarning("no account, LoadOptionSound");
			return soundValues;
		}
		return PlayerPrefsX.GetIntArray(keyOption_Sound, 1, 2);
	}

	public static void SaveOptionGraphic(int graphicValue)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveOptionGraphic");
			return;
		}
		PlayerPrefs.SetInt(keyOption_Graphic, graphicValue);
	}

	public static int LoadOptionGraphic()
	{
		// Without an account this returns 1 without writing; with one, a missing key is first
		// stored as 1 so every later read returns the same value.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, LoadOptionGraphic");
			return 1;
		}
		if (!PlayerPrefs.HasKey(keyOption_Graphic))
		{
			PlayerPrefs.SetInt(keyOption_Graphic, 1);
		}
		return PlayerPrefs.GetInt(keyOption_Graphic);
	}

	public static void SaveOptionAntiAliasing(int val)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveOptionAntiAliasing");
			return;
		}
		PlayerPrefs.SetInt(keyOption_AntiAliasing, val);
	}

	public static int LoadOptionAntiAliasing()
	{
		// Same pattern as the graphic option, with a default of 0.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, LoadOptionAntiAliasing");
			return 0;
		}
		if (!PlayerPrefs.HasKey(keyOption_AntiAliasing))
		{
			PlayerPrefs.SetInt(keyOption_AntiAliasing, 0);
		}
		return PlayerPrefs.GetInt(keyOption_AntiAliasing);
	}

	public static void SaveOptionTiltOnOff(int tiltValue)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveOptionTiltOnOff");
			return;
		}
		PlayerPrefs.SetInt(keyOption_TiltKeyOnOff, tiltValue);
	}

	public static int LoadOptionTiltOnOff()
	{
		// Same lazy default as the graphic option, with 1; LoadOptionVibeOnOff follows the same
		// pattern.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, LoadOptionTiltOnOff");
			return 1;
		}
		if (!PlayerPrefs.HasKey(keyOption_TiltKeyOnOff))
		{
			PlayerPrefs.SetInt(keyOption_TiltKeyOnOff, 1);
		}
		return PlayerPrefs.GetInt(keyOption_TiltKeyOnOff);
	}

	public static void SaveOptionTilt(Vector2 tiltValue)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveOptionTilt");
			return;
		}
		// Missing tilt data defaults to GlobalData.initTilt in both slots before being overwritten.
		float[] tiltValues = PlayerPrefsX.GetFloatArray(keyOption_TiltKey, GlobalData.initTilt, 2);
		tiltValues[0] = tiltValue.x;
		tiltValues[1] = tiltValue.y;
		PlayerPrefsX.SetFloatArray(keyOption_TiltKey, tiltValues);
	}

	public static Vector2 LoadOptionTilt()
	{
		if (!CheckAccountExist())
		{
			// Without an account the fallback is the default tilt, as a missing key with an account reads.
			Debug.LogWarning("no account, LoadOptionTilt");
			return new Vector2(GlobalData.initTilt, GlobalData.initTilt);
		}
		// Slot 0 becomes x and slot 1 becomes y, the same order SaveOptionTilt writes them.
		float[] tiltValues = PlayerPrefsX.GetFloatArray(keyOption_TiltKey, GlobalData.initTilt, 2);
		return new Vector2(tiltValues[0], tiltValues[1]);
	}

	public static void SaveOptionVibeOnOff(int vibeValue)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveOptionVibeOnOff");
			return;
		}
		PlayerPrefs.SetInt(keyOption_VibeKey, vibeValue);
	}

	public static int LoadOptionVibeOnOff()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, LoadOptionTiltOnOff");
			return 1;
		}
		if (!PlayerPrefs.HasKey(keyOption_VibeKey))
		{
			PlayerPrefs.SetInt(keyOption_VibeKey, 1);
		}
		return PlayerPrefs.GetInt(keyOption_VibeKey);
	}

	public static void SetUnlockBulletsStatus(int bPurchased)
	{
		// The unlock and upgrade setters write without checking the account, which lets
		// LoadPlayerAccount and CreateNewAccount seed them; the matching getters are gated.
		Debug.Log("PlayerData.SetUnlockBulletsStatus( " + bPurchased + " )");
		PlayerPrefs.SetInt(keyUnlockItem_Bullets, bPurchased);
	}

	public static bool GetUnlockBulletsStatus()
	{
		// Without an account this returns false and writes nothing; with one, a missing key is
		// first written as 0, so reading changes storage.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUnlockBulletsStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Bullets))
		{
			PlayerPrefs.SetInt(keyUnlockItem_Bullets, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUnlockItem_Bullets);
		// Any stored value above 0 reads as true, so 0 and negative values both mean not
		// purchased: 2 gives true, -1 gives false.
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetItemCrossFire(int bPurchased)
	{
		PlayerPrefs.SetInt(keyItemCrossFire, bPurchased);
	}

	public static bool GetItemCrossFire()
	{
		// Same gating, lazy 0 default and positive-means-true rule as the unlock getters; the
		// upgrade getters below repeat it for their own keys.
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetItemCrossFire");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyItemCrossFire))
		{
			PlayerPrefs.SetInt(keyItemCrossFire, 0);
		}
		int @int = PlayerPrefs.GetInt(keyItemCrossFire);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUpgradeBulletBoxStatus(int bPurchased)
	{
		PlayerPrefs.SetInt(keyUpgradeItem_BulletsBox, bPurchased);
	}

	public static bool GetUpgradeBulletBoxStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUpgradeBulletBoxStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_BulletsBox))
		{
			PlayerPrefs.SetInt(keyUpgradeItem_BulletsBox, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUpgradeItem_BulletsBox);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUpgradeBulletDamageStatus(int bPurchased)
	{
		PlayerPrefs.SetInt(keyUpgradeItem_BulletsDamage, bPurchased);
	}

	public static bool GetUpgradeBulletDamageStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUpgradeBulletDamageStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_BulletsDamage))
		{
			PlayerPrefs.SetInt(keyUpgradeItem_BulletsDamage, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUpgradeItem_BulletsDamage);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUpgradeArmorStatus(int bPurchased)
	{
		Debug.LogWarning("SetUpgradeBulletDamageStatus: " + bPurchased);
		PlayerPrefs.SetInt(keyUpgradeItem_Armor, bPurchased);
	}

	public static bool GetUpgradeArmorStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUpgradeArmorStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_Armor))
		{
			PlayerPrefs.SetInt(keyUpgradeItem_Armor, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUpgradeItem_Armor);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUpgradePinupStatus(int bPurchased)
	{
		PlayerPrefs.SetInt(keyUpgradeItem_Pinup, bPurchased);
	}

	public static bool GetUpgradePinupStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUpgradePinupStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_Pinup))
		{
			PlayerPrefs.SetInt(keyUpgradeItem_Pinup, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUpgradeItem_Pinup);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUpgradeAllInOneStatus(int bPurchased)
	{
		PlayerPrefs.SetInt(keyUpgradeItem_AllInOne, bPurchased);
	}

	public static bool GetUpgradeAllInOneStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUpgradeAllInOneStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_AllInOne))
		{
			PlayerPrefs.SetInt(keyUpgradeItem_AllInOne, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUpgradeItem_AllInOne);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUnlockArmorStatus(int bPurchased)
	{
		Debug.Log("PlayerData.SetUnlockArmorStatus( " + bPurchased + " )");
		PlayerPrefs.SetInt(keyUnlockItem_Armor, bPurchased);
	}

	public static bool GetUnlockArmorStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUnlockArmorStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Armor))
		{
			PlayerPrefs.SetInt(keyUnlockItem_Armor, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUnlockItem_Armor);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUnlockTelescopeStatus(int bPurchased)
	{
		Debug.Log("PlayerData.SetUnlockTelescopeStatus( " + bPurchased + " )");
		PlayerPrefs.SetInt(keyUnlockItem_Telescope, bPurchased);
	}

	public static bool GetUnlockTelescopeStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUnlockTelescopeStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Telescope))
		{
			PlayerPrefs.SetInt(keyUnlockItem_Telescope, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUnlockItem_Telescope);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SetUnlockOilStatus(int bPurchased)
	{
		Debug.Log("PlayerData.SetUnlockOilStatus( " + bPurchased + " )");
		PlayerPrefs.SetInt(keyUnlockItem_Oil, bPurchased);
	}

	public static bool GetUnlockOilStatus()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUnlockOilStatus");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUnlockItem_Oil))
		{
			PlayerPrefs.SetInt(keyUnlockItem_Oil, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUnlockItem_Oil);
		return ((@int <= 0) ? 0 : 1) != 0;
	}

	public static void SaveCongrats(int level, int result)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveCongrats");
			return;
		}
		// The table is fetched with default 0 and length limitedCongrats, and level indexes it, so
		// level must lie inside the array; SaveCongrats(2, 1) changes entry 2 and writes the other
		// entries back as read.
		int[] congrats = PlayerPrefsX.GetIntArray(keyPlayerInfo_Congrats, 0, limitedCongrats);
		congrats[level] = result;
		PlayerPrefsX.SetIntArray(keyPlayerInfo_Congrats, congrats);
	}

	public static void SaveCongrats(int[] result)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveCongrats");
			return;
		}
		// The caller's array replaces the whole table as given, so its length becomes the stored
		// length.
		PlayerPrefsX.SetIntArray(keyPlayerInfo_Congrats, result);
	}

	public static int[] GetCongrats()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetCongrats");
			// Null comes back both without an account and when nothing is stored, so callers must
			// check before indexing.
			return null;
		}
		int[] congrats = PlayerPrefsX.GetIntArray(keyPlayerInfo_Congrats);
		if (congrats != null)
		{
			string logText = "congrats";
			// The loop reads the first limitedCongrats entries, so a stored array shorter than 13
			// throws here instead of returning.
			for (int i = 0; i < limitedCongrats; i++)
			{
				logText = logText + " / " + congrats[i].ToString();
			}
			return congrats;
		}
		Debug.LogError("there are no congrats saved");
		return null;
	}

	public static void SaveTrainingScores(float score)
	{
		if (!CheckAccountExist())
		{
			// Without an account the score is not stored; only the warning is logged.
			Debug.LogWarning("no account, SaveTrainingScores");
		}
		else
		{
			PlayerPrefs.SetFloat(keyScores_Training, score);
		}
	}

	public static float GetTrainingScores()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetTrainingScores");
			// Returns 0 without an account, the same value as a stored empty score.
			return 0f;
		}
		if (!PlayerPrefs.HasKey(keyScores_Training))
		{
			PlayerPrefs.SetInt(keyScores_Training, 0);
		}
		return PlayerPrefs.GetFloat(keyScores_Training);
	}

	public static void SaveTrainingMedals(int medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveTrainingMedals");
		}
		else
		{
			PlayerPrefs.SetInt(keyMedals_Training, medal);
		}
	}

	public static int GetTrainingMedals()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetTrainingMedals");
			// Without an account this returns -1, distinct from the stored default 0; SetAmulet
			// treats 1 or more as having a training medal.
			return -1;
		}
		if (!PlayerPrefs.HasKey(keyMedals_Training))
		{
			PlayerPrefs.SetInt(keyMedals_Training, 0);
		}
		int medal = PlayerPrefs.GetInt(keyMedals_Training);
		Debug.Log("training medal: " + medal);
		return medal;
	}

	public static void SaveSurvivalScores(int level, float score)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveSurvivalScores");
			return;
		}
		// Fetched with default 0 and length limitedSurvival, so level must be 0 to 2;
		// SaveSurvivalScores(1, 40f) sets slot 1 and rewrites slots 0 and 2 unchanged.
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Survival, 0f, limitedSurvival);
		scores[level] = score;
		PlayerPrefsX.SetFloatArray(keyScores_Survival, scores);
	}

	public static void SaveSurvivalScores(float[] scores)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveSurvivalScores");
		}
		else
		{
			// The whole survival table becomes the passed array.
			PlayerPrefsX.SetFloatArray(keyScores_Survival, scores);
		}
	}

	public static float[] GetSurvivalScores()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetSurvivalScores");
			return null;
		}
		// Null means either no account or no stored table; the loop expects at least
		// limitedSurvival entries.
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Survival);
		if (scores != null)
		{
			string logText = "Survival";
			for (int i = 0; i < limitedSurvival; i++)
			{
				logText = logText + " / " + scores[i].ToString();
			}
			return scores;
		}
		Debug.LogError("there are no scores saved");
		return null;
	}

	public static float GetSurvivalScores(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetSurvivalScores");
			// Returns -1 as a sentinel when there is no account or no table; a level outside the
			// stored array throws instead.
			return -1f;
		}
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Survival);
		if (scores != null)
		{
			return scores[level];
		}
		Debug.LogError("there are no scores saved");
		return -1f;
	}

	public static void SaveNormalScores(int level, float score)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveNormalScores");
			return;
		}
		// SaveNormalScores(3, 120f) sets slot 3 of the 26 and writes the other slots back as read.
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Normal, 0f, limitedScores);
		scores[level] = score;
		PlayerPrefsX.SetFloatArray(keyScores_Normal, scores);
	}

	public static void SaveNormalScores(float[] scores)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveNormalScores");
		}
		else
		{
			// Replaces the normal table with the passed array as given.
			PlayerPrefsX.SetFloatArray(keyScores_Normal, scores);
		}
	}

	public static float[] GetNormalScores()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetNormalScores");
			return null;
		}
		// Returns the stored table or null; the loop reads limitedScores entries, so a shorter
		// stored array throws.
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Normal);
		if (scores != null)
		{
			string logText = "normal";
			for (int i = 0; i < limitedScores; i++)
			{
				logText = logText + " / " + scores[i].ToString();
			}
			return scores;
		}
		Debug.LogError("there are no scores saved");
		return null;
	}

	public static float GetNormalScores(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetNormalScores");
			return -1f;
		}
		// -1 marks no account or no table; a stored 0 means the level is not cleared.
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Normal);
		if (scores != null)
		{
			return scores[level];
		}
		Debug.LogError("there are no scores saved");
		return -1f;
	}

	public static void SaveNormalMedals(int level, int medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveNormalMedals");
			return;
		}
		// Same fetch, set and write-back as the scores, on the medal table with limitedScores
		// slots.
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Normal, 0, limitedScores);
		medals[level] = medal;
		PlayerPrefsX.SetIntArray(keyMedals_Normal, medals);
	}

	public static void SaveNormalMedals(int[] medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveNormalMedals");
			return;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Normal, 0, limitedScores);
		// The table written is exactly the passed array, whatever its length.
		medals = medal;
		PlayerPrefsX.SetIntArray(keyMedals_Normal, medals);
	}

	public static int GetNormalMedals(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetNormalMedals");
			return -1;
		}
		// -1 marks no account or no table, so callers can tell it from a stored medal of 0.
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Normal);
		if (medals != null)
		{
			return medals[level];
		}
		Debug.LogError("there are no medals saved");
		return -1;
	}

	public static int[] GetNormalMedals()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetNormalMedals");
			return null;
		}
		// Null means no account or no table; otherwise the first limitedScores entries must exist.
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Normal);
		if (medals != null)
		{
			string logText = "normal medal";
			for (int i = 0; i < limitedScores; i++)
			{
				logText = logText + " / " + medals[i].ToString();
			}
			return medals;
		}
		Debug.LogError("there are no medals saved");
		return null;
	}

	public static void SaveHardScores(int level, float score)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveHardScores");
			return;
		}
		// The hard and extreme tables below use the same fetch, set and write-back pattern and the
		// same -1 and null sentinels as the normal ones.
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Hard, 0f, limitedScores);
		scores[level] = score;
		PlayerPrefsX.SetFloatArray(keyScores_Hard, scores);
	}

	public static void SaveHardScores(float[] scores)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveHardScores");
		}
		else
		{
			PlayerPrefsX.SetFloatArray(keyScores_Hard, scores);
		}
	}

	public static float[] GetHardScores()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetHardScores");
			return null;
		}
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Hard);
		if (scores != null)
		{
			string logText = "hard";
			for (int i = 0; i < limitedScores; i++)
			{
				logText = logText + " / " + scores[i].ToString();
			}
			return scores;
		}
		Debug.LogError("there are no scores saved");
		return null;
	}

	public static float GetHardScores(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetHardScores");
			return -1f;
		}
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Hard);
		if (scores != null)
		{
			return scores[level];
		}
		Debug.LogError("there are no scores saved");
		return -1f;
	}

	public static void SaveHardMedals(int level, int medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveHardMedals");
			return;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Hard, 0, limitedScores);
		medals[level] = medal;
		PlayerPrefsX.SetIntArray(keyMedals_Hard, medals);
	}

	public static void SaveHardMedals(int[] medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveNormalMedals");
			return;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Hard, 0, limitedScores);
		// The passed array replaces the hard medal table as given.
		medals = medal;
		PlayerPrefsX.SetIntArray(keyMedals_Hard, medals);
	}

	public static int GetHardMedals(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetHardMedals");
			return -1;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Hard);
		if (medals != null)
		{
			return medals[level];
		}
		Debug.LogError("there are no medals saved");
		return -1;
	}

	public static int[] GetHardMedals()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetHardMedals");
			return null;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Hard);
		if (medals != null)
		{
			string logText = "hard medal";
			for (int i = 0; i < limitedScores; i++)
			{
				logText = logText + " / " + medals[i].ToString();
			}
			return medals;
		}
		Debug.LogError("there are no scores saved");
		return null;
	}

	public static void SaveExtremeScores(int level, float score)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveExtremeScores");
			return;
		}
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Extreme, 0f, limitedScores);
		scores[level] = score;
		PlayerPrefsX.SetFloatArray(keyScores_Extreme, scores);
	}

	public static void SaveExtremeScores(float[] scores)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveExtremeScores");
		}
		else
		{
			PlayerPrefsX.SetFloatArray(keyScores_Extreme, scores);
		}
	}

	public static float[] GetExtremeScores()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetExtremeScores");
			return null;
		}
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Extreme);
		if (scores != null)
		{
			string logText = "extreme";
			for (int i = 0; i < limitedScores; i++)
			{
				logText = logText + " / " + scores[i].ToString();
			}
			return scores;
		}
		Debug.LogError("there are no scores saved");
		return null;
	}

	public static float GetExtremeScores(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetExtremeScores");
			return -1f;
		}
		float[] scores = PlayerPrefsX.GetFloatArray(keyScores_Extreme);
		if (scores != null)
		{
			return scores[level];
		}
		Debug.LogError("there are no scores saved");
		return -1f;
	}

	public static void SaveExtremeMedals(int level, int medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveExtremeMedals");
			return;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Extreme, 0, limitedScores);
		medals[level] = medal;
		PlayerPrefsX.SetIntArray(keyMedals_Extreme, medals);
	}

	public static void SaveExtremeMedals(int[] medal)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveNormalMedals");
			return;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Extreme, 0, limitedScores);
		// The passed array replaces the extreme medal table as given.
		medals = medal;
		PlayerPrefsX.SetIntArray(keyMedals_Extreme, medals);
	}

	public static int GetExtremeMedals(int level)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetExtremeMedals");
			return -1;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Extreme);
		if (medals != null)
		{
			return medals[level];
		}
		Debug.LogError("there are no medals saved");
		return -1;
	}

	public static int[] GetExtremeMedals()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetExtremeMedals");
			return null;
		}
		int[] medals = PlayerPrefsX.GetIntArray(keyMedals_Extreme);
		if (medals != null)
		{
			string logText = "extreme medal";
			for (int i = 0; i < limitedScores; i++)
			{
				logText = logText + " / " + medals[i].ToString();
			}
			return medals;
		}
		Debug.LogError("there are no scores saved");
		return null;
	}

	public static bool SaveMoney(float money)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, SaveMoney");
			return false;
		}
		// A missing money key is created as 0 before the read, so the logged fallback balance is 0
		// rather than absent.
		if (!PlayerPrefs.HasKey(keyPlayerInfo_Money))
		{
			PlayerPrefs.SetFloat(keyPlayerInfo_Money, 0f);
		}
		float @float = PlayerPrefs.GetFloat(keyPlayerInfo_Money);
		// The amount replaces the balance rather than being added: SaveMoney(250) stores 250
		// whatever was there, 0 is accepted, and a negative amount such as -5 returns false and
		// keeps the old balance.
		if (!(0f > money))
		{
			@float = money;
			Debug.Log("player has $" + @float);
			PlayerPrefs.SetFloat(keyPlayerInfo_Money, @float);
			return true;
		}
		Debug.LogWarning("not enough money: " + @float);
		return false;
	}

	public static float GetMoney()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetMoney");
			return 0f;
		}
		if (!PlayerPrefs.HasKey(keyPlayerInfo_Money))
		{
			// With an account a missing key is written as 0; without one, 0 is returned and
			// nothing is written.
			PlayerPrefs.SetFloat(keyPlayerInfo_Money, 0f);
		}
		float @float = PlayerPrefs.GetFloat(keyPlayerInfo_Money);
		return @float;
	}

	public static int GetLastGameLevel(int difficulty)
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetLastGameLevel");
			return -1;
		}
		// All four tables are read whatever the difficulty, and GetTrainingScores writes its key
		// when it is missing.
		float trainingScores = GetTrainingScores();
		float[] normalScores = GetNormalScores();
		float[] hardScores = GetHardScores();
		float[] extremeScores = GetExtremeScores();
		float[] scores = null;
		// Only difficulties 1 to 3 select a table; 0 never assigns one.
		if (difficulty == 0)
		{
			if (!(trainingScores > 0f))
			{
				return 0;
			}
		}
		else if (difficulty == 1)
		{
			scores = normalScores;
		}
		else if (difficulty == 2)
		{
			scores = hardScores;
		}
		else if (difficulty == 3)
		{
			scores = extremeScores;
		}
		// Training is one level, and a difficulty outside 1 to 3 has no table: both give level 0.
		if (scores == null)
		{
			return 0;
		}
		// Progress is counted by positive scores: for difficulty 2 with hard scores 50, 30, 0 in
		// slots 0 to 2, the result is 2, the first slot not cleared.
		int level = 0;
		// The loop scans slots 0 to limitedScores-2 and returns the first one without a positive
		// score; with 26 slots, a full run of 25 cleared levels returns 24, never the last slot.
		while (level < limitedScores - 1)
		{
			if (!(scores[level] > 0f))
			{
				return level;
			}
			level++;
		}
		return limitedScores - 2;
	}

	public static int GetLastGameDifficulty()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetLastGameDifficulty");
			return -1;
		}
		float trainingScores = GetTrainingScores();
		float[] normalScores = GetNormalScores();
		float[] hardScores = GetHardScores();
		float[] extremeScores = GetExtremeScores();
		// A training score not above 0 gives 0; otherwise a positive hard score in slot 24 gives
		// 3, else a positive normal score in slot 24 gives 2, else 1. With training 10, normal
		// slot 24 at 5 and hard slot 24 at 0 the result is 2. The extreme table is read but not
		// consulted, and the normal and hard tables must be present, as LoadPlayerAccount ensures.
		return !(trainingScores > 0f) ? 0 : ((0f >= hardScores[limitedScores - 2]) ? ((!(0f >= normalScores[limitedScores - 2])) ? 2 : 1) : 3);
	}

	public static void SetAmulet()
	{
		// Difficulties 1 and 4 share the normal medals, 2 and 5 the hard ones, 3 and 6 the extreme
		// ones; any other value sets amulet 0.
		if (GlobalData.gDifficulty == 1 || GlobalData.gDifficulty == 4)
		{
			int trainingMedals = GetTrainingMedals();
			// The medal slots are indexed directly, so the table must exist with at least 19
			// entries, as LoadPlayerAccount ensures by seeding limitedScores slots. The
			// checkpoints 18, 12 and 6 are tested highest first and count when their medal is 4 or
			// more: slot 6 at 4 and slot 12 at 2 give amulet 2.
			int[] normalMedals = GetNormalMedals();
			if (normalMedals[18] >= 4)
			{
				GlobalData.gCurAmulet = 4;
			}
			else if (normalMedals[12] >= 4)
			{
				GlobalData.gCurAmulet = 3;
			}
			else if (normalMedals[6] >= 4)
			{
				GlobalData.gCurAmulet = 2;
			}
			else if (1 <= trainingMedals)
			{
				// Reached only when no checkpoint has 4; a training medal of 1 or more gives 1,
				// otherwise 0.
				GlobalData.gCurAmulet = 1;
			}
			else
			{
				GlobalData.gCurAmulet = 0;
			}
		}
		else if (GlobalData.gDifficulty == 2 || GlobalData.gDifficulty == 5)
		{
			// Same checkpoints as the normal branch, but the training medal is ignored and the
			// lowest result is 1 instead of 0.
			int[] hardMedals = GetHardMedals();
			if (hardMedals[18] >= 4)
			{
				GlobalData.gCurAmulet = 4;
			}
			else if (hardMedals[12] >= 4)
			{
				GlobalData.gCurAmulet = 3;
			}
			else if (hardMedals[6] >= 4)
			{
				GlobalData.gCurAmulet = 2;
			}
			else
			{
				GlobalData.gCurAmulet = 1;
			}
		}
		else if (GlobalData.gDifficulty == 3 || GlobalData.gDifficulty == 6)
		{
			// Extreme mirrors the hard branch, with 1 as its lowest result.
			int[] extremeMedals = GetExtremeMedals();
			if (extremeMedals[18] >= 4)
			{
				GlobalData.gCurAmulet = 4;
			}
			else if (extremeMedals[12] >= 4)
			{
				GlobalData.gCurAmulet = 3;
			}
			else if (extremeMedals[6] >= 4)
			{
				GlobalData.gCurAmulet = 2;
			}
			else
			{
				GlobalData.gCurAmulet = 1;
			}
		}
		else
		{
			GlobalData.gCurAmulet = 0;
		}
	}

	public static bool SaveSMSAuth(bool alreadyAuth)
	{
		// Stored as 1 or 0 without an account check, so it survives DeleteAccount; the return
		// value is always true.
		PlayerPrefs.SetInt(keyNetwork_SMSAuth, (!alreadyAuth) ? 0 : 1);
		return true;
	}

	public static bool GetSMSAuth()
	{
		// A missing key reads false and is not written; only exactly 1 counts as true, unlike the
		// purchase flags where any positive value does.
		if (!PlayerPrefs.HasKey(keyNetwork_SMSAuth))
		{
			return false;
		}
		int @int = PlayerPrefs.GetInt(keyNetwork_SMSAuth);
		return @int == 1;
	}

	public static bool SaveRateCancelCount(int cancelCount)
	{
		Debug.LogError("SaveRateCancelCount: " + cancelCount);
		// The count is stored without an account check and is not removed by DeleteAccount.
		PlayerPrefs.SetInt(keyRate_CancelCount, cancelCount);
		return true;
	}

	public static int GetRateCancelCount()
	{
		// A missing key reads 0 and is not written.
		if (!PlayerPrefs.HasKey(keyRate_CancelCount))
		{
			return 0;
		}
		return PlayerPrefs.GetInt(keyRate_CancelCount);
	}

	public static bool SaveUpgradeItemAdFree(bool adfree)
	{
		// The setter writes 1 or 0 without an account check, while the getter below is gated and
		// applies the positive-means-true rule with a lazy 0 default.
		PlayerPrefs.SetInt(keyUpgradeItem_AdFree, (!adfree) ? 0 : 1);
		return true;
	}

	public static bool GetUpgradeItemAdFree()
	{
		if (!CheckAccountExist())
		{
			Debug.LogWarning("no account, GetUpgradeItemAdFree");
			return false;
		}
		if (!PlayerPrefs.HasKey(keyUpgradeItem_AdFree))
		{
			PlayerPrefs.SetInt(keyUpgradeItem_AdFree, 0);
		}
		int @int = PlayerPrefs.GetInt(keyUpgradeItem_AdFree);
		return ((@int <= 0) ? 0 : 1) != 0;
	}
}
