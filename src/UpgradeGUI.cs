/*
 * Runs the buy button for one tier's x3 upgrade, with level used as the key into mGameGUI.mTiers.
 * Update enables the button only when the player can afford the cost and doesn't own the upgrade
 * yet, and switches its label to OWNED once. A click pays the cost, sets the tier's flag and logs
 * the purchase.
 */
using UnityEngine;

public class UpgradeGUI : MonoBehaviour
{
	public GameGUI mGameGUI;
	
	public UIButton mBuyButton;
	
	public int level;
	
	
	public UILabel mLabel_Cost;
	public bool setOwned;
	/// <summary>
	/// Stops setOwnedText from running again, which would shift the label once more every frame.
	/// </summary>
	public bool textChanged;
	
		// Use this for initialization
	void Start () {
		
		UIEventListener.Get(mBuyButton.gameObject).onClick+= buyClicked;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// The two checks are opposites, so exactly one sets the button state each frame.
		if(mGameGUI.mPlayer.mConspiracyPoints < mGameGUI.mTiers[level].mUpgradeCost  || mGameGUI.mTiers[level].mHasX3Upgrade)
		{
			mBuyButton.isEnabled = false;
		}
		
		if(mGameGUI.mPlayer.mConspiracyPoints >= mGameGUI.mTiers[level].mUpgradeCost  && !mGameGUI.mTiers[level].mHasX3Upgrade)
		{
			mBuyButton.isEnabled = true;
		}
		
		mLabel_Cost.text=string.Format("{0:#,##0}", mGameGUI.mTiers[level].mUpgradeCost);
		
		if(mGameGUI.mTiers[level].mHasX3Upgrade)
		{
			setOwned=true;
		}
		
		if(setOwned && !textChanged)
		{
			setOwnedText();
		}
		
	}
	
	public void buyClicked(GameObject g)
	{
		mGameGUI.mPlayer.PayConspiracyPoints(mGameGUI.mTiers[level].mUpgradeCost);
		mGameGUI.mTiers[level].mHasX3Upgrade=true;
		
		StartCoroutine(	
		               Clickerserv.ActionAsync("UpgradePurchased", level,
				err => {
					Debug.Log(err == Clickerserv.Error.None? "Upgrade Logged":err.ToString());
				})
			);
	}
	
	
	
	public void setOwnedText()
	{
		textChanged=true;
		GameObject labelBuy=mBuyButton.transform.FindChild("Label_Buy").gameObject;
		labelBuy.GetComponent<UILabel>().text="OWNED";
		labelBuy.GetComponent<UILabel>().color=Color.green;
		
		labelBuy.transform.Translate(-0.1f, 0f, 0f);
	}
	
}
