/*
 * Rebuilds a saved game from PlayerPrefs. Player values come from string keys parsed as long or
 * bool. Tiers 1 to 10 from TierFactory get their per-tier keys applied, then have costs, times and
 * profits recomputed. A save counts as present only when SaveStatus is 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadGame : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void loadGameFromServer()
	{
		
		
	}
	
	public Game loadLocalGame(){
		
		//return and instantiate a Game object
		
		Player p = new Player(
			PlayerPrefs.GetString("Nickname"),  
			Int64.Parse(PlayerPrefs.GetString("CP")),
			Int64.Parse(PlayerPrefs.GetString("AllTimeCP")),
			Boolean.Parse(PlayerPrefs.GetString("HasDeployedFirstKraken")),
			Boolean.Parse(PlayerPrefs.GetString("HasClaimedReward"))
			);
		
		TierFactory tf= new TierFactory();		
		Dictionary<int, Tier> ts=tf.getTiers();
		
		// Keys follow the pattern tier plus number plus field, such as tier3unitcount; each tier 1
		// to 10 must exist in the dictionary and each value must parse, or Parse throws.
		for (int i = 1; i<= 10; i++)
		{	
			ts[i].mAdvertised=Boolean.Parse(PlayerPrefs.GetString("tier"+i+"advertised"));
			ts[i].mUnits = Int32.Parse(PlayerPrefs.GetString("tier"+i+"unitcount"));
			ts[i].mHasX3Upgrade = Boolean.Parse(PlayerPrefs.GetString("tier"+i+"hasx3upgrade"));
			
			
			ts[i].mHasAutomatizer = Boolean.Parse(PlayerPrefs.GetString("tier"+i+"hasagent"));
			ts[i].mIsProducing = Boolean.Parse(PlayerPrefs.GetString("tier"+i+"isproducing"));
			ts[i].mRemainingTime = Single.Parse(PlayerPrefs.GetString("tier"+i+"remainingtime"));
			
			ts[i].mKraken = Boolean.Parse(PlayerPrefs.GetString("tier"+i+"kraken"));
			ts[i].mKrakenInterrupted=Boolean.Parse(PlayerPrefs.GetString("tier"+i+"krakeninterrupted"));
			
			
			// Cost, production time and profit are recomputed after the saved fields are set
			// rather than read from the save.
			ts[i].recalculateCurrentCost();
			ts[i].updateProductionTime();
			ts[i].updateProfit();
			
			// An uninterrupted top tier gets mKraken set, so TierGUI starts its drain again once
			// that tier is producing.
			if(i==10 && ts[i].mKrakenInterrupted==false)
			{
				ts[i].mKraken=true;
			}
			
		}
		
		Game g = new Game(p, ts);
		
		return g;
	}
	
	public bool checkLocalSaveGame(){
		
		if(PlayerPrefs.GetInt("SaveStatus")==1)
			return true;
		else 
			return false;
	}
	
	public bool checkRemoteSaveGame()
	{
		return false;
	}
	
}
