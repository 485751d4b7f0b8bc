/*
 * Controls the hire button for the automatizer of the tier numbered by level. Each frame, Update
 * enables the button only when the player has enough points for the cost and the tier has no
 * automatizer yet. It also shows the cost with thousands separators and relabels the button once
 * the tier owns one. A click pays the cost, marks the tier as owning an automatizer and logs an
 * analytics event.
 */
using UnityEngine;

public class AgentGUI : MonoBehaviour {
	public GameGUI mGameGUI;
	public UIButton mBuyButton;
	public int level;
	public UILabel mLabel_Cost; 
	public bool setOwned;
	public bool textChanged;
	public Player mPlayer;
		
	void Start () {
		UIEventListener.Get(mBuyButton.gameObject).onClick += buyClicked;
	}

	void Update () {	
		// The two tests are exact opposites, so every frame sets the button one way or the other.
		if(mGameGUI.mPlayer.mConspiracyPoints < mGameGUI.mTiers[level].mAutomatizerCost || mGameGUI.mTiers[level].mHasAutomatizer)
			mBuyButton.isEnabled = false;
		if(mGameGUI.mPlayer.mConspiracyPoints >= mGameGUI.mTiers[level].mAutomatizerCost && !mGameGUI.mTiers[level].mHasAutomatizer)
			mBuyButton.isEnabled = true;
		
		mLabel_Cost.text = string.Format("{0:#,##0}", mGameGUI.mTiers[level].mAutomatizerCost);

		// Change text to HIRED if player owns an automatizer
		if(mGameGUI.mTiers[level].mHasAutomatizer)
			setOwned = true;
		// textChanged makes setOwnedText run only once; otherwise the label would move left by 0.1
		// every frame.
		if(setOwned && !textChanged)
			setOwnedText();
	}

	public void buyClicked (GameObject g) {
		mGameGUI.mPlayer.PayConspiracyPoints( mGameGUI.mTiers[level].mAutomatizerCost ); 

		mGameGUI.mTiers[level].mHasAutomatizer = true;

		//send analytics
		StartCoroutine(Clickerserv.ActionAsync( "AgentHired", level, (Clickerserv.Error err) =>
		                                       {Debug.Log(err==Clickerserv.Error.None?"Agent Logged!":err.ToString());
		}));
	}
	
	public void setOwnedText() {
		textChanged = true;
		GameObject buttonText = mBuyButton.transform.FindChild("Label_Hire").gameObject;
		buttonText.GetComponent<UILabel>().text = "HIRED";
		buttonText.GetComponent<UILabel>().color = Color.green;
		buttonText.transform.Translate(-0.1f, 0.0f, 0.0f); 
	}
}
