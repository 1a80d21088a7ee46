/*
 * Each test starts a race, types the player's and AI cars' triggers, collisions, clicks and
 * presses, then checks the printed screens, PlayerPrefs and the game's statics. Screen lines are
 * found by object name through Line, and the timer through Clock.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 6 to 19: the race in gameScene.</summary>
public class RaceTests : Game
{
	/// <summary>
	/// Like ToRace, but it picks the wheel mode instead of Acci.
	/// </summary>
	const string ToWheelRace = ToMenuPage + "click startgame\nclick wheel\nwait 10.1\n";
	const string Lap = "enter car checkPoint\nexit car checkPoint\n";

	/// <summary>
	/// Reads the number between the first pair of quotes on the timer's line; int.Parse throws if
	/// it is not a whole number.
	/// </summary>
	static int Clock (string screen) { return int.Parse (Line (screen, "timer").Split ('"')[1]); }

	[Fact]
	public void RaceStartsWithTheWheelLayoutAndTheClockCounts ()
	{
		string[] shows = Shows (Play (ToWheelRace + "show\nwait 2\nshow"));
		foreach (string shown in new[] { "stearing", "rightbrk", "SoundOn" })
			Assert.NotNull (Line (shows[0], shown));
		Assert.Null (Line (shows[0], "brkleft"));
		Assert.Contains ("laps \"0/3\"", shows[0]);
		Assert.Contains ("coins \"" + NewBehaviourScript1.score + "\"", shows[0]);
		// Two seconds of waiting raise the clock by exactly 2, so it counts up.
		Assert.Equal (Clock (shows[0]) + 2, Clock (shows[1]));
		Assert.Contains ("odometer \"2 s 0 coins 0 laps\"", shows[1]);
		Assert.InRange (GameObject.Find ("car1").GetComponent<SmartAICar2_3> ().maxSpeed, 80, 119);
		Assert.InRange (GameObject.Find ("car2").GetComponent<SmartAICar2_3> ().maxSpeed, 50, 79);
	}

	[Fact]
	public void AcciModeShowsOnlyTheLeftBrakeAndStoredMuteHoldsTheSound ()
	{
		// With level already stored, snd is not seeded and stays 0, which is why SoundOff shows
		// and the volume is 0.
		PlayerPrefs.SetInt ("level", 1);
		string screen = Shows (Play (ToRace + "show"))[0];
		Assert.Equal (1, PlayerPrefs.GetInt ("gameMode"));
		Assert.NotNull (Line (screen, "brkleft"));
		Assert.Null (Line (screen, "stearing"));
		Assert.Null (Line (screen, "rightbrk"));
		Assert.NotNull (Line (screen, "SoundOff"));
		Assert.Contains ("volume 0", screen);
	}

	[Fact]
	public void RaceButtonsPauseSoundStoreResetAndMainMenu ()
	{
		string output = Play (ToRace + "click PauseBtn\nshow\nwait 2\nshow\nclick PlayBtn\nclick SoundOn\nshow\nclick SoundOff\nclick MoreGBtn\nclick reset\nshow\nclick PauseBtn\nclick mainmenuBtn\nwait 0.1\nshow");
		string[] shows = Shows (output);
		// Starting from the first launch's snd of 1, pausing sets timeScale and volume to 0, and
		// the clock does not move during the 2-second wait.
		Assert.Contains ("timeScale 0  volume 0", shows[0]);
		Assert.NotNull (Line (shows[0], "PlayBtn"));
		Assert.Null (Line (shows[0], "PauseBtn"));
		Assert.Equal (Clock (shows[0]), Clock (shows[1]));
		// PlayBtn restores timeScale, SoundOn clicked after it mutes, and SoundOff later sets the
		// volume and snd back to 1.
		Assert.Contains ("timeScale 1  volume 0", shows[2]);
		Assert.NotNull (Line (shows[2], "SoundOff"));
		Assert.Contains ("volume 1", shows[3]);
		Assert.Equal (1, PlayerPrefs.GetInt ("snd"));
		Assert.Contains ("open market://search?q=pub:welvodor", output);
		Assert.Contains ("car (10, 0, 0) rotation (0, -0.373, 0, 0.928)", shows[3]);
		// mainmenuBtn, clicked while paused, loads the menu with timeScale back at 1.
		Assert.StartsWith ("menu  time", shows[4]);
		Assert.Contains ("timeScale 1", shows[4]);
	}

	[Fact]
	public void PedalsAndSteeringPassTheirInputOn ()
	{
		Play (ToWheelRace + "press brk\npress left");
		// Each tuple is read right after its run: up follows the pedals as -1, 0 or 1, and set
		// follows the steering the same way.
		Assert.Equal ((-1f, -1f, false), (PlayerPrefs.GetFloat ("up"), PlayerPrefs.GetFloat ("set"), CarControllerV2.andHandBrake));
		Play (ToWheelRace + "press acci\nrelease acci\npress right");
		Assert.Equal ((0f, 1f, true), (PlayerPrefs.GetFloat ("up"), PlayerPrefs.GetFloat ("set"), CarControllerV2.andHandBrake));
		Play (ToWheelRace + "press acci\npress left\nrelease left");
		Assert.Equal ((1f, 0f, true), (PlayerPrefs.GetFloat ("up"), PlayerPrefs.GetFloat ("set"), CarControllerV2.andHandBrake));
	}

	[Fact]
	public void RiderLeansWithTheAxisOrOnAndroidTheTilt ()
	{
		string[] shows = Shows (Play (ToRace + "axis Horizontal 1\nshow\naxis Horizontal -1\nshow\naxis Horizontal 0\nshow"));
		Assert.Contains ("rider clip right", shows[0]);
		Assert.Contains ("rider clip left", shows[1]);
		Assert.Contains ("rider clip idle", shows[2]);
		// On Android a tilt of -0.5 wins over an axis of 1, and the rider leans left.
		Assert.Contains ("rider clip left", Play (ToRace + "axis Horizontal 1\ntilt -0.5\nshow", true));
	}

	[Fact]
	public void CoinGoesToThePlayerOnly ()
	{
		int score = NewBehaviourScript1.score;
		string[] shows = Shows (Play (ToRace + "enter car1 coin\nshow\nenter car coin\nenter car coin\nshow\nwait 1.1\nshow"));
		// An AI car touching the coin leaves it in place and unscored, and two entries by the
		// player score only once, 10 points.
		Assert.Equal ("coin (30, 0, 0)", Line (shows[0], "coin").Trim ());
		Assert.Equal (score + 10, NewBehaviourScript1.score);
		Assert.Contains ("coin (30, 0, 0) Renderer off", shows[1]);
		Assert.Contains ("coinEffect (30, 0, 0)", shows[1]);
		Assert.Contains ("0 s 1 coins 0 laps", shows[1]);
		// After 1.1 seconds the coin and its effect are gone, and the label shows the new score.
		Assert.Null (Line (shows[2], "coin"));
		Assert.Null (Line (shows[2], "coinEffect"));
		Assert.Contains ("coins \"" + (score + 10) + "\"", shows[2]);
	}

	[Fact]
	public void TimeBonusAddsTwentyFiveSeconds ()
	{
		string[] shows = Shows (Play (ToRace + "enter car timeBonus\nshow\nwait 1.1\nshow"));
		Assert.Contains ("timeBonus (50, 0, 0) Renderer off", shows[0]);
		Assert.Contains ("timeEffect (50, 0, 0)", shows[0]);
		// 26 is the 25-second bonus plus the 1 second counted during the 1.1-second wait.
		Assert.Equal (Clock (shows[0]) + 26, Clock (shows[1]));
		Assert.Null (Line (shows[1], "timeBonus"));
		Assert.Null (Line (shows[1], "timeEffect"));
	}

	[Fact]
	public void HittingTheRailMakesSparksForASecond ()
	{
		string[] shows = Shows (Play (ToRace + "collide car rail\nshow\ncollide car rail\nwait 1.1\nshow"));
		Assert.Contains ("sparks (25, 0, 5)", shows[0]);
		Assert.Null (Line (shows[1], "sparks"));
	}

	[Fact]
	public void FiveSecondsOnABoundAddedUpMeanStuck ()
	{
		// Contact time adds up: 2.5 s, then 2 s apart that do not count, then 1.5 s makes 4 at the
		// show, and the last wait reaches 5, so the message must follow the final screen.
		string output = Play (ToRace + "collide car wall\nwait 2.5\npart car wall\nwait 2\ncollide car wall\nwait 1.5\nshow\nwait 1");
		Assert.True (output.IndexOf ("Car Is stuck") > output.LastIndexOf ("scene "));
	}

	[Fact]
	public void SecondCameraWhileThePlayerIsInTheZone ()
	{
		string[] shows = Shows (Play (ToRace + "enter car camZone\nwait 0.1\nshow\nexit car camZone\nshow"));
		// Camera2 replaces Main while the player car is in camZone, and Main returns once it
		// leaves.
		Assert.NotNull (Line (shows[0], "Camera2"));
		Assert.Null (Line (shows[0], "Main"));
		Assert.Null (Line (shows[1], "Camera2"));
		Assert.NotNull (Line (shows[1], "Main"));
	}

	[Fact]
	public void EachCheckpointCrossingCountsALap ()
	{
		string[] shows = Shows (Play (ToRace + Lap + "show\n" + Lap + "show\n" + Lap + "show"));
		Assert.Contains ("laps \"1/3\"", shows[0]);
		Assert.Contains ("odolaps \"0 s 0 coins 1 laps\"", shows[0]);
		Assert.NotNull (Line (shows[0], "checkPoint"));
		Assert.Contains ("laps \"2/3\"", shows[1]);
		Assert.NotNull (Line (shows[1], "otherCam"));
		// The final count is read from the laps label's object through Engine.All rather than from
		// the printed screen.
		Assert.Equal ("3/3", Engine.All ().First (g => g.name == "laps").GetComponent<UILabel> ().text);
		Assert.Null (Line (shows[2], "otherCam"));
		Assert.Null (Line (shows[2], "checkPoint"));
	}

	[Fact]
	public void GatesTellWrongWayThenRightWay ()
	{
		const string RightWay = "enter car 11\nenter car 21\nenter car 33\nexit car 33\n";
		// Entering 31 first is the wrong way and 11, 21, 33 in order is the right way, each moving
		// lastPoint; the AI cars enter 33 once each.
		string output = Play (ToRace + "enter car 31\nexit car 31\nshow\n" + RightWay + "show\n" + RightWay + "enter car1 33\nenter car2 33\nwait 0.1");
		string[] shows = Shows (output);
		Assert.Matches ("Wrong way\n(.*\n)*scene (.*\n)*right way\n(.*\n)*scene ", output);
		Assert.NotNull (Line (shows[0], "wrongWay"));
		Assert.Contains ("lastPoint (80, 0, 40)", shows[0]);
		Assert.Null (Line (shows[1], "wrongWay"));
		Assert.Contains ("lastPoint (80, 0, 60)", shows[1]);
		Assert.True (cube3.nowreset);
		Assert.Equal (1, gamefinishScripts.lap);
		Assert.Equal ((3, 1, 1), (checkingRank.playercheck, checkingRank.aichecP1, checkingRank.aichecP2));
	}

	[Fact]
	public void FirstAtGate31DecidesTheRanks ()
	{
		Play (ToRace + "enter car 31\nenter car1 31\nwait 0.1");
		// Two runs: compare each stored position tuple with the order in which the cars entered
		// gate 31.
		Assert.Equal ((1, 2, 3), (PlayerPrefs.GetInt ("playerpos"), PlayerPrefs.GetInt ("car1pos"), PlayerPrefs.GetInt ("car2pos")));
		Play (ToRace + "enter car2 31\nenter car 31\nwait 0.1");
		Assert.Equal ((3, 1, 2), (PlayerPrefs.GetInt ("playerpos"), PlayerPrefs.GetInt ("car1pos"), PlayerPrefs.GetInt ("car2pos")));
	}

	[Fact]
	public void RanksAreSettledAfter225PlayerGatePasses ()
	{
		PlayerPrefs.SetInt ("car1pos", 3);
		PlayerPrefs.SetInt ("car2pos", 1);
		// 225 player passes through gate 33, from stored AI positions of 3 and 1, end with the
		// player second and car2 still first.
		Play (ToRace + string.Concat (Enumerable.Repeat ("enter car 33\nexit car 33\n", 225)));
		Assert.Equal ((2, 1), (PlayerPrefs.GetInt ("playerpos"), PlayerPrefs.GetInt ("car2pos")));
	}

	[Fact]
	public void FinishShowsTheResultStoresProgressAndFreezes ()
	{
		// Gate 31 then three laps finish the race; the load triggered by the clicked reloadBtn
		// lands in this same screen.
		string[] shows = Shows (Play (ToRace + "enter car 31\nexit car 31\n" + Lap + Lap + Lap + "show\nclick reloadBtn"));
		float time = NewBehaviourScript1.baseTime;
		foreach (string shown in new[] { "gameOver", "finishPnl", "reloadBtn" })
			Assert.NotNull (Line (shows[0], shown));
		Assert.Null (Line (shows[0], "HUD"));
		Assert.Contains ("score \"" + NewBehaviourScript1.score / 10 + "\"", shows[0]);
		Assert.Contains ("bestTime \"Player Rank 1\"", shows[0]);
		Assert.Contains ("car1Rank \"AI PowerBoat_1 Rank 2\"", shows[0]);
		Assert.Contains ("car2Rank \"PowerBoat1  Rank 3\"", shows[0]);
		Assert.Contains ("timeScale 0", shows[0]);
		// Finishing from level 1 stores level 2, and the race's baseTime as hscore.
		Assert.Equal ((2, time), (PlayerPrefs.GetInt ("level"), PlayerPrefs.GetFloat ("hscore")));
		Assert.InRange (PlayerPrefs.GetInt ("l1star"), 1, 2);
		Assert.Matches ("^[123]\\|{8}$", PlayerPrefs.GetString ("starData"));
		Assert.EndsWith ("load loadingPage\n", shows[0]);
		// timeScale is 0 on the finish screen and back to 1 after reloadBtn.
		Assert.Equal (1, Time.timeScale);

		// A replay keeps the later level unlocked, and its larger time is the new best.
		PlayerPrefs.SetInt ("level", 5);
		Play (ToRace + Lap + Lap + Lap);
		Assert.Equal ((5, (float)NewBehaviourScript1.baseTime), (PlayerPrefs.GetInt ("level"), PlayerPrefs.GetFloat ("hscore")));
	}

	[Fact]
	public void RaceExitPopupClosesQuitsAndLeavesForTheMenu ()
	{
		string[] shows = Shows (Play (ToRace + "key Escape\nshow\nclick noBtn\nshow\nkey Escape\nclick yesBtn"));
		Assert.NotNull (Line (shows[0], "exitPop"));
		Assert.Null (Line (shows[1], "exitPop"));
		Assert.EndsWith ("quit\n", shows[1]);
		// Escape while paused offers exitMainMenuBtn, which leads to the menu with timeScale back
		// at 1.
		Assert.StartsWith ("menu", Shows (Play (ToRace + "click PauseBtn\nkey Escape\nclick exitMainMenuBtn\nwait 0.1\nshow"))[0]);
		Assert.Equal (1, Time.timeScale);
	}
}
