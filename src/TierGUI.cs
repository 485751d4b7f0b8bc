/*
 * Runs one tier's panel each frame. On the first Update it binds to its Tier from mGameGUI.mTiers,
 * then refreshes labels and button states, counts production down and pays out profit when the
 * timer ends. Build and activate handlers spend points and start production. While a level 10 tier
 * produces, takeKrakenMoney drains 100,000 points per second, and the run is interrupted when the
 * player can't pay. The tier holds the timers and flags, and this class reads and writes them
 * every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TierGUI : MonoBehaviour
{
	public Dictionary<int, Tier> mTiers;
	public int mTierNumber;
	public Tier mTier;
	
	public UILabel mLabel_Count;
	public UILabel mLabel_Description;
	public UILabel mLabel_NextUnitCost;
	public UILabel mLabel_Profit;
	public UILabel mLabel_TierName;
	public UILabel mLabel_TimeLeft;
	
	public GameGUI mGameGUI;
	
	public UIButton mButton_Build;
	public UIButton mButton_Activate; 
	
	public bool mBlockingButton; //Blocks the button briefly when a tier has finished producing.

	public UISlider mProgressBar;
	
	Coroutine mKrakenDrain; // The takeKrakenMoney chain of the current run.


	// Use this for initialization
	void Start ()
	{
		
		
		

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Bound on the first Update rather than in Start; the tier also gets a reference back to
		// this view.
		if(mTier==null)
		{
			mTier = mGameGUI.mTiers[mTierNumber];
			mTier.mTierGUI=this;
		}
		
		mLabel_Count.text = mTier.mUnits.ToString();
		mLabel_TierName.text = mTier.mName;
		
		mButton_Build.isEnabled = mTier.canBuild(mGameGUI.mPlayer.mConspiracyPoints);
		mLabel_Description.text = mTier.mDescription;
		
		mLabel_NextUnitCost.text = string.Format("{0:#,##0}", mTier.mCurrentCost);
		mLabel_Profit.text = string.Format("{0:#,##0}", mTier.GetProfit());
		
		if(mTier.mUnits==0)
		{
			mButton_Activate.isEnabled = false;
			mLabel_TimeLeft.color= Color.gray;
		}
		
		// Activate is enabled only with units, no run in progress and no block; mBlockingButton
		// holds it off for the 0.1 seconds after a run ends.
		if(mTier.mUnits!=0 && mTier.mIsProducing==false && !mBlockingButton)
		{
			mButton_Activate.isEnabled = true;
			mLabel_TimeLeft.color= Color.green;
		}
		
		
		if(mTier.mIsProducing)
		{
			
			if(mTier.mRemainingTime>0)
			{
				mTier.mRemainingTime-=Time.deltaTime;
			}
			
			mButton_Activate.isEnabled = false;
			mLabel_TimeLeft.color= Color.red;
			// One second is added so the display rounds up: 4.3 seconds left shows 00:00:05, and
			// the last second shows 00:00:01.
			TimeSpan t= TimeSpan.FromSeconds(mTier.mRemainingTime+1);
			// The bar fills from 0 to 1 as time runs: 30 seconds left of 120 gives 0.75.
			mProgressBar.value= 1-(mTier.mRemainingTime/mTier.mCurrentProductionTime);

			string answer=string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);  
			mLabel_TimeLeft.text = "ETA: "+answer;
			
			
			// mKraken is a one-shot flag: cleared right after starting the drain so only one
			// takeKrakenMoney chain runs per activation; the last run's chain, if still waiting, ends here.
			if(mTier.mKraken)
			{
				if(mKrakenDrain!=null)
					StopCoroutine(mKrakenDrain);
				mKrakenDrain=StartCoroutine(takeKrakenMoney());
				mTier.mKraken=false;
			}
			// When the drain couldn't pay, production stops without a payout, and the remaining
			// time is kept so operateTier resumes from it.
			if(mTier.mKrakenInterrupted)
			{
				mTier.mIsProducing=false;
				mLabel_TimeLeft.text="REACTIVATE";
				mBlockingButton=false;
			}
		}
		
		// Runs once per run because mIsProducing is cleared here; profit is read from GetProfit at
		// completion.
		if(mTier.mIsProducing && mTier.mRemainingTime<=0 )
		{
			mBlockingButton=true;
			mTier.mIsProducing=false;
			mGameGUI.mPlayer.IncrementCP(mTier.GetProfit());
			// mBlockingButton keeps Activate disabled during the 0.1 second wait, until the labels
			// reset and any automatizer restarts the tier.
			StartCoroutine(doNextFrame());
			
		}
		
		// Announced once, because mAdvertised is set after the warning and loadLocalGame restores
		// it.
		if(mTier.mAdvertised==false && mTier.mUnits==0 && mGameGUI.mPlayer.mConspiracyPoints>=mTier.mBaseCost)
		{
			mGameGUI.showWarning("NEW TIER UNLOCKABLE:\n"+mTier.mName+"\n\nClick to dismiss");
			mTier.mAdvertised=true;
		}
		
	}
	
	
	/// <summary>
	/// Finishes a completed run: it resets the display, restarts the tier if it has an automatizer,
	/// and on the first level 10 completion shows the win screen, stores the flag and logs it.
	/// </summary>
	public IEnumerator doNextFrame()
	{
		yield return new WaitForSeconds(0.1f);
		mLabel_TimeLeft.text="ACTIVATE";
		mProgressBar.value=0f;
		mBlockingButton=false;
		if(mTier.mHasAutomatizer)
		{
			
			operateTier();
		}
		
		// Checks the stored flag rather than the player field, so the win shows once per save;
		// NewGame writes "false", so Parse succeeds.
		if(mTier.mLevel==10 && !Boolean.Parse(PlayerPrefs.GetString("HasDeployedFirstKraken")))
		{
			mGameGUI.ShowWin();
			mGameGUI.mPlayer.hasDeployedFirstKraken=true;
			PlayerPrefs.SetString("HasDeployedFirstKraken", mGameGUI.mPlayer.hasDeployedFirstKraken.ToString());
			
			StartCoroutine(	
			               Clickerserv.ActionAsync("WinWithAllTimeCP", mGameGUI.mPlayer.mAllTimeConspiracyPoints,
					err => {
						Debug.Log(err == Clickerserv.Error.None? "Win Logged!":err.ToString());
					})
				);
			
			
		}
	}
	
	
	/// <summary>
	/// Each pass waits a second and pays 100,000, then starts the next pass while the tier is still
	/// producing and not interrupted. For example, 350,000 points cover three payments, and the
	/// fourth pass sets mKrakenInterrupted, which Update turns into a stop.
	/// </summary>
	public IEnumerator takeKrakenMoney()
	{
		yield return new WaitForSeconds(1f);
		if(mGameGUI.mPlayer.mConspiracyPoints>=100000)
		{
			mGameGUI.mPlayer.PayConspiracyPoints(100000);
			if(!mTier.mKrakenInterrupted && mTier.mIsProducing)
				mKrakenDrain=StartCoroutine(takeKrakenMoney());
		}
		else 
		{
			Debug.Log("kraken interrupted");
			StartCoroutine(	
				               Clickerserv.ActionAsync("KrakenInterrupted", mGameGUI.mPlayer.mAllTimeConspiracyPoints,
						err => {
					Debug.Log(err == Clickerserv.Error.None? "Kraken Interrupted Logged!":err.ToString());
				})
					);
			
			mTier.mKrakenInterrupted=true;
			StopCoroutine(takeKrakenMoney());
		}
		
		
	}
	
	/// <summary>
	/// Update enables Build only when mTier.canBuild accepts the current points. The current cost
	/// is paid first, then a unit is added and the cost raised; a tier's first unit also logs three
	/// actions.
	/// </summary>
	public void buildTier()
	{
		mGameGUI.mPlayer.PayConspiracyPoints(mTier.mCurrentCost);
		mTier.incrementUnits();
		mTier.increaseProductionCost();
		
		if(mTier.mUnits==1)
		{
			StartCoroutine(	
			               Clickerserv.ActionAsync("TierPurchase", mTier.mLevel,
					err => {
						Debug.Log(err == Clickerserv.Error.None? "Tier Purchase Logged!":err.ToString());
					})
				);
			
			StartCoroutine(	
				               Clickerserv.ActionAsync("CPatFirstTier"+mTier.mLevel+"Purchase", mGameGUI.mPlayer.mConspiracyPoints,
						err => {
							Debug.Log(err == Clickerserv.Error.None? "CP at First Tier n purchase logged!":err.ToString());
						})
				);
			
			StartCoroutine(	
				               Clickerserv.ActionAsync("AllTimeCPatTier"+mTier.mLevel+"Purchase", mGameGUI.mPlayer.mAllTimeConspiracyPoints,
						err => {
							Debug.Log(err == Clickerserv.Error.None? "All Time CP at First Tier n purchase logged!":err.ToString());
						})
				);
		}
		
	}
	
	
	public void operateTier()
	{
		
		
		// After an interruption the remaining time is kept, so the run continues where it stopped;
		// otherwise the timer restarts at the full production time.
		if(!mTier.mKrakenInterrupted)
		{
			mTier.mRemainingTime=mTier.mCurrentProductionTime;
		}
		
		
		mTier.mIsProducing=true;
		
		// Level 10 sets mKraken again so Update starts a new drain, and clears the interruption
		// flag.
		if(mTier.mLevel==10)
		{
			mTier.mKraken=true;
			mTier.mKrakenInterrupted=false;
			
			StartCoroutine(	
			               Clickerserv.ActionAsync("KrakenActivation", mGameGUI.mPlayer.mConspiracyPoints,
					err => {
						Debug.Log(err == Clickerserv.Error.None? "Kraken Activation logged!":err.ToString());
					})
				);
		}
	}
}
