/*
 * Merges up to three saved player slots into one fresh account. StartMergingAccount deletes the
 * current account through PlayerData, then reads each slot through WelriNorPlayerPrefs, marks
 * which slots exist and caches their comparison values in per-slot arrays. Those arrays must be
 * filled before CompareAccountMission and CompareAccountSurvival run, because both read only the
 * cached values. The winning slot's mission and survival records are copied into the new account,
 * item unlocks are combined across all slots and coin is summed over existing slots. SetFakeID
 * fills a slot with fixed sample values, and DeleteID removes a slot.
 */
using UnityEngine;

[System.Serializable]
public class MergeAccount : MonoBehaviour
{
	/*
		
		merge player data
	*/
	
            public int totalAccount;
            public int totalExistAccount;
            
            /// <summary>
            /// Each per-slot array below is indexed by slot number, 0 to totalAccount-1.
            /// </summary>
            public bool[] isExist;
            public int[] accountDifficulty;
            public int[] accountRanks;
            public float[] accountTotalScore;
            
            /// <summary>
            /// Holds the value at survival score index 2 of each slot, and it is compared as a
            /// float.
            /// </summary>
            public float[] accountSurvivalRank;
            public float[] accountSurvivalScore;
            
            public int[] mergedCongrats;
            
            public float mergedTrainingScore;
            public int mergedTrainingMedal;
            
            public float[] mergedNormalScore;
            public int[] mergedNormalMedal;
            
            public float[] mergedHardScore;
            public int[] mergedHardMedal;
            
            public float[] mergedExtremeScore;
            public int[] mergedExtremeMedal;
            
            public float[] mergedSurvivalScore;
            
            public float[] trainingScore1;
            public float[] trainingScore2;
            public float[] trainingScore3;
            public int[] trainingMedal1;
            public int[] trainingMedal2;
            public int[] trainingMedal3;
	
	public float[] normalScore1;
            public float[] normalScore2;
            public float[] normalScore3;
            public int[] normalMedal1;
            public int[] normalMedal2;
            public int[] normalMedal3;
	
	/// <summary>
	/// Sizes the per-slot arrays to 3. The compare methods hard-code slots 0, 1 and 2, so
	/// totalAccount must stay 3. The merged arrays stay null until the Set methods assign them.
	/// </summary>
	public MergeAccount()
	{
		totalAccount = 3;
		
		isExist = new bool[totalAccount];
		accountDifficulty = new int[totalAccount];
		accountRanks = new int[totalAccount];
		accountTotalScore = new float[totalAccount];
		accountSurvivalRank = new float[totalAccount];
		accountSurvivalScore = new float[totalAccount];
	}
	
	/// <summary>
	/// Order matters: the target is cleared and recreated before any merged data is saved into it.
	/// Every step reads the source slots through WelriNorPlayerPrefs.
	/// </summary>
	public virtual bool StartMergingAccount()
	{
		// overwrite data of account 0
		PlayerData.DeleteAccount();
		
		// step 1: collect the informaton from the 3 accounts
		for(var account=0; account<totalAccount; account++)
		{
			// A slot counts as existing only when it has a non-empty name and a training score
			// above zero at index 7. A slot with a name but no score at that index is treated as
			// missing.
			if(WelriNorPlayerPrefs.GetPlayerName(account) != string.Empty && WelriNorPlayerPrefs.GetTrainingScores(account,7)>0)
			{
				isExist[account] = true;
				totalExistAccount++;
			}
			else
				isExist[account] = false;
				
			// if account exists, then get account information
			if(isExist[account])
			{
				// comparison mission
				accountDifficulty[account] = WelriNorPlayerPrefs.GetLastGameDifficulty(account);
				accountRanks[account] = WelriNorPlayerPrefs.GetLastGameLevel(account, accountDifficulty[account]);
				accountTotalScore[account] = WelriNorPlayerPrefs.GetTotalScore(account);
				// comparison survival achievement
				accountSurvivalRank[account] = WelriNorPlayerPrefs.GetSurvivalScores(account, 2);
				accountSurvivalScore[account] = WelriNorPlayerPrefs.GetSurvivalScores(account, 0);
			}
			else
			{
				// Missing slots get -1 so that, for example, difficulty -1 loses to any existing
				// slot with difficulty 0 or more in the comparisons.
				accountDifficulty[account] = -1;
				accountRanks[account] = -1;
				accountTotalScore[account] = -1;
				accountSurvivalRank[account] = -1;
				accountSurvivalScore[account] = -1;
			}
		}
		
		// step 2: create new account(account 0) 
		CreateNewAccount();
		
		// step 3: comparison
		SetNewMergedAccountMission(CompareAccountMission());
		SetNewMergedAccountSurvival(CompareAccountSurvival());
		
		// step 4: create new items
		SetNewMergedAccountItems();
		
		// step 5: merge coin
		SetNewMergedAccountCoin();
			
		// Returns true even when a Set method returns false, because their results are ignored
		// here.
		return true;
	}
	
	// comparison mission
	public virtual int CompareAccountMission()
	{
		// Runs a two-round knockout: slot 0 against slot 1, then that winner against slot 2. Slots
		// are compared by difficulty, then rank, then total score. For example, with difficulties
		// {2,2,1} and ranks {5,7,9}, slot 1 wins round one on rank and then beats slot 2 on
		// difficulty, so 1 is returned. If no slot exists, all values are -1 and the ties resolve
		// to slot 0.
		var acc1 = -1;
		var n1 = -1;
		
		if(accountDifficulty[0]>accountDifficulty[1])
			n1 = 0;
		else if(accountDifficulty[0]==accountDifficulty[1])
		{
			if(accountRanks[0]>accountRanks[1])
				n1 = 0;
			else if(accountRanks[0]==accountRanks[1])
			{
				// Using >= means equal scores keep the lower-numbered slot.
				if(accountTotalScore[0]>=accountTotalScore[1])
					n1 = 0;
				else
					n1 = 1;
			}
			else
				n1 = 1;
		}
		else
			n1 = 1;
		
		
		if(accountDifficulty[n1]>accountDifficulty[2])
			acc1 = n1;
		else if(accountDifficulty[n1]==accountDifficulty[2])
		{
			if(accountRanks[n1]>accountRanks[2])
				acc1 = n1;
			else if(accountRanks[n1]==accountRanks[2])
			{
				if(accountTotalScore[n1]>=accountTotalScore[2])
					acc1 = n1;
				else
					acc1 = 2;
			}
			else
				acc1 = 2;
		}
		else
			acc1 = 2;
		
		return acc1;
	}
	
	// comparison survival achievement
	public virtual int CompareAccountSurvival()
	{
		// Uses the same knockout as the mission comparison, ordered by survival rank and then
		// survival score. For example, with ranks {3,3,3} and scores {10,40,40}, slot 1 beats slot
		// 0 and then keeps its place against slot 2 on the tie. Every branch assigns a slot, so -1
		// is never returned.
		var acc = -1;
		var n = -1;
		
		if(accountSurvivalRank[0]>accountSurvivalRank[1])
			n = 0;
		else if(accountSurvivalRank[0]==accountSurvivalRank[1])
		{
			if(accountSurvivalScore[0]>=accountSurvivalScore[1])
				n = 0;
			else
				n = 1;
		}
		else
			n = 1;
			
		if(accountSurvivalRank[n]>accountSurvivalRank[2])
			acc = n;
		else if(accountSurvivalRank[n]==accountSurvivalRank[2])
		{
			if(accountSurvivalScore[n]>=accountSurvivalScore[2])
				acc = n;
			else
				acc = 2;
		}
		else
			acc = 2;
		
		return acc;
	}
	
	// create new account
	public virtual void CreateNewAccount()
	{
		PlayerData.CreateNewAccount();
	}
	
	// set new merged account mission
	public virtual bool SetNewMergedAccountMission(int index)
	{
		// The compare methods never produce a negative index, so only other callers can reach this
		// guard.
		if(index<0)
		{
			Debug.LogError("index error");
			return false;
		}
		else
		{
			Debug.LogWarning("merged to account " + index);
			// Only training index 7 is copied, which is the same entry that decided whether the
			// slot exists.
			mergedTrainingScore = WelriNorPlayerPrefs.GetTrainingScores(index,7);
			mergedTrainingMedal = WelriNorPlayerPrefs.GetTrainingMedals(index,7);
			PlayerData.SaveTrainingScores(mergedTrainingScore);
			PlayerData.SaveTrainingMedals(mergedTrainingMedal);
	
			// These overloads return whole arrays, which are stored on the fields and then saved
			// into the new account.
			mergedNormalScore = WelriNorPlayerPrefs.GetNormalScores(index);
			mergedNormalMedal = WelriNorPlayerPrefs.GetNormalMedals(index);
			PlayerData.SaveNormalScores(mergedNormalScore);
			PlayerData.SaveNormalMedals(mergedNormalMedal);
			
			mergedHardScore = WelriNorPlayerPrefs.GetHardScores(index);
			mergedHardMedal = WelriNorPlayerPrefs.GetHardMedals(index);
			PlayerData.SaveHardScores(mergedHardScore);
			PlayerData.SaveHardMedals(mergedHardMedal);
			
			mergedExtremeScore = WelriNorPlayerPrefs.GetExtremeScores(index);
			mergedExtremeMedal = WelriNorPlayerPrefs.GetExtremeMedals(index);
			PlayerData.SaveExtremeScores(mergedExtremeScore);
			PlayerData.SaveExtremeMedals(mergedExtremeMedal);
			
			mergedCongrats = WelriNorPlayerPrefs.GetCongrats(index);
			PlayerData.SaveCongrats(mergedCongrats);
			
			return true;
		}
	}
	
	// set new merged account survival
	public virtual bool SetNewMergedAccountSurvival(int index)
	{
		if(index<0)
		{
			Debug.LogError("index error");
			return false;
		}
		else
		{
			Debug.LogWarning("merged to account " + index);
			// The one-argument overload returns the whole survival array, unlike the two-argument
			// form used for the comparisons.
			mergedSurvivalScore = WelriNorPlayerPrefs.GetSurvivalScores(index);
			PlayerData.SaveSurvivalScores(mergedSurvivalScore);
			
			return true;
		}
	}
	
	public virtual bool SetNewMergedAccountItems()
	{
		// An item is unlocked when any of the three slots has it unlocked, whether or not that
		// slot passed the existence test.
		if(WelriNorPlayerPrefs.GetUnlockBulletsStatus(0) || WelriNorPlayerPrefs.GetUnlockBulletsStatus(1) || WelriNorPlayerPrefs.GetUnlockBulletsStatus(2))
			PlayerData.SetUnlockBulletsStatus(1);
		if(WelriNorPlayerPrefs.GetUnlockArmorStatus(0) || WelriNorPlayerPrefs.GetUnlockArmorStatus(1) || WelriNorPlayerPrefs.GetUnlockArmorStatus(2))
			PlayerData.SetUnlockArmorStatus(1);
		if(WelriNorPlayerPrefs.GetUnlockTelescopeStatus(0) || WelriNorPlayerPrefs.GetUnlockTelescopeStatus(1) || WelriNorPlayerPrefs.GetUnlockTelescopeStatus(2))
			PlayerData.SetUnlockTelescopeStatus(1);
		if(WelriNorPlayerPrefs.GetUnlockOilStatus(0) || WelriNorPlayerPrefs.GetUnlockOilStatus(1) || WelriNorPlayerPrefs.GetUnlockOilStatus(2))
			PlayerData.SetUnlockOilStatus(1);
			
		return true;
	}
	
	public virtual bool SetNewMergedAccountCoin()
	{
		float totalMergedCoin = 0;
		
		// Only existing slots are summed. For example, if slot 0 has 100 coins, slot 1 has 50 but
		// is missing, and slot 2 has 300, the total is 400.
		for(var index=0; index<totalAccount; index++)
			if(isExist[index])
				totalMergedCoin += WelriNorPlayerPrefs.GetMoney(index);
		
		Debug.Log("merged coin: " + totalMergedCoin);
		PlayerData.SaveMoney(totalMergedCoin);
		
		return true;
	}
	
	public virtual void SetFakeID(int index)
	{
		// The name "fake" is non-empty, so the slot passes the existence test in
		// StartMergingAccount if training index 7 also gets a positive score.
		WelriNorPlayerPrefs.SavePlayerName(index, "fake");
			WelriNorPlayerPrefs.SaveMoney(index, 200);
			
			// Index 0 is zeroed first; the loops below then overwrite it with the fixed values.
			WelriNorPlayerPrefs.SaveCongrats(index, 0, 0);
			
			WelriNorPlayerPrefs.SaveSurvivalScores(index, 0, 0f);
			
			WelriNorPlayerPrefs.SaveNormalScores(index, 0, 0f);
			WelriNorPlayerPrefs.SaveNormalMedals(index, 0, 0);
			WelriNorPlayerPrefs.SaveHardScores(index, 0, 0f);
			WelriNorPlayerPrefs.SaveHardMedals(index, 0, 0);
			WelriNorPlayerPrefs.SaveExtremeScores(index, 0, 0f);
			WelriNorPlayerPrefs.SaveExtremeMedals(index, 0, 0);
			
			WelriNorPlayerPrefs.SetUnlockBulletsStatus(index, 0);
			WelriNorPlayerPrefs.SetUnlockArmorStatus(index, 0);
			WelriNorPlayerPrefs.SetUnlockTelescopeStatus(index, 0);
			WelriNorPlayerPrefs.SetUnlockOilStatus(index, 0);
			
			// Writes score 150 and medal 1 to each training index below limitedTraining. If
			// limitedTraining is greater than 7, index 7 receives 150, which makes the slot count
			// as existing.
			for(var i=0; i<WelriNorPlayerPrefs.limitedTraining; i++)
			{
				WelriNorPlayerPrefs.SaveTrainingScores(index,i,150f);
				WelriNorPlayerPrefs.SaveTrainingMedals(index,i,1);
			}
		
			for(var j=0; j<WelriNorPlayerPrefs.limitedScores; j++)
			{
				WelriNorPlayerPrefs.SaveNormalScores(index,j,500f);
				WelriNorPlayerPrefs.SaveNormalMedals(index,j,1);
				
				WelriNorPlayerPrefs.SaveHardScores(index,j,500f);
				WelriNorPlayerPrefs.SaveHardMedals(index,j,2);
				
				WelriNorPlayerPrefs.SaveExtremeScores(index,j,500f);
				WelriNorPlayerPrefs.SaveExtremeMedals(index,j,2);
			}
	}
	
	public virtual void DeleteID(object index)
	{
		// Convert.ToInt32 turns a null argument into 0, and it throws a FormatException for a
		// string that is not numeric.
		WelriNorPlayerPrefs.DeletePlayer(System.Convert.ToInt32(index));
	}
	
	// ------------------------------------------------------------
	public virtual void Main() {}
}
