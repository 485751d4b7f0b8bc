/*
 * Saves game state to PlayerPrefs automatically: Update counts mSaveInterval down by frame time
 * and calls SaveLocal when it runs out. SaveLocal writes player, game and per-tier values, then
 * resets the countdown.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveGame : MonoBehaviour
{
    public GameGUI mGameGUI;
	/// <summary>
	/// Blocks the countdown while true; SaveLocal clears it when it finishes.
	/// </summary>
	public bool mIsSaving;
	/// <summary>
	/// Seconds left before the next automatic save.
	/// </summary>
	public float mSaveInterval = 10;
	
	void Start()
	{
		mIsSaving = false;
	}
	
	void Update ()
	{
		if(mIsSaving == false)
		{
			//save auto each X seconds
			if(mSaveInterval > 0)
			{
				mSaveInterval-= Time.deltaTime;
			}
			else if(mSaveInterval <= 0f)
			{
				// Set before saving so a later Update skips the countdown until SaveLocal resets
				// it.
				mIsSaving = true;
				SaveLocal();
			}
		}

	}
	
	#region PlayerPrefs Save
	public void SaveLocal()
	{
		//game info
		PlayerPrefs.SetFloat("GameVersion", 1);
		// SaveStatus is 0 during the writes and 1 after them, so a stored 0 means the writes did
		// not all finish.
		PlayerPrefs.SetInt("SaveStatus", 0);

		//player info
		PlayerPrefs.SetString("Nickname", mGameGUI.mPlayer.mNickname);
		// Point totals are stored as text through ToString rather than as PlayerPrefs numbers.
		PlayerPrefs.SetString("CP", mGameGUI.mPlayer.mConspiracyPoints.ToString());
		PlayerPrefs.SetString("AllTimeCP", mGameGUI.mPlayer.mAllTimeConspiracyPoints.ToString());
		
		//game info
		PlayerPrefs.SetString("StartingDate", mGameGUI.mGame.mStartingTime.ToLongDateString());
		PlayerPrefs.SetString("StartingTime", mGameGUI.mGame.mStartingTime.ToLongTimeString());
		
		//extras
		PlayerPrefs.SetString("HasDeployedFirstKraken", mGameGUI.mPlayer.hasDeployedFirstKraken.ToString());
		PlayerPrefs.SetString("HasClaimedReward", mGameGUI.mPlayer.hasClaimedReward.ToString());
		
		// Keeps the current server token so the session can be found later.
		PlayerPrefs.SetString("Token", Clickerserv.userToken);
		
		//tier info
		foreach(KeyValuePair<int,Tier> entry in mGameGUI.mTiers)
		{
			// Keys join "tier", the tier key and a field name, so tier 3's flag is stored under
			// "tier3advertised".
			PlayerPrefs.SetString("tier" + entry.Key + "advertised", entry.Value.mAdvertised.ToString());
			PlayerPrefs.SetString("tier" + entry.Key + "unitcount", entry.Value.mUnits.ToString());
			PlayerPrefs.SetString("tier" + entry.Key + "hasx3upgrade", entry.Value.mHasX3Upgrade.ToString());
			PlayerPrefs.SetString("tier" + entry.Key + "hasagent", entry.Value.mHasAutomatizer.ToString());
			
			PlayerPrefs.SetString("tier" + entry.Key + "isproducing", entry.Value.mIsProducing.ToString());
			PlayerPrefs.SetString("tier" + entry.Key + "kraken", entry.Value.mKraken.ToString());
			PlayerPrefs.SetString("tier" + entry.Key + "krakeninterrupted", entry.Value.mKrakenInterrupted.ToString());
			PlayerPrefs.SetString("tier" + entry.Key + "remainingtime", entry.Value.mRemainingTime.ToString());
		}
		
		PlayerPrefs.SetInt("SaveStatus", 1);
		Debug.Log("game saved");
		// Restarts the countdown at 10 seconds, whatever the inspector value was.
		mSaveInterval = 10;
		mIsSaving = false;
	}
    public void SaveRemote()
    {

    }
	#endregion
}
