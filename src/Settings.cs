/*
 * Handles menu settings: switches music between full and zero volume, logs a Quit action to the
 * server before returning to the main menu, and sets scroll-wheel speed for three scroll views.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
	public AudioSource mAudioSource;
	public GameGUI mGameGUI;
	public UIButton mScrollFast;
	public UIButton mScrollSlow;
	public UIScrollView mScrollView_Tiers;
	public UIScrollView mScrollView_Agents;
	public UIScrollView mScrollView_Upgrades;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public void ToggleAudio()
	{
		// Only exactly 1 counts as on; any other volume is switched to full.
		if(mAudioSource.volume == 1f)
		{
			mAudioSource.volume = 0f;
			// Records the choice as 0 or 1 under "Music".
			PlayerPrefs.SetInt("Music", 0);
		}
		else
		{
			mAudioSource.volume = 1f;
			PlayerPrefs.SetInt("Music", 1);
		}
	}
	
	public void QuitToMenu()
    {
		// Sends an empty string as the action values; the callback only logs the outcome.
		StartCoroutine (Clickerserv.ActionAsync ("Quit", string.Empty, (Clickerserv.Error err) => {
			Debug.Log(err == Clickerserv.Error.None ? "Quit Logged!" : err.ToString());
		}));
		mGameGUI.HideMenu();
		mGameGUI.HidePopup();
		
		NGUITools.SetActive(mGameGUI.mPanel_MainMenu, true);
		mGameGUI.mInit.RefreshLoadGame();
		NGUITools.SetActive(mGameGUI.mPanel_Game, false);

		// Loads scene "01" right after the menu panels are switched.
		Application.LoadLevel("01");
	}
	
	public void ScrollFast()
	{
		mScrollView_Tiers.scrollWheelFactor = 1.5f;
		mScrollView_Agents.scrollWheelFactor = 1.5f;
		mScrollView_Upgrades.scrollWheelFactor = 1.5f;
		// Disables the button for the speed now in use and enables the other one.
		mScrollFast.isEnabled = false;
		mScrollSlow.isEnabled = true;
	}
	
	public void ScrollSlow()
	{
		mScrollView_Tiers.scrollWheelFactor = 0.25f;
		mScrollView_Agents.scrollWheelFactor = 0.25f;
		mScrollView_Upgrades.scrollWheelFactor = 0.25f;
		mScrollFast.isEnabled = true;
		mScrollSlow.isEnabled = false;
	}
}
