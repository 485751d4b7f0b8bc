/*
 * Updates the stats panel's point and first-completion labels every frame from mGameGUI's player.
 * tweetAllTimeCP logs a Tweet action through Clickerserv and then opens a share page with the
 * all-time score. The remaining handlers only write a debug line or do nothing.
 */
using UnityEngine;

public class StatsGUI : MonoBehaviour {
	public GameGUI mGameGUI;
	
	public UILabel mNickname;
	public UILabel mAllTimeCP;
	public UILabel mCurrentCP;
	public UILabel mKraken;
	public UILabel mCanClaim;
	public UILabel mClaimedPrize;
	
	public UILabel mStartingTime;
	public UILabel mStartingDate;
	public UILabel mPlayTime;
	
	public UIButton mButton_ChooseNick;
	public UIButton mButton_ClaimPrize;
	
	public string gameUrl="http://bit.ly/ckraken";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The {0:#,##0} format groups thousands, so 1234567 shows as 1,234,567, with the separator
		// taken from the current culture.
		mAllTimeCP.text="All Time Conspiracy Points: "+string.Format("{0:#,##0}", mGameGUI.mPlayer.mAllTimeConspiracyPoints);
		
		mCurrentCP.text="Current Conspiracy Points: "+string.Format("{0:#,##0}", mGameGUI.mPlayer.mConspiracyPoints);
		
		// The bool is appended by its ToString, so the label ends in True or False.
		mKraken.text="Completed first K.R.A.K.E.N.:"+mGameGUI.mPlayer.hasDeployedFirstKraken;
		
		
		
		
	}
	
	public void chooseNick()
	{
		Debug.Log("choose nick");
	}
	
	
	public void tweetAllTimeCP()
	{
		StartCoroutine(
			Clickerserv.ActionAsync("Tweet", "AllTimeCP" + mGameGUI.mPlayer.mAllTimeConspiracyPoints,
			            err => {
				Debug.Log(err == Clickerserv.Error.None? "Tweet Logged!":err.ToString());
			})
		);
		
		tweet("I scored "+mGameGUI.mPlayer.mAllTimeConspiracyPoints+" CP at Conspiracy! - Rise of a New Leader."+"Can you be more evil than me? http://bit.ly/1q3IsD2");
	}
	
	public void tweetCurrentCP()
	{
		Debug.Log("tweet currentcp");
	}
	
	public void tweetKraken()
	{
		Debug.Log("tweet kraken");
	}
	
	public void claimPrize()
	{
		Debug.Log("claim prize");
	}
	
	public void tweetPlayTime()
	{
		Debug.Log("tweet playtime");
	}
	
	public void tweet (string message)
	{
		string url = "http://twitter.com/share?text="+message+"&hashtags=Conspiracy,Miralor";
		// Same split as Init.openURL: a web player build opens the page through JavaScript,
		// otherwise Application.OpenURL is used.
		if(Application.isWebPlayer)
			Application.ExternalCall("window.open", url);
		else
		    Application.OpenURL(url);
	}
	
	public void facebookPost (string message)
	{
		
	}

}
