// The host's part of the editor's scenes, which are not written: level "01" and level "Test", built
// from the game's own classes with each public field set as the inspector would, and registered for
// Application.LoadLevel.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Nothing here runs at registration: Engine.Frame clears Engine.mObjects and calls a builder only
/// after Application.LoadLevel names a level. Each GameObject made by a builder adds itself to
/// Engine.mObjects, so everything built here belongs to the level being loaded.
/// </summary>
public static class Level
{
	/// <summary>
	/// This must run before Engine.Boot or any LoadLevel call, because Frame looks the level up in
	/// mLevels by name. Calling it twice replaces the two builders rather than duplicating them,
	/// since the dictionary indexer overwrites.
	/// </summary>
	public static void Register()
	{
		Engine.mLevels["01"] = BuildMain;
		Engine.mLevels["Test"] = BuildTest;
	}

	static void BuildMain()
	{
		// Always active, so that the coroutines of Init outlive the start panel.
		GameObject root = Make("UI Root", null);
		Init init = root.AddComponent<Init>();
		// Settings later receives this same AudioSource, so Init and the audio toggle act on one
		// source.
		init.mAudioSource = Add<AudioSource>("Music", root);
		AntiPiracy antiPiracy = root.AddComponent<AntiPiracy>();
		antiPiracy.m_permittedRemoteHosts = new string[] { "http://www.miralor.example" };
		antiPiracy.m_bounceToURL = "http://www.miralor.example";
		Add<Camera>("MainCamera", root);

		// The start panel stays active while the game panel is made inactive, so the first frame
		// shows only the menu. GameGUI also holds this object as mPanel_MainMenu.
		GameObject start = init.mPanel_Start = Make("Panel_Start", root);
		Button("NewGame", start, init.NewGame);
		init.mButton_Resume = Button("Resume", start, init.Resume);
		Button("Facebook", start, init.openFacebook);
		Button("Twitter", start, init.openTwitter);
		Button("Website", start, init.openWebsite);
		Button("Credits", start, init.showCredits);
		init.mLabel_Credits = Label("Label_Credits", start, "Credits").gameObject;
		// GameObjects start active in the engine, so the credits label has to be hidden by its own
		// step.
		init.mLabel_Credits.SetActive(false);

		GameObject game = init.mPanel_Game = Make("Panel_Game", root);
		// While this panel is inactive, its behaviours get no Start or Update, and UICamera.Click
		// ignores every button under it, because activeInHierarchy checks each parent.
		game.SetActive(false);
		GameGUI gui = game.AddComponent<GameGUI>();
		gui.mInit = init;
		gui.mPanel_Game = game;
		gui.mPanel_MainMenu = start;
		gui.mLabel_CurrentCP = Label("Label_CurrentCP", game, "");
		game.AddComponent<SaveGame>().mGameGUI = gui;
		NewsGUI news = game.AddComponent<NewsGUI>();
		// NewsGUI starts with an empty list rather than null.
		news.mNewsList = new List<string>();
		news.mLabel_News = Label("Label_News", game, "");
		ArtworkManager artwork = game.AddComponent<ArtworkManager>();
		artwork.mGameGUI = gui;
		artwork.mSprite = Add<UI2DSprite>("Artwork", game);
		// Sprites are only named placeholders, and Show prints that name for whichever one ends up
		// in mSprite's sprite2D.
		artwork.mSprite1 = new Sprite { name = "Artwork1" };
		artwork.mSprite2 = new Sprite { name = "Artwork2" };
		artwork.mSprite3 = new Sprite { name = "Artwork3" };
		artwork.mSprite4 = new Sprite { name = "Artwork4" };
		Button("Menu", game, gui.ShowMenu);
		Button("Stats", game, gui.ShowStats);
		Button("UpgradesAndAgents", game, gui.ShowUpgradesAndAgents);
		Button("Cheat1k", game, gui.cheat1k);
		Button("Cheat1kk", game, gui.cheat1kk);
		Button("Cheat1kkk", game, gui.cheat1kkk);
		Button("CheatNeg1k", game, gui.cheatNeg1k);
		Button("CheatNeg1kk", game, gui.cheatNeg1kk);
		Button("CheatNeg1kkk", game, gui.cheatNeg1kkk);

		UIScrollView tiers = Add<UIScrollView>("Tiers", game);
		// There are ten tiers, with mTierNumber running from 1 to 10. Their children share names
		// such as Build, so the console reaches them by a parent-qualified name such as
		// Tier3/Build.
		for (int i = 1; i <= 10; i++)
		{
			TierGUI tier = Add<TierGUI>("Tier" + i, tiers.gameObject);
			tier.mTierNumber = i;
			tier.mGameGUI = gui;
			tier.mLabel_Count = Label("Count", tier.gameObject, "0");
			tier.mLabel_Description = Label("Description", tier.gameObject, "");
			tier.mLabel_NextUnitCost = Label("NextUnitCost", tier.gameObject, "");
			tier.mLabel_Profit = Label("Profit", tier.gameObject, "");
			tier.mLabel_TierName = Label("Name", tier.gameObject, "");
			tier.mLabel_TimeLeft = Label("TimeLeft", tier.gameObject, "ACTIVATE");
			tier.mProgressBar = Add<UISlider>("Progress", tier.gameObject);
			tier.mButton_Build = Button("Build", tier.gameObject, tier.buildTier);
			tier.mButton_Activate = Button("Activate", tier.gameObject, tier.operateTier);
		}
		// This second camera carries UIViewport. Camera.main returns the first camera in
		// Engine.mObjects, so MainCamera, made earlier, stays the main one.
		UIViewport viewport = Add<Camera>("ViewportCamera", root).gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Make("TopLeft", tiers.gameObject).transform;
		// The stub camera maps world units to pixels one to one, so these corners are pixel
		// positions inside the 960 by 600 screen.
		viewport.topLeft.position = new Vector3(40f, 560f, 0f);
		viewport.bottomRight = Make("BottomRight", tiers.gameObject).transform;
		viewport.bottomRight.position = new Vector3(920f, 80f, 0f);

		gui.mPanel_Warning = Make("Panel_Warning", game);
		gui.mPanel_Warning.SetActive(false);
		gui.mLabel_Warning = Label("Label_Warning", gui.mPanel_Warning, "");
		// A click on the warning panel itself hides it. Get adds the listener on first use, and +=
		// keeps any handler already there.
		UIEventListener.Get(gui.mPanel_Warning).onClick += g => gui.hideWarning();

		// Popup reads gui.mPopup as the parent, so this container must exist before the first
		// Popup call below.
		gui.mPopup = Make("Popup", game);
		gui.mPopup.SetActive(false);
		GameObject menu = gui.mPanel_Menu = Popup("Panel_Menu", gui);
		// Settings gets the tier view now and its agent and upgrade views only further down. Start
		// is sent after the builder returns, in the same Frame, so every field is set by then.
		Settings settings = menu.AddComponent<Settings>();
		settings.mAudioSource = init.mAudioSource;
		settings.mGameGUI = gui;
		settings.mScrollView_Tiers = tiers;
		Button("ToggleAudio", menu, settings.ToggleAudio);
		settings.mScrollFast = Button("ScrollFast", menu, settings.ScrollFast);
		settings.mScrollSlow = Button("ScrollSlow", menu, settings.ScrollSlow);
		Button("QuitToMenu", menu, settings.QuitToMenu);

		GameObject panelStats = gui.mPanel_Stats = Popup("Panel_Stats", gui);
		StatsGUI stats = panelStats.AddComponent<StatsGUI>();
		stats.mGameGUI = gui;
		stats.mNickname = Label("Nickname", panelStats, "");
		stats.mAllTimeCP = Label("AllTimeCP", panelStats, "");
		stats.mCurrentCP = Label("CurrentCP", panelStats, "");
		stats.mKraken = Label("Kraken", panelStats, "");
		stats.mCanClaim = Label("CanClaim", panelStats, "");
		stats.mClaimedPrize = Label("ClaimedPrize", panelStats, "");
		stats.mStartingTime = Label("StartingTime", panelStats, "");
		stats.mStartingDate = Label("StartingDate", panelStats, "");
		stats.mPlayTime = Label("PlayTime", panelStats, "");
		stats.mButton_ChooseNick = Button("ChooseNick", panelStats, stats.chooseNick);
		stats.mButton_ClaimPrize = Button("ClaimPrize", panelStats, stats.claimPrize);
		Button("TweetAllTimeCP", panelStats, stats.tweetAllTimeCP);
		Button("TweetCurrentCP", panelStats, stats.tweetCurrentCP);
		Button("TweetKraken", panelStats, stats.tweetKraken);
		Button("TweetPlayTime", panelStats, stats.tweetPlayTime);

		GameObject upgradesAndAgents = gui.mPanel_UpgradesAndAgents = Popup("Panel_UpgradesAndAgents", gui);
		settings.mScrollView_Agents = Add<UIScrollView>("Agents", upgradesAndAgents);
		settings.mScrollView_Upgrades = Add<UIScrollView>("Upgrades", upgradesAndAgents);
		// Agents and upgrades are made in pairs, each with level 1 to 10, under the two scroll
		// views on the upgrades panel.
		for (int i = 1; i <= 10; i++)
		{
			AgentGUI agent = Add<AgentGUI>("Agent" + i, settings.mScrollView_Agents.gameObject);
			agent.mGameGUI = gui;
			agent.level = i;
			agent.mLabel_Cost = Label("Cost", agent.gameObject, "");
			// Button skips the listener when the handler is null, so a click on Hire or Buy does
			// nothing until a handler is added to its UIEventListener.
			agent.mBuyButton = Button("Hire", agent.gameObject, null);
			Label("Label_Hire", agent.mBuyButton.gameObject, "HIRE");

			UpgradeGUI upgrade = Add<UpgradeGUI>("Upgrade" + i, settings.mScrollView_Upgrades.gameObject);
			upgrade.mGameGUI = gui;
			upgrade.level = i;
			upgrade.mLabel_Cost = Label("Cost", upgrade.gameObject, "");
			upgrade.mBuyButton = Button("Buy", upgrade.gameObject, null);
			Label("Label_Buy", upgrade.mBuyButton.gameObject, "BUY");
		}

		GameObject win = gui.mPanel_Win = Popup("Panel_Win", gui);
		win.AddComponent<WinGUI>();
		UILabel email = Label("Email", win, "");
		// The lambda captures the label itself, so Claim passes whatever text Email holds at click
		// time, such as the text set by a console "type Email ..." command.
		Button("Claim", win, () => init.claimPrize(email));
	}

	static void BuildTest()
	{
		// The test level is a single root: Check calls check on the RegistrationHandler that sits
		// on that same object, next to Test.
		GameObject root = Make("Test", null);
		root.AddComponent<Test>();
		Button("Check", root, root.AddComponent<RegistrationHandler>().check);
	}

	static GameObject Make(string name, GameObject parent)
	{
		// A null parent makes a root object. Otherwise the Transform.parent setter also adds the
		// object to the parent's child list, which FindChild uses.
		GameObject gameObject = new GameObject(name);
		if (parent != null)
			gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		// Every component gets its own named GameObject, which is what lets the console find each
		// widget by name.
		return Make(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static UIButton Button(string name, GameObject parent, Action onClick)
	{
		UIButton button = Add<UIButton>(name, parent);
		if (onClick != null)
			UIEventListener.Get(button.gameObject).onClick += g => onClick();
		return button;
	}

	/// <summary>
	/// An inactive panel of the popup container, with a Close button.
	/// </summary>
	static GameObject Popup(string name, GameGUI gui)
	{
		GameObject panel = Make(name, gui.mPopup);
		// Showing a popup needs both this panel and mPopup to be active, because activeInHierarchy
		// checks every parent.
		panel.SetActive(false);
		Button("Close", panel, gui.HidePopup);
		return panel;
	}
}
