/*
 * Each test types one script of inputs through Play, starting from the prefs the Game constructor
 * clears, and checks the printed screens and PlayerPrefs. Shows keeps with each screen the lines
 * logged after it, so open, load and quit lines are looked for in the screen shown before them,
 * and in the last screen when the script ends without a show.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 5, 20 and 21: splash, logo, the menus, their exit popup and the loading page.</summary>
public class MenuTests : Game
{
	[Fact]
	public void FirstLaunchSeedsSettingsAndLeavesAfterSplashTime ()
	{
		// The first show, before any wait, is shows[0] and goes unchecked; samples at 4.9 and 5.1
		// seconds bracket the splash leaving.
		string[] shows = Shows (Play ("show\nwait 4.9\nshow\nwait 0.2\nshow"));
		Assert.Equal ((1, 1, 1, 1, 1), (PlayerPrefs.GetInt ("level"), PlayerPrefs.GetInt ("snd"), PlayerPrefs.GetInt ("music"), PlayerPrefs.GetInt ("vib"), PlayerPrefs.GetInt ("gameMode")));
		Assert.StartsWith ("splash", shows[1]);
		Assert.Contains ("sleepTimeout -1", shows[1]);
		Assert.StartsWith ("logo", shows[2]);
	}

	[Fact]
	public void SecondLaunchKeepsSavedSettings ()
	{
		PlayerPrefs.SetInt ("level", 3);
		Play ("wait 1");
		// Only level is stored beforehand, yet snd and gameMode stay at the PlayerPrefs default of
		// 0, so the first-launch seeding does not run.
		Assert.Equal ((3, 0, 0), (PlayerPrefs.GetInt ("level"), PlayerPrefs.GetInt ("snd"), PlayerPrefs.GetInt ("gameMode")));
	}

	[Fact]
	public void LogoLeavesOnceTimePassesSplashTime ()
	{
		// Samples at 7.9 and 8.1 seconds bracket the logo leaving, which is why ToMenuPage waits
		// 8.1.
		string[] shows = Shows (Play ("wait 7.9\nshow\nwait 0.2\nshow"));
		Assert.StartsWith ("logo", shows[0]);
		Assert.StartsWith ("menupage", shows[1]);
	}

	[Fact]
	public void ModeMenuSlidesInChoosesModeAndOpensStore ()
	{
		string[] shows = Shows (Play (ToMenuPage + "show\nwait 1\nshow\nclick moregames\nclick startgame\nshow\nclick wheel"));
		// At 8.1 seconds startgame's x still begins with 1, and a second later it sits at -468, so
		// the buttons slide in over that second.
		Assert.Contains ("startgame (1", Line (shows[0], "startgame"));
		Assert.Contains ("startgame (-468, -47.94, 0)", shows[1]);
		Assert.Contains ("moregames (-468, -287.5, 0)", shows[1]);
		Assert.Contains ("open market://search?q=pub:welvodor", shows[1]);
		Assert.NotNull (Line (shows[2], "wheel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("gameMode"));
		Assert.EndsWith ("load loadingPage\n", shows[2]);
	}

	[Fact]
	public void ModeMenuTogglesFlipBothWaysAndBackPutsButtonsBack ()
	{
		string[] shows = Shows (Play (ToMenuPage + "wait 1\nclick option\nclick soundBtn\nclick musicBtn\nshow\nclick soundBtn\nshow\nclick backBtn\nshow\nwait 1\nshow"));
		// soundBtn is clicked twice and ends back at 1, while musicBtn is clicked once and
		// switches the background AudioSource off.
		Assert.Equal (1, PlayerPrefs.GetInt ("snd"));
		Assert.Contains ("volume 0", shows[0]);
		Assert.Contains ("bgSnd AudioSource off", shows[0]);
		Assert.Contains ("on UITexture off", shows[0]);
		Assert.Contains ("volume 1", shows[1]);
		Assert.Contains ("off UITexture off", Line (shows[1], "off"));
		// backBtn closes the settings panel and returns startgame to its start x, from which the
		// next second slides it in again.
		Assert.Null (Line (shows[2], "settingPnl"));
		Assert.Contains ("startgame (1", Line (shows[2], "startgame"));
		Assert.Contains ("startgame (-468", shows[3]);
	}

	[Fact]
	public void ModeMenuExitPopupOpensClosesAndQuits ()
	{
		string[] shows = Shows (Play (ToMenuPage + "click exitBtn\nshow\nclick noBtn\nshow\nkey Escape\nshow\nclick yesBtn\nshow"));
		// exitBtn swaps the button panel for the popup, noBtn swaps back, and Escape opens the
		// popup as well.
		Assert.Null (Line (shows[0], "btnPnl"));
		Assert.NotNull (Line (shows[0], "yesBtn"));
		Assert.NotNull (Line (shows[1], "btnPnl"));
		Assert.Null (Line (shows[1], "exitPop"));
		Assert.NotNull (Line (shows[2], "exitPop"));
		Assert.EndsWith ("quit\n", shows[2]);
	}

	[Fact]
	public void LoadingPageCountsUpAndHoldsTheRaceUntilTheTenthTick ()
	{
		string[] shows = Shows (Play (ToMenuPage + "click startgame\nclick wheel\nwait 1.05\nshow\nwait 8\nshow\nwait 1\nshow"));
		// Counting from the wheel click, 1.05 seconds gives 10% with texture 0, 9.05 gives 90%
		// with texture 8, and 10.05 gives gameScene, so ToRace's wait of 10.1 is enough.
		Assert.Contains ("perLabel \"10%\"", shows[0]);
		Assert.Contains ("per texture 0", shows[0]);
		Assert.StartsWith ("loadingPage", shows[1]);
		Assert.Contains ("perLabel \"90%\"", shows[1]);
		Assert.Contains ("per texture 8", shows[1]);
		Assert.StartsWith ("gameScene", shows[2]);
	}

	[Fact]
	public void AndroidShowsTheInterstitialBeforeTheRaceAndTheBannerInIt ()
	{
		string output = Play (ToRace, true);
		// With android set, the interstitial line must come before the gameScene load, and the
		// banner line after it.
		Assert.Matches ("interstitial ad shown\n(.*\n)*load gameScene\n(.*\n)*banner ad shown", output);
	}

	[Fact]
	public void MainMenuDriftsAndListsTheLevels ()
	{
		string[] shows = Shows (Play (ToMenu + "wait 3\nshow\nclick help\nclick helpPnl/back\nclick help\nwait 2.3\nshow\nclick helpPnl/back\nclick startgame\nshow\nclick mainmenu\nwait 0.1\nclick startgame\nclick startgame2"));
		Assert.Contains ("startgame (-56.7, 200, 0)", shows[0]);
		// Each back starts the slide again from where the scene put the buttons.
		Assert.Contains ("back (-936, 0, 0)", shows[1]);
		Assert.Null (Line (shows[2], "mainscr"));
		Assert.Contains ("lvltxt \"LEVEL 1\"", shows[2]);
		Assert.Contains ("8 (2400, 0, 0)", shows[2]);
		Assert.Contains ("lvltxt \"LEVEL 9\"", shows[2]);
		Assert.Contains ("back (-", Line (shows[2], "back"));
		// mainmenu reloads the menu, and startgame then startgame2 leave for the loading page;
		// both loads land in shows[2].
		Assert.EndsWith ("load menu\nload loadingPage\n", shows[2]);
	}

	[Fact]
	public void MainMenuSettingsToggleAndBackClosesEveryPanel ()
	{
		string[] shows = Shows (Play (ToMenu + "click exit\nclick help\nclick setting\nclick vibrateBtn\nshow\nclick helpPnl/back\nshow\nclick exit\nclick no\nclick moregames\nclick exit\nclick yes"));
		Assert.Equal (0, PlayerPrefs.GetInt ("vib"));
		Assert.Contains ("on UISprite off", shows[0].Substring (shows[0].IndexOf ("vibrateBtn")));
		Assert.Contains ("  off UISprite off", shows[0]);
		Assert.NotNull (Line (shows[0], "helpPnl"));
		Assert.NotNull (Line (shows[0], "exitPnl"));
		foreach (string panel in new[] { "helpPnl", "settingPnl", "exitPnl" })
			Assert.Null (Line (shows[1], panel));
		Assert.Contains ("open market://", shows[1]);
		Assert.EndsWith ("quit\n", shows[1]);
	}

	[Fact]
	public void HelpImageRocksAboutZ ()
	{
		string[] shows = Shows (Play (ToMenu + "click help\nwait 2.1\nshow\nwait 2\nshow"));
		// The z component falls from 0.031 to 0.001 over the next 2 seconds, so the image swings
		// back toward its start angle instead of turning on.
		Assert.Contains ("helpImg rotation (0, 0, 0.031, 1)", shows[0]);
		Assert.Contains ("helpImg rotation (0, 0, 0.001, 1)", shows[1]);
	}
}
