/*
 * Drives the start screen. On Start it enables Resume only when a local save exists and mutes the
 * music when the stored Music setting is 0. NewGame and Resume each log an action through
 * Clickerserv and then call StartGame, which swaps the start panel for the game panel. NewGame
 * wipes PlayerPrefs but carries over the Music value and any existing Token, then writes fresh
 * starting flags. claimPrize registers an email and logs the outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Init : MonoBehaviour
{
	public Dictionary<int, Tier> mTiers;
	public Game mGame;
	
	public UIButton mButton_Resume;
	public GameObject mPanel_Game;
	public GameObject mLabel_Credits;
	public GameObject mPanel_Start;
	
	public AudioSource mAudioSource;
	
	/// <summary>
	/// Built in Start before RefreshLoadGame, which needs it.
	/// </summary>
	public LoadGame mLoad;
	
	// Use this for initialization
	void Start () {
		mLoad = new LoadGame();
		RefreshLoadGame();	
		
		// An unset Music key reads as 0, so music starts muted until a nonzero value is stored.
		if(PlayerPrefs.GetInt("Music")==0)
		{
			mAudioSource.volume=0;
		}
		
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public Game getGame(){
		return mGame;
	}
	
	public void NewGame()
	{
		
		
		// A fresh Game replaces any game that RefreshLoadGame loaded.
		mGame = new Game();
		Clickerserv.userEmail="NONE";
		// The music setting outlives the DeleteAll below.
		int music=PlayerPrefs.GetInt("Music");
		
		
		// GetString gives an empty string for a missing key, so with no stored token a user is
		// created first.
		if(PlayerPrefs.GetString("Token")==null || PlayerPrefs.GetString("Token")==String.Empty)
		{
			Debug.Log("nuovo user");
		
			Debug.Log("Creating user");
			StartCoroutine(Clickerserv.CreateAsync(err => {
				if(err != Clickerserv.Error.None) {
					Debug.LogWarning(err);
					return;
				}
				
				
				Debug.Log("Created user!");
				PlayerPrefs.SetString("Token", Clickerserv.userToken);
				// The NewUser action is logged only after creation succeeds; on an error the
				// callback returns early and no token is stored.
				StartCoroutine(
					Clickerserv.ActionAsync("NewGame", "NewUser",
					            err2 => {
						Debug.Log(err2 == Clickerserv.Error.None? "New Game from New User Logged!":err2.ToString());
					})
				);
					

			}));
			
			// Wipes all saved progress; the new token is saved by the callback above, once it exists.
			PlayerPrefs.DeleteAll();
			
		}
		else
		{
			Debug.Log("user esistente");
			
			// The token is kept across the wipe, so the same user continues with fresh progress.
			string tempToken= PlayerPrefs.GetString("Token");
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetString("Token", tempToken);
			
			Clickerserv.userToken= PlayerPrefs.GetString("Token");
			
			StartCoroutine(
				Clickerserv.ActionAsync("NewGame", "ExistingUser",
				            err => {
					Debug.Log(err == Clickerserv.Error.None? "New Game from Existing User Logged!":err.ToString());
				})
			);
			
		}
		
		// Written after either branch's wipe, so these values and the restored Music setting
		// survive it.
		PlayerPrefs.SetFloat("GameVersion", 1f);
		PlayerPrefs.SetInt("Music", music);
		
		// Stored as strings because loadLocalGame and TierGUI read them back with Boolean.Parse.
		PlayerPrefs.SetString("HasDeployedFirstKraken", "false" );
		PlayerPrefs.SetString("HasClaimedReward", "false");
		
		StartGame();

	}
		
	public void openFacebook()
	{
		openURL("https://www.facebook.com/conspiracygame");
	}
	
	public void openTwitter()
	{
		
		openURL("https://twitter.com/Miralor");
	}

	
	/// <summary>
	/// In a web player build the page opens the URL through a JavaScript window.open call;
	/// otherwise Application.OpenURL is used.
	/// </summary>
	public void openURL(string url)
	{
		if(Application.isWebPlayer)
			Application.ExternalCall("window.open", url);
		else
		    Application.OpenURL(url);
	}
	
	public void openWebsite()
	{
		openURL("http://www.miralor.example");
	}

	public void resetAll()
	{
		
	}
	
	/// <summary>
	/// When SaveStatus is 1 the save is loaded into mGame and Resume is enabled; otherwise Resume
	/// is disabled and mGame is left as it was.
	/// </summary>
	public void RefreshLoadGame(){
		
		
		
		if(mLoad.checkLocalSaveGame())
		{
			mGame=mLoad.loadLocalGame();
			mButton_Resume.isEnabled=true;
		}
		else
		{
			mButton_Resume.isEnabled=false;
		}
		
	}
	
	/// <summary>
	/// Continues with the game RefreshLoadGame loaded; it only reuses the stored token and logs the
	/// action.
	/// </summary>
	public void Resume()
	{
		
			Clickerserv.userToken=PlayerPrefs.GetString("Token");
			Clickerserv.userEmail="NONE";
		
		
			StartCoroutine(
				Clickerserv.ActionAsync("ResumeGame", "ExistingUser",
				            err => {
					Debug.Log(err == Clickerserv.Error.None? "Resume Game Logged!":err.ToString());
				})
			);
		
			
		
		StartGame();
	}
	
	 public void StartGame()
	{
		NGUITools.SetActive(mPanel_Game, true);
		NGUITools.SetActive(mPanel_Start, false);
		
		mPanel_Game.GetComponent<GameGUI>().showWarning("Build your Evil Organization, earn Conspiracy Points and complete the activation of the mysterious K.R.A.K.E.N. Project to get a secret reward!");
			
	}
	
	public void showCredits()
	{
		NGUITools.SetActive(mLabel_Credits, true);
	}
	
	/// <summary>
	/// Registers the email typed in u; any other error is shown and sent to analytics by its name.
	/// </summary>
	public void claimPrize(UILabel u)
	{
		
		
		 Debug.Log("Registering "+u.text);
		// This is set inside the callback, once RegisterAsync finishes, and the ClaimedReward
		// action is logged from there with it; for example, AlreadyExists gives
		// "alreadyregisteredmail".
		string outcome=String.Empty;
		
		StartCoroutine(Clickerserv.RegisterAsync(u.text, err => {
			if(err == Clickerserv.Error.AlreadyExists) {
				Debug.LogError("Already exists, duh!");
				mPanel_Game.GetComponent<GameGUI>().showWarning("This email address is already registered!");
				outcome="alreadyregisteredmail";
			}
			else if(err == Clickerserv.Error.None) {
				Debug.Log("Registered! Check your email for password!");
				mPanel_Game.GetComponent<GameGUI>().showWarning("Registered! Check your mail ;)");
				outcome="registrationOK";
			}
			else {
				Debug.LogWarning(err);
				mPanel_Game.GetComponent<GameGUI>().showWarning("Registration failed, please try again!");
				outcome=err.ToString();
			}
			
			StartCoroutine(
				Clickerserv.ActionAsync("ClaimedReward", outcome,
				            err2 => {
					Debug.Log(err2 == Clickerserv.Error.None? "Reward Claim Logged!":err2.ToString());
				})
			);
			
			
		}));
		
		
	}

		
}
