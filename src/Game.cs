/*
 * Holds one session's state: the player, tiers keyed by number and a start time, with new tiers
 * coming from TierFactory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Game
{
		
	public Dictionary<int, Tier> mTiers;
	public Player mPlayer;
	public TierFactory mTierFactory;
	public DateTime mStartingTime;
	
	public Game()
	{
		
		
		mPlayer = new Player("TempName");
		mTierFactory = new TierFactory();
		mTiers=mTierFactory.getTiers();
		mStartingTime = DateTime.Now;
		
	}
	
	public Game(Player p, Dictionary<int, Tier> t)
	{
		mPlayer=p;
		mTiers=t;
		
	}
}
