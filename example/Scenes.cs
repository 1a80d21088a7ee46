// The game's scenes, built in code when they are loaded, as their Unity scenes hold them: the
// objects with the names the scripts dispatch on, their parents, which start hidden, and the
// components with the fields the scripts read. Art is left out.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		// The splash scene is a single object, whose TimedScript names logo as the scene that
		// follows.
		Engine.scenes["splash"] = () => Make ("splash").AddComponent<TimedScript> ().SceneName = "logo";
		Engine.scenes["logo"] = Logo;
		Engine.scenes["menupage"] = MenuPage;
		Engine.scenes["loadingPage"] = LoadingPage;
		Engine.scenes["gameScene"] = GameScene;
		Engine.scenes["menu"] = Menu;
	}

	/// <summary>
	/// AddComponent on an active object runs Awake at once, so fields set after it, such as
	/// SceneName in Logo, are seen by Start, which runs on the first frame, but not by Awake. x, y
	/// and z are local to the parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject (name);
		// An object made inactive here also hides every child later made under it, since
		// activeInHierarchy follows the parents.
		g.SetActive (active);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	/// <summary>NGUI's root: a pixel is 1/360 of a world unit.</summary>
	static GameObject Ui ()
	{
		GameObject ui = Make ("UI Root");
		// Children's local values are in pixels: startgame at x 1214.4 sits at world x 1214.4 /
		// 360 ≈ 3.37.
		ui.transform.localScale = new Vector3 (1 / 360f, 1 / 360f, 1 / 360f);
		return ui;
	}

	static UILabel Label (string name, GameObject parent, string text = "")
	{
		UILabel label = Make (name, parent).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	/// <summary>A setting toggle with "on" and "off" children that show it.</summary>
	static GameObject Toggle<T> (string name, GameObject parent) where T : Component, new()
	{
		GameObject toggle = Make (name, parent);
		// Both children start active with their widget enabled. Show lists a disabled widget as
		// "UITexture off" or "UISprite off".
		Make ("on", toggle).AddComponent<T> ();
		Make ("off", toggle).AddComponent<T> ();
		return toggle;
	}

	/// <summary>A world object that takes part in overlaps and collisions.</summary>
	static GameObject Body (string name, float x = 0, float z = 0, string tag = "Untagged")
	{
		// Bodies are always roots at height 0. The BoxCollider matters: Engine.Trigger hands each
		// side the other's GetComponent<Collider>(), which would be null without it, and cube1 and
		// cube2 read other.gameObject.tag through it.
		GameObject g = Make (name, null, true, x, 0, z);
		g.tag = tag;
		g.AddComponent<BoxCollider> ();
		return g;
	}

	static void Logo ()
	{
		splash s = Make ("logo").AddComponent<splash> ();
		s.SceneName = "menupage";
		// Time.time counts from launch, and the splash scene takes its first 5 seconds.
		s.splashTime = 8;
	}

	static void MenuPage ()
	{
		GameObject ui = Ui ();
		// The menupage behaviour is added before its fields are set, so its Awake sees them null.
		menupage m = Make ("menupage", ui).AddComponent<menupage> ();
		m.bgSnd = Make ("bgSnd", ui);
		m.bgSnd.AddComponent<AudioSource> ();
		// choosePnl and settingPnl also hold a moregames and a backBtn. They start hidden, so a
		// bare name finds the btnPnl one, and once a panel shows, a path such as
		// choosePnl/moregames picks the right one.
		GameObject btnPnl = Make ("btnPnl", ui);
		m.startgameBtn = Make ("startgame", btnPnl, true, 1214.4f, -47.94f);
		m.optionBtn = Make ("option", btnPnl, true, 1225.3f, -516.2f);
		m.moregameBtn = Make ("moregames", btnPnl, true, -1800, -287.5f);
		m.choosePnl = Make ("choosePnl", ui, false);
		m.modeWheelBtn = Make ("wheel", m.choosePnl);
		m.modeAcciBtn = Make ("Acci", m.choosePnl);
		m.backBtnchoose = Make ("backBtn", m.choosePnl);
		m.moreGames = Make ("moregames", m.choosePnl);
		m.pausePnl = Make ("settingPnl", ui, false);
		m.soundBtn = Toggle<UITexture> ("soundBtn", m.pausePnl);
		m.musicBtn = Toggle<UITexture> ("musicBtn", m.pausePnl);
		m.vibBtn = Toggle<UITexture> ("vibBtn", m.pausePnl);
		m.backBtnOp = Make ("backBtn", m.pausePnl);
		m.moreGames2 = Make ("moregames", m.pausePnl);

		// exitApp gets the same btnPnl, and its exitBtn sits there beside the menu buttons.
		exitApp e = Make ("exitApp", ui).AddComponent<exitApp> ();
		e.btnPnl = btnPnl;
		e.exitBtn = Make ("exitBtn", btnPnl);
		e.exitPop = Make ("exitPop", ui, false);
		e.yesBtn = Make ("yesBtn", e.exitPop);
		e.noBtn = Make ("noBtn", e.exitPop);
	}

	static void LoadingPage ()
	{
		loadingScript l = Make ("loading").AddComponent<loadingScript> ();
		// per and perLabel are roots outside any UI Root, so their scale stays 1.
		l.per = Make ("per").AddComponent<UITexture> ();
		l.perLabel = Label ("perLabel", null, "0%");
		// Ten textures named 0 to 9, each at the index of its name.
		l.perText = Enumerable.Range (0, 10).Select (i => new Texture2D { name = i.ToString () }).ToArray ();
		Make ("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial> ();
	}

	static void Menu ()
	{
		GameObject ui = Ui ();
		menu m = Make ("menu", ui).AddComponent<menu> ();
		m.bgSnd = Make ("bgSnd", ui);
		m.bgSnd.AddComponent<AudioSource> ();
		// prefabs starts hidden, so the level template under it gets no Awake or Start and Find
		// skips it. The template keeps its own active flag, so a copy placed under an active
		// parent wakes as soon as it is made.
		GameObject prefabs = Make ("prefabs", ui, false);
		// x -2400 pixels is about -6.67 world units.
		m.levelObj = Make ("level", prefabs, true, -2400);
		Label ("lvltxt", m.levelObj);

		m.mainscr = Make ("mainscr", ui);
		m.startgame = Make ("startgame", m.mainscr, true, 0, 200);
		m.moregames = Make ("moregames", m.mainscr, true, 0, 100);
		m.help = Make ("help", m.mainscr);
		m.exit = Make ("exit", m.mainscr, true, 0, -100);
		m.setting = Make ("setting", m.mainscr, true, 0, -200);

		m.startPnl = Make ("startPnl", ui, false);
		m.start2 = Make ("startgame2", m.startPnl, true, 0, -300);
		m.mainmenu = Make ("mainmenu", m.startPnl, true, 0, -400);
		m.levelPnl = Make ("levelPnl", m.startPnl);
		m.container = Make ("container", m.levelPnl);
		m.levelback = Make ("back", m.levelPnl);
		m.levelmoregame = Make ("moregames", m.levelPnl);

		m.helpPnl = Make ("helpPnl", ui, false);
		m.helpback = Make ("back", m.helpPnl);
		m.helpmoregame = Make ("moregames", m.helpPnl);
		// help sits on the hidden helpPnl, so its Awake waits until the panel is shown.
		m.helpPnl.AddComponent<help> ().a = Make ("helpImg", m.helpPnl);

		m.settingPnl = Make ("settingPnl", ui, false);
		m.soundBtn = Toggle<UISprite> ("soundBtn", m.settingPnl);
		m.musicBtn = Toggle<UISprite> ("musicBtn", m.settingPnl);
		m.vibrateBtn = Toggle<UISprite> ("vibrateBtn", m.settingPnl);
		m.settingback = Make ("back", m.settingPnl);
		m.settingmoregames = Make ("moregames", m.settingPnl);

		m.exitPnl = Make ("exitPnl", ui, false);
		m.yes = Make ("yes", m.exitPnl);
		m.no = Make ("no", m.exitPnl);
	}

	static void GameScene ()
	{
		GameObject ui = Ui ();
		NewBehaviourScript1 race = Make ("race").AddComponent<NewBehaviourScript1> ();
		// HUD is also mainScreenPanel and is the parent of the controls below.
		GameObject hud = race.mainScreenPanel = Make ("HUD", ui);
		race.timer = Label ("timer", hud);
		race.cointxt = Label ("coins", hud);
		race.lapstxt = Label ("laps", hud);
		race.pauseBtn = Make ("PauseBtn", hud);
		race.PlayBtn = Make ("PlayBtn", hud, false);
		race.soundonBtn = Make ("SoundOn", hud);
		race.soundoffBtn = Make ("SoundOff", hud);
		race.MoreGames = Make ("MoreGBtn", hud);
		race.MainMenuBtn = Make ("mainmenuBtn", hud);
		race.Restart = Make ("reset", hud);
		race.stearing = Make ("stearing", hud);
		// left and right under stearing, and a brk under each of rightbrk and brkleft, carry the
		// press handlers. The two brk objects need a path such as rightbrk/brk to tell them apart.
		Make ("left", race.stearing).AddComponent<ButtonOnPress> ();
		Make ("right", race.stearing).AddComponent<ButtonOnPress> ();
		race.rightbrk = Make ("rightbrk", hud);
		Make ("brk", race.rightbrk).AddComponent<ButtonOnPress> ();
		race.brkleft = Make ("brkleft", hud);
		Make ("brk", race.brkleft).AddComponent<ButtonOnPress> ();
		Make ("acci", hud).AddComponent<ButtonOnPress> ();
		race.odometer2 = Make ("odometers", hud);
		// OdometerExample writes to the UILabel on its own object, which is why each odometer is
		// made as a Label first.
		race.odometer = Label ("odometer", race.odometer2).gameObject;
		race.odometer.AddComponent<OdometerExample> ();
		GameObject odolaps = Label ("odolaps", race.odometer2).gameObject;
		odolaps.AddComponent<OdometerExample> ();
		// Popups and end panels start hidden. finishPnl holds a second MoreGBtn, which a bare
		// MoreGBtn reaches only when the HUD one is not active, since HUD comes first in tree
		// order.
		race.popup = Make ("wrongWay", ui, false);
		race.GameOverPanel = Make ("gameOver", ui, false);
		race.finishPanel = Make ("finishPnl", ui, false);
		race.Coins = Label ("score", race.finishPanel);
		race.BestTime = Label ("bestTime", race.finishPanel);
		race.Player1Time = Label ("car1Rank", race.finishPanel);
		race.Player2Time = Label ("car2Rank", race.finishPanel);
		race.moreGamesBtn2 = Make ("MoreGBtn", race.finishPanel);
		race.ReloadBtn = Make ("reloadBtn", ui, false);

		ExitApp e = Make ("exitApp", ui).AddComponent<ExitApp> ();
		e.exitPop = Make ("exitPop", ui, false);
		e.yesBtn = Make ("yesBtn", e.exitPop);
		e.noBtn = Make ("noBtn", e.exitPop);
		e.exitMainMenuBtn = Make ("exitMainMenuBtn", e.exitPop);

		// The player car is tagged Player, the tag that cube1 and cube2 test.
		race.car = Body ("car", 12, 3, "Player");
		race.car.AddComponent<CarControllerV2> ();
		race.car.AddComponent<Auto_reset> ();
		MotorAnimation motor = race.car.AddComponent<MotorAnimation> ();
		motor.player = Make ("rider", race.car).transform;
		motor.player.gameObject.AddComponent<Animation> ();
		// In Show the rider's Animation prints as clip followed by the last name passed to
		// CrossFade.
		motor.animations = new MotorAnimation.Animations { idel = new AnimationClip { name = "idle" }, right = new AnimationClip { name = "right" }, left = new AnimationClip { name = "left" } };
		race.car1 = Body ("car1", 8);
		race.car1.AddComponent<SmartAICar2_3> ();
		race.car2 = Body ("car2", 4);
		race.car2.AddComponent<SmartAICar2_3> ();
		// Spawn points are plain objects with no collider, so they take no overlaps.
		race.pos1 = Make ("spawn1", null, true, 10);
		race.pos2 = Make ("spawn2", null, true, 100, 0, 50);
		race.pos3 = Make ("spawn3", null, true, 10, 0, 100);
		Make ("AdmobVNTISObject").AddComponent<AdmobVNTIS> ();

		// One finish line: it hides itself when crossed and PatterCheck shows it again for the next lap.
		PatterCheck ptChk = Make ("ptChk").AddComponent<PatterCheck> ();
		ptChk.lastPoint = Make ("lastPoint");
		// All three checkpoint fields hold the same body, so whichever one PatterCheck shows or
		// hides, it is this object.
		ptChk.checkPoint1 = ptChk.checkPoint2 = ptChk.checkPoint3 = Body ("checkPoint", 20);
		gamefinishScripts finish = ptChk.checkPoint1.AddComponent<gamefinishScripts> ();
		finish.othercam = Make ("otherCam");
		finish.odolaps = odolaps;
		finish.lapstxt = race.lapstxt;
		Make ("ranks").AddComponent<checkingRank> ();
		// The gates are bodies named 11, 21, 31 and 33. For example, enter car 11 sends
		// OnTriggerEnter to both objects, and cube1, seeing the car's Player tag, sets
		// PatterCheck.pattern1.
		Body ("11", 40).AddComponent<cube1> ();
		Body ("21", 60, 20).AddComponent<cube2> ();
		GameObject offCollider = Body ("offCollider", 70, 30);
		// Both third gates share ptChk and the one offCollider.
		foreach (GameObject gate in new[] { Body ("31", 80, 40), Body ("33", 80, 60) }) {
			cube3 c = gate.AddComponent<cube3> ();
			c.ptChk = ptChk.gameObject;
			c.offColliderL1 = offCollider;
		}

		// Effects and sparks hang under a hidden root as templates, out of the frame phases and of
		// Find.
		GameObject prefabs = Make ("prefabs", null, false);
		GameObject coin = Body ("coin", 30);
		// The Renderer is what GameObject.renderer returns, and Show reports it as Renderer off
		// when disabled.
		coin.AddComponent<Renderer> ();
		coin.AddComponent<CoinGet> ().effect = Make ("coinEffect", prefabs);
		GameObject bonus = Body ("timeBonus", 50);
		bonus.AddComponent<Renderer> ();
		bonus.AddComponent<TimeGet> ().effect = Make ("timeEffect", prefabs);
		Body ("rail", 25, 5).AddComponent<GenrateSprakes> ().sparks = Make ("sparks", prefabs);
		// The wall is tagged bound and has no script, so only the other side of a collide line
		// reacts.
		Body ("wall", 15, -5, "bound");
		SwitchCamera zone = Body ("camZone", 90, 70).AddComponent<SwitchCamera> ();
		zone.cameramain = Make ("Main Camera");
		// Camera2 starts hidden while Main Camera shows.
		zone.camera2 = Make ("Camera2", null, false);
	}
}
