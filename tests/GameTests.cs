using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of level "01" as the start program builds it, clicked, typed and waited like a player.
/// </summary>
public class GameTests : Play
{
	[Fact]
	public void ANewGameCreatesAUserSavesItsTokenAndLogsIt()
	{
		int users = mServer.mUsers.Count;
		Program.Boot("01");
		Do("click NewGame");
		Assert.Equal(users + 1, mServer.mUsers.Count);
		Assert.Equal(mServer.mUsers[users].mToken, PlayerPrefs.GetString("Token"));
		// A first new game has no saved token, so it logs NewUser; after returning to the menu the
		// stored token makes the next one log ExistingUser for the same user.
		Assert.Equal("\"NewUser\"", LastAction("NewGame").values);
		Assert.StartsWith("Build your Evil Organization", Text("Label_Warning"));
		Assert.True(Shown("Panel_Warning"));

		// Back to the menu before any autosave: the next new game is the same user.
		Do("click Menu", "click QuitToMenu", "click NewGame");
		Assert.Equal(users + 1, mServer.mUsers.Count);
		Assert.Equal("\"ExistingUser\"", LastAction("NewGame").values);
		Assert.Equal(mServer.mUsers[users], LastAction("NewGame").user);
	}

	[Fact]
	public void BuildingATierPaysItsCostAndRaisesTheNextOne()
	{
		NewGame();
		Assert.False(Get<UIButton>("Tier2/Build").isEnabled);
		Do("click Tier2/Build");
		Assert.Equal("0", Text("Tier2/Count"));
		Do("click Cheat1k", "click Tier2/Build");
		// Cheat1k gives 1000 and the tier costs 50, leaving 950; the next cost is 50 × 1.15 =
		// 57.5, rounded up to 58.
		Assert.Equal(950, Points());
		Assert.Equal("1", Text("Tier2/Count"));
		Assert.Equal("58", Text("Tier2/NextUnitCost"));
		Assert.Equal("2", LastAction("TierPurchase").values);
		// Recorded with the points left after the first purchase only; the second purchase at 117
		// (950 − 58 = 892) leaves it at 950.
		Assert.Equal("950", LastAction("CPatFirstTier2Purchase").values);
		Do("click Tier2/Build");
		Assert.Equal("2", Text("Tier2/Count"));
		Assert.Equal(892, Points());
		Assert.Equal("950", LastAction("CPatFirstTier2Purchase").values);
	}

	[Fact]
	public void ActivatingCountsDownAndPaysTheProfitOnce()
	{
		NewGame();
		Do("click Cheat1k", "click Tier2/Build", "click Tier2/Activate");
		// One unit has a two-second production time, shown as a countdown while Activate stays
		// disabled.
		Assert.Equal("ETA: 00:00:02", Text("Tier2/TimeLeft"));
		Assert.False(Get<UIButton>("Tier2/Activate").isEnabled);
		Do("wait 1");
		Assert.Equal("ETA: 00:00:01", Text("Tier2/TimeLeft"));
		// Halfway through the two seconds, so the progress is about 0.5 and no profit is paid yet.
		Assert.InRange(Get<UISlider>("Tier2/Progress").value, 0.5f, 0.6f);
		Assert.Equal(950, Points());
		Do("wait 1.5");
		// One unit pays its profit of 50 once (950 + 50); without an agent the later wait adds
		// nothing.
		Assert.Equal(1000, Points());
		Assert.Equal("ACTIVATE", Text("Tier2/TimeLeft"));
		Assert.Equal(0f, Get<UISlider>("Tier2/Progress").value);
		Do("wait 5");
		Assert.Equal(1000, Points());
	}

	[Fact]
	public void ATierThatBecomesAffordableIsAnnouncedOnce()
	{
		NewGame();
		Do("click Cheat1k");
		Assert.Equal("NEW TIER UNLOCKABLE:\nPolitical assassination\n\nClick to dismiss", Text("Label_Warning"));
		Do("click Panel_Warning", "wait 1");
		Assert.False(Shown("Panel_Warning"));
	}

	[Fact]
	public void AHiredAgentRestartsItsTier()
	{
		NewGame();
		Do("click UpgradesAndAgents");
		Assert.False(Get<UIButton>("Agent1/Hire").isEnabled);
		Do("click Agent1/Hire", "click Cheat1k");
		Assert.True(Get<UIButton>("Agent1/Hire").isEnabled);
		Do("click Agent1/Hire");
		// Hiring takes all 1000 points from Cheat1k, and the hire button then stays disabled,
		// labelled HIRED.
		Assert.Equal(0, Points());
		Assert.Equal("HIRED", Text("Agent1/Hire/Label_Hire"));
		Assert.False(Get<UIButton>("Agent1/Hire").isEnabled);
		Assert.Equal("1", LastAction("AgentHired").values);
		Do("click Tier1/Activate", "wait 2");
		Assert.True(Points() >= 5);
	}

	[Fact]
	public void AnUpgradeTriplesTheProfit()
	{
		NewGame();
		Do("click UpgradesAndAgents", "click Cheat1kk", "click Upgrade1/Buy");
		// Cheat1kk gives 1,000,000 and the upgrade costs 250,000; Tier1's profit goes from 1 to 3,
		// so a single activation adds 3.
		Assert.Equal(750000, Points());
		Assert.Equal("OWNED", Text("Upgrade1/Buy/Label_Buy"));
		Assert.Equal("3", Text("Tier1/Profit"));
		Do("click Tier1/Activate", "wait 0.5");
		Assert.Equal(750003, Points());
	}

	[Fact]
	public void TheKrakenDrainsItsPriceIsResumedAndWinsOnce()
	{
		NewGame();
		for (int i = 0; i < 21; i++)
			Do("click Cheat1kkk");
		Do("click Tier10/Build", "click Tier10/Activate", "wait 10.05");
		// Activation logs the points at that moment, and each of the ten seconds that follow
		// drains 100,000.
		Assert.Equal(1000000000 - 10 * 100000, Points());
		Assert.Equal("1000000000", LastAction("KrakenActivation").values);

		// The negative cheat leaves too few points for the next drain, so the run stops and offers
		// REACTIVATE, keeping the time still left rather than starting over.
		Do("click CheatNeg1kkk", "wait 1.1");
		Assert.Equal("REACTIVATE", Text("Tier10/TimeLeft"));
		Assert.True(Get<UIButton>("Tier10/Activate").isEnabled);
		Assert.NotNull(LastAction("KrakenInterrupted").user);
		float left = Get<GameGUI>("Panel_Game").mTiers[10].mRemainingTime;
		Assert.InRange(left, 15980f, 15995f);

		for (int i = 0; i < 102; i++)
			Do("click Cheat1kkk");
		Do("click Tier10/Activate");
		// Reactivating continues from the kept remaining time, so it has dropped by less than 0.2
		// seconds.
		Assert.InRange(Get<GameGUI>("Panel_Game").mTiers[10].mRemainingTime, left - 0.2f, left);
		// The agent restarts the tier, and the 16100-second wait outlasts the remaining time,
		// which brings up the win panel.
		Do("click UpgradesAndAgents", "click Agent10/Hire", "wait 16100");
		Assert.True(Shown("Panel_Win"));
		Assert.NotNull(LastAction("WinWithAllTimeCP").user);

		// The agent's restart came within a second of the resumed run's last charge: one drain still runs.
		long points = Points();
		Do("wait 10");
		Assert.Equal(points - 10 * 100000, Points());

		// After the win panel is closed, a second full run does not show it again.
		Do("click Panel_Win/Close", "wait 16100");
		Assert.False(Shown("Panel_Win"));
	}

	[Fact]
	public void ClaimingTheRewardRegistersTheEmailOnce()
	{
		NewGame();
		// Opens the win panel directly to reach its email form without playing the tier to the
		// end.
		Get<GameGUI>("Panel_Game").ShowWin();
		Do("type Email claim@mail.example", "click Claim");
		Assert.Equal("Registered! Check your mail ;)", Text("Label_Warning"));
		// The second claim with the same email is refused by the server, and both outcomes are
		// logged under ClaimedReward.
		Assert.Equal("\"registrationOK\"", LastAction("ClaimedReward").values);
		Do("click Claim");
		Assert.Equal("This email address is already registered!", Text("Label_Warning"));
		Assert.Equal("\"alreadyregisteredmail\"", LastAction("ClaimedReward").values);
	}

	[Fact]
	public void TheAutosaveIsResumedFromTheMenu()
	{
		NewGame();
		Do("click Cheat1kk", "click Tier2/Build", "click UpgradesAndAgents", "click Agent1/Hire", "click Upgrade1/Buy", "click Panel_UpgradesAndAgents/Close", "wait 9");
		// The autosave has not run after 9 seconds but has by 10.5.
		Assert.Equal(0, PlayerPrefs.GetInt("SaveStatus"));
		Do("wait 1.5");
		Assert.Equal(1, PlayerPrefs.GetInt("SaveStatus"));

		Do("click Menu", "click QuitToMenu");
		Assert.True(Shown("Panel_Start"));
		Assert.True(Get<UIButton>("Resume").isEnabled);
		Do("click Resume", "click UpgradesAndAgents");
		// 1,000,000 − 50 for Tier2 − 1000 for the agent − 250,000 for the upgrade = 748,950,
		// restored from the save.
		Assert.Equal("748,950 Conspiracy Points", Text("Label_CurrentCP"));
		Assert.Equal("1", Text("Tier2/Count"));
		Assert.Equal("HIRED", Text("Agent1/Hire/Label_Hire"));
		Assert.Equal("OWNED", Text("Upgrade1/Buy/Label_Buy"));
		Assert.Equal("\"ExistingUser\"", LastAction("ResumeGame").values);
	}

	[Fact]
	public void TheStatsShowThePointsAndTweetThem()
	{
		NewGame();
		Do("click Cheat1kk", "click CheatNeg1k", "click Stats");
		// The negative cheat lowers only the current points; the all-time total stays at
		// 1,000,000.
		Assert.Equal("All Time Conspiracy Points: 1,000,000", Text("AllTimeCP"));
		Assert.Equal("Current Conspiracy Points: 999,000", Text("CurrentCP"));
		Assert.Equal("Completed first K.R.A.K.E.N.:False", Text("Kraken"));
		Do("click TweetAllTimeCP");
		Assert.Contains("[OpenURL] http://twitter.com/share?text=I scored 1000000 CP at Conspiracy!", mOut.ToString());
		Assert.Equal("\"AllTimeCP1000000\"", LastAction("Tweet").values);
	}

	[Fact]
	public void TheMusicSettingIsKeptForTheNextStartAndScrollingIsSet()
	{
		NewGame();
		// Music starts muted; the toggle is saved, so the reboot at 266 comes up with volume 1.
		Assert.Equal(0f, Get<AudioSource>("Music").volume);
		Do("click Menu", "click ToggleAudio");
		Assert.Equal(1f, Get<AudioSource>("Music").volume);
		Program.Boot("01");
		Assert.Equal(1f, Get<AudioSource>("Music").volume);

		Do("click NewGame", "click Menu", "click ScrollFast");
		// One scroll setting applies to all three scroll views, and the button of the active
		// setting is disabled.
		Assert.Equal(1.5f, Get<UIScrollView>("Tiers").scrollWheelFactor);
		Assert.Equal(1.5f, Get<UIScrollView>("Upgrades").scrollWheelFactor);
		Assert.False(Get<UIButton>("ScrollFast").isEnabled);
		Do("click ScrollSlow");
		Assert.Equal(0.25f, Get<UIScrollView>("Agents").scrollWheelFactor);
		Assert.True(Get<UIButton>("ScrollFast").isEnabled);
		Assert.False(Get<UIButton>("ScrollSlow").isEnabled);
	}

	[Fact]
	public void TheLinksOpenAndTheCreditsShow()
	{
		Program.Boot("01");
		Do("click Facebook", "click Twitter", "click Website", "click Credits");
		Assert.Contains("[OpenURL] https://www.facebook.com/conspiracygame", mOut.ToString());
		Assert.Contains("[OpenURL] https://twitter.com/Miralor", mOut.ToString());
		Assert.Contains("[OpenURL] http://www.miralor.example", mOut.ToString());
		Assert.True(Shown("Label_Credits"));
		// On a web player the website link goes through an external browser call instead of
		// OpenURL.
		Application.platform = RuntimePlatform.WindowsWebPlayer;
		Do("click Website");
		Assert.Contains("[ExternalCall] window.open(http://www.miralor.example)", mOut.ToString());
	}

	[Fact]
	public void PopupsShowAndHideAndTheUpgradesHintComesOnceAcrossStarts()
	{
		NewGame();
		Do("click Stats");
		Assert.True(Shown("Panel_Stats"));
		Do("click Panel_Stats/Close");
		// Closing the panel hides both it and the shared Popup object.
		Assert.False(Program.Find("Popup").activeSelf);
		Assert.False(Program.Find("Panel_Stats").activeSelf);

		Do("click UpgradesAndAgents");
		Assert.StartsWith("Increase profit buying", Text("Label_Warning"));
		Do("click Panel_Warning", "click Panel_UpgradesAndAgents/Close", "click UpgradesAndAgents");
		Assert.False(Shown("Panel_Warning"));
		// Lets the autosave run so that Resume works after the reboot; the hint dismissed earlier
		// does not come back.
		Do("wait 10.5");
		Program.Boot("01");
		Do("click Resume", "click Panel_Warning", "click UpgradesAndAgents");
		Assert.True(Shown("Panel_UpgradesAndAgents"));
		Assert.False(Shown("Panel_Warning"));
	}

	[Fact]
	public void TheNewsChangeEveryTwentySecondsAndEveryHeadlineComesUp()
	{
		NewGame();
		Do("wait 19.5");
		// No headline is shown before the first 20 seconds pass.
		Assert.Equal("", Text("Label_News"));
		Do("wait 1");
		NewsGUI news = Get<NewsGUI>("Panel_Game");
		Assert.Contains(Text("Label_News"), news.mNewsList);
		HashSet<string> shown = new HashSet<string>();
		for (int i = 0; i < 1000; i++)
		{
			news.refreshNews();
			shown.Add(Text("Label_News"));
		}
		// Over 1000 refreshes the label takes exactly one less distinct text than mNewsList holds.
		Assert.Equal(news.mNewsList.Count - 1, shown.Count);
	}

	[Fact]
	public void TheArtworkFollowsAllTimePointsAndTheCheatsChangeThem()
	{
		NewGame();
		Assert.Equal("Artwork1", Get<UI2DSprite>("Artwork").sprite2D.name);
		// Current points are 1,000,000 − 1,000,000 − 1000 = −1000, yet the artwork changes,
		// because it follows all-time points, which stay at 1,000,000.
		Do("click Cheat1kk", "click CheatNeg1kk", "click CheatNeg1k");
		Assert.Equal(-1000, Points());
		Assert.Equal("Artwork2", Get<UI2DSprite>("Artwork").sprite2D.name);
		for (int i = 0; i < 9; i++)
			Do("click Cheat1kk");
		Do("click Cheat1k");
		Assert.Equal(9000000, Points());
		Assert.Equal("Artwork3", Get<UI2DSprite>("Artwork").sprite2D.name);
		Do("click Cheat1kkk", "click CheatNeg1kkk");
		Assert.Equal(9000000, Points());
		// Adding and then removing the same amount leaves the current points at 9,000,000 but
		// raises the all-time total, which moves the artwork on.
		Assert.Equal("Artwork4", Get<UI2DSprite>("Artwork").sprite2D.name);
	}

	[Fact]
	public void TheSiteLockBouncesOtherSitesInAWebPlayerOnly()
	{
		Application.absoluteURL = "http://pirate.example/game.html";
		Program.Boot("01");
		// Outside a web player the lock only prints a message and redirects nothing.
		Assert.Contains("not in web browser", mOut.ToString());
		Assert.DoesNotContain("[OpenURL]", mOut.ToString());

		Application.platform = RuntimePlatform.WindowsWebPlayer;
		Program.Boot("01");
		Assert.Contains("[OpenURL] http://www.miralor.example", mOut.ToString());
		Assert.DoesNotContain("[ExternalEval]", mOut.ToString());

		// On the game's own site, the lock instead evaluates a script that redirects any page not
		// served from that host.
		Application.absoluteURL = "http://www.miralor.example/play";
		Program.Boot("01");
		Assert.Contains("[ExternalEval] if ((document.location.host != 'localhost') && (document.location.host != '') && (document.location.host != 'www.miralor.example')){ document.location='http://www.miralor.example'; }", mOut.ToString());
	}

	[Fact]
	public void TheTestLevelReachesTheServerAndCheckCreatesAUser()
	{
		Program.Boot("Test");
		Do("wait 1");
		Assert.Contains("Registered! Check your email for password!", mOut.ToString());
		Assert.Equal("10.23", LastAction("Something something").values);
		Assert.Equal("new.player@mail.example", LastAction("Something something").user.mEmail);
		int users = mServer.mUsers.Count;
		Do("click Check", "wait 0.5");
		Assert.Equal(users + 1, mServer.mUsers.Count);
	}

	[Fact]
	public void TheViewportFollowsItsCorners()
	{
		Program.Boot("01");
		// The rect is the corners' positions as fractions of the 960 × 600 screen: x 40, y 80,
		// width 880, height 480.
		Assert.Equal(new Rect(40f / 960f, 80f / 600f, 880f / 960f, 480f / 600f), Get<Camera>("ViewportCamera").rect);
		Program.Find("TopLeft").transform.position = new Vector3(100f, 500f, 0f);
		Do("wait 0.1");
		// Moving TopLeft to (100, 500) gives width 920 − 100 = 820 and height 500 − 80 = 420; the
		// orthographic size takes the same height fraction.
		Assert.Equal(new Rect(100f / 960f, 80f / 600f, 820f / 960f, 420f / 600f), Get<Camera>("ViewportCamera").rect);
		Assert.Equal(420f / 600f, Get<Camera>("ViewportCamera").orthographicSize);
	}
}
