/*
 * Main-screen hub: Start takes the Game from Init and keeps its player and tier dictionary, which
 * other scripts such as AgentGUI read from here. Each frame it shows the player's current points.
 * Each Show method turns on the shared popup and then one panel. HidePopup turns off every panel
 * and then the popup. The cheat methods add or pay fixed amounts. The upgrades tooltip appears the
 * first time the upgrades panel opens, and a PlayerPrefs flag records that it has been seen.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameGUI : MonoBehaviour
{
	//main conspiracy points label
	public UILabel mLabel_CurrentCP;

	//player object
	public Player mPlayer;

	//tiers dictionary
	public Dictionary< int, Tier > mTiers;
	public TierFactory mTierFactory;

	//panels on main screen
	public GameObject mPanel_Game;
	public GameObject mPanel_MainMenu;
	public GameObject mPanel_Menu;
	public GameObject mPanel_Stats;
	public GameObject mPanel_UpgradesAndAgents;
	public GameObject mPanel_Win;
	public GameObject mPopup;

	public Init mInit;
	//game instance
	public Game mGame;

	//warning tooltip
	public GameObject mPanel_Warning;
	public UILabel mLabel_Warning;
	public bool hasSeenUpgradeWarning = false;

	void Start () 
	{
		mGame = mInit.getGame();

		mPlayer = mGame.mPlayer;

		mTiers = mGame.mTiers;

		// GetInt returns 0 for a missing key, so on a first run the flag stays false.
		if(PlayerPrefs.GetInt("HasSeenUpgradeTooltip") == 1)
			hasSeenUpgradeWarning = true;

	}

	void Update () 
	{	
		// Have to convert the number to comma seperated string here (since number of digits on CP has grown immensely)
		string commaSeperatedCPVal = string.Format("{0:#,##0}", mPlayer.mConspiracyPoints);	
		mLabel_CurrentCP.text = commaSeperatedCPVal + " Conspiracy Points";

	}

	public void cheat1k()
	{
		mPlayer.IncrementCP( 1000 );
	}

	public void cheat1kk()
	{
		mPlayer.IncrementCP( 1000000 );
	}

	public void cheat1kkk()
	{
		mPlayer.IncrementCP( 1000000000 );
	}

	public void cheatNeg1k()
	{
		mPlayer.PayConspiracyPoints( 1000 );
	}
	
	public void cheatNeg1kk()
	{
		mPlayer.PayConspiracyPoints( 1000000 );
	}
	
	public void cheatNeg1kkk()
	{
		mPlayer.PayConspiracyPoints( 1000000000 );
	}


	public void ShowPopup()
	{
		NGUITools.SetActive(mPopup, true);
	}

	public void ShowMenu()
	{
		ShowPopup();
		NGUITools.SetActive(mPanel_Menu, true);
	}

	public void ShowStats()
	{
		ShowPopup();
		NGUITools.SetActive(mPanel_Stats, true);
	}

	public void ShowUpgradesAndAgents()
	{
		ShowPopup();
		NGUITools.SetActive(mPanel_UpgradesAndAgents, true);

		// The flag is set in memory and saved, so the tooltip appears only once, even after a
		// restart.
		if(!hasSeenUpgradeWarning)
		{
			showWarning("Increase profit buying [b]Upgrades[/b], hire [b]Agents[/b] to handle your business and keep it going (a.k.a. auto-click).");
			hasSeenUpgradeWarning = true;
			PlayerPrefs.SetInt("HasSeenUpgradeTooltip", 1);
		}
	}

	public void ShowWin()
	{
		ShowPopup();
		NGUITools.SetActive(mPanel_Win, true);
	}

	public void HideWin()
	{
		NGUITools.SetActive(mPanel_Win, false);
	}

	/// <summary>
	/// Every panel is turned off, so the next Show call displays only the panel it asks for.
	/// </summary>
	public void HidePopup()
	{
		HideMenu();
		HideStats();
		HideUpgradesAndAgents();
		HideWin();
		
		NGUITools.SetActive(mPopup, false);
	}

	public void HideMenu()
	{
		NGUITools.SetActive(mPanel_Menu, false);
	}

	public void HideStats()
	{
		NGUITools.SetActive(mPanel_Stats, false);
	}

	public void HideUpgradesAndAgents()
	{
		NGUITools.SetActive(mPanel_UpgradesAndAgents, false);

	}

	public void showWarning(string text)
	{
		NGUITools.SetActive(mPanel_Warning, true);
		mLabel_Warning.text = text;
	}

	public void hideWarning()
	{
		NGUITools.SetActive(mPanel_Warning, false);
	}
}
