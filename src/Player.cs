/*
 * Holds the player's nickname, current and all-time points and two progress flags; earning adds to
 * both point totals, while paying lowers only the current one.
 */
using UnityEngine;

public class Player 
{
	
	public string mNickname;
	
	public bool hasDeployedFirstKraken;
	public bool hasClaimedReward;
	
	
	/// <summary>
	/// Both flags keep their default of false here.
	/// </summary>
	public Player (string nickname)
	{
		mNickname=nickname;
		mConspiracyPoints=0;
		mAllTimeConspiracyPoints=0;
	}
	
	public Player (string nickname, long cp, long allTimeCP, bool kraken, bool reward)
	{
		mNickname=nickname;
		mConspiracyPoints=cp;
		mAllTimeConspiracyPoints=allTimeCP;
		
		hasDeployedFirstKraken=kraken;
		hasClaimedReward=reward;
	}
	
	public long mConspiracyPoints{
		get;set;
	}
	
	public long mAllTimeConspiracyPoints{
		get;set;
	}
	
	public void IncrementCP(long increment)
	{
		mConspiracyPoints+=increment;
		mAllTimeConspiracyPoints+=increment;
	}
	
	public void PayConspiracyPoints(long amount)
	{
		mConspiracyPoints-=amount;
	}
}
