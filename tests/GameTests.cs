/*
 * Plays the game only through Host.Do command strings such as add, run, click, key, hold, release,
 * enter, exit, set and get, then asserts on the text the host prints. That text includes drawn
 * items with their rect and alpha, sounds, ad requests, level loads and quit. Play, Get, RunUntil
 * and Alpha wrap those commands and read values out of the printed lines. Some tests also check
 * UnityEngine statics directly, such as PlayerPrefs and RenderSettings, and the Quit flag on the
 * host.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// the scripts keep statics: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the host's commands, as a player does.
// A click is handled in the next frame; the frame after shows its page.
// The screen is 1000 x 500: 开始 (500,225), 设置 (500,275), 介绍 (500,325), 退出 (500,375), 返回 (500,425).
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance of the class for each test, so each test starts with its own
	/// Host.
	/// </summary>
	readonly Host host = new Host();

	/// <summary>
	/// The output of every command is joined in order, so an assertion on the result may match text
	/// printed by any one of the commands.
	/// </summary>
	string Play(params string[] commands)
	{
		StringBuilder printed = new StringBuilder();
		foreach(string command in commands) printed.Append(host.Do(command));
		return printed.ToString();
	}

	string Get(string path)
	{
		// The reply is expected as "path = value" and index 1 is the value. A reply without " = ",
		// such as an error, throws here, which is why tests that expect a missing object use
		// Play("get ...") instead.
		return host.Do("get " + path).Trim().Split(" = ")[1];
	}

	// runs until the output holds what is looked for, or the time is up
	string RunUntil(string lookedFor, int seconds)
	{
		StringBuilder printed = new StringBuilder();
		// The text is checked only after each whole second, so the match may come from any point
		// in that last second. After `seconds` runs the loop stops anyway and returns what was
		// printed, leaving the failure to the caller's assert.
		for(int i = 0; i < seconds && !printed.ToString().Contains(lookedFor); i++) printed.Append(host.Do("run 1"));
		return printed.ToString();
	}

	// the alpha of the first item on screen that starts so
	static float Alpha(string shown, string item)
	{
		// First throws when no line starts with the item. The alpha is the number after the last
		// "a=", so "texture blackTex [0,0,1000,500] a=0.5" gives 0.5.
		string line = shown.Split('\n').First(l => l.StartsWith(item));
		return float.Parse(line.Substring(line.LastIndexOf("a=") + 2), CultureInfo.InvariantCulture);
	}

	// the start page, faded in
	string OpenMenu(string name = "Menu")
	{
		// A second name gives a fresh menu beside the first, which is how a later test reads what
		// an earlier menu saved.
		return Play("add Menu " + name, "run 2");
	}

	[Theory]
	[InlineData("300 225", "Start_Level")]
	[InlineData("500 190", "Boot_Level")]
	[InlineData("500 310", "Bonus_Level")]
	[InlineData("700 225", "End_Level")]
	public void MenuLevelButtonFadesOutAndLoadsItsLevel(string levelButton, string level)
	{
		OpenMenu();
		string choice = Play("click 500 225", "run 0.04");
		Assert.Contains("button \"\" lvlOne [220,175,160,100] a=1", choice);
		Assert.Contains("button \"返回\"", choice);
		string fading = Play("click " + levelButton, "run 0.5");
		// Precision 1 compares after rounding to one decimal. Half a second into the fade the
		// black cover is about half opaque, and the load only comes within the following second.
		Assert.Equal(0.5f, Alpha(fading, "texture blackTex [0,0,1000,500]"), 1);
		Assert.DoesNotContain("load", fading);
		Assert.Contains("load " + level, Play("run 1"));
	}

	[Fact]
	public void MenuBackGoesFromLevelChoiceToStartPage()
	{
		OpenMenu();
		Play("click 500 225", "run 0.04");
		Assert.Contains("button \"开始\"", Play("click 500 425", "run 0.04"));
	}

	[Fact]
	public void SettingsSliderChangesLayoutAndSaveStoresItForNextMenu()
	{
		OpenMenu();
		// 设置 opens settings, and the click at (100,30) opens the page with the stick sliders.
		Play("click 500 275", "run 0.04", "click 100 30", "run 0.04");
		// the size slider runs from 50 to 175 over [300,90,400,50]
		Assert.Contains("slider 112.5 [300,90,400,50]", Play("click 500 115", "run"));
		// Only this click, at (675,425), writes the values, so the size and the other two settings
		// appear in PlayerPrefs only after it.
		Assert.Contains("sound klickSound", Play("click 675 425", "run"));
		Assert.Equal(112.5f, PlayerPrefs.GetFloat("w"));
		Assert.Equal(3, PlayerPrefs.GetInt("invert_Mouse"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("灵敏度"));
		Play("click 500 275", "run 0.04", "click 350 425", "run");
		Assert.Equal("100", Get("Menu.jp.W"));
		// the height slider to its top, then the size to its largest: the stick is pulled back onto the screen
		Play("click 699 260", "run", "click 699 100", "run");
		// The stick's Y is kept so the larger stick still fits on the 500-point screen, instead of
		// taking the height slider's full value.
		Assert.Equal("325.313", Get("Menu.jp.Y"));
		OpenMenu("Menu2");
		Assert.Equal("112.5", Get("Menu2.jp.W"));
	}

	[Fact]
	public void SettingsGrassButtonSwitchesGrass()
	{
		OpenMenu();
		Assert.Contains("button \"草地启用\"", Play("click 500 275", "run 0.04"));
		Assert.Contains("button \"草地禁用\"", Play("click 500 185", "run 0.04", "run"));
		// A density of 0 is what 草地禁用 means here. The second click brings back the 草地启用 label.
		Assert.Equal("0", Get("Menu.myTerrain.detailObjectDensity"));
		Assert.Contains("button \"草地启用\"", Play("click 500 185", "run 0.04", "run"));
	}

	[Fact]
	public void CreditsShowAndEscapeGoesBackThenQuits()
	{
		OpenMenu();
		string credits = Play("click 500 325", "run 0.04");
		Assert.Contains("label \"创建\"", credits);
		Assert.Contains("label \"www.studio.example\"", credits);
		// Escape first leaves the credits for the start page and does not quit. Only a second
		// Escape, on the start page, quits, and that sets host.Quit, which also ends Program's
		// input loop.
		Assert.Contains("button \"开始\"", Play("key Escape", "run"));
		Assert.False(host.Quit);
		Assert.Contains("quit", Play("key Escape", "run"));
		Assert.True(host.Quit);
	}

	[Fact]
	public void ExitQuitsAfterItsFade()
	{
		OpenMenu();
		// Like the level buttons, exit fades before acting: there is no quit at half a second, but
		// there is one within the next second.
		Assert.DoesNotContain("quit", Play("click 500 375", "run 0.5"));
		Assert.Contains("quit", Play("run 1"));
		Assert.True(host.Quit);
	}

	[Fact]
	public void DayTurnsFlashlightOffAndNightOn()
	{
		OpenMenu();
		// On the level page, the click at (890,465) is the day switch, and its button then shows
		// dayTexOn. The click at (300,225) is the Start_Level button, and the 2 seconds let its
		// fade finish and the level load.
		Assert.Contains("button \"\" dayTexOn", Play("click 500 225", "run 0.04", "click 890 465", "run 0.04", "run"));
		Play("click 300 225", "run 2", "add SetJoysticks");
		Assert.Equal("false", Get("SetJoysticks.flashlight.enabled"));
		Assert.Equal(1f, RenderSettings.ambientLight.r);
		Assert.Equal("skyD", RenderSettings.skybox.name);
		// the standard layout: x and y a quarter, w a fifth of the screen's height
		Assert.Equal("75,75,100,100", Get("SetJoysticks.leftStick.pixelInset"));
		Assert.Equal("775,25,200,200", Get("SetJoysticks.backR.pixelInset"));

		// This time the day switch is not pressed, so Start_Level comes up at night: the
		// flashlight is on, ambient red is 0 and the sky is skyN.
		OpenMenu();
		Play("click 500 225", "run 0.04", "click 300 225", "run 2", "add SetJoysticks");
		Assert.Equal("true", Get("SetJoysticks.flashlight.enabled"));
		Assert.Equal(0f, RenderSettings.ambientLight.r);
		Assert.Equal("skyN", RenderSettings.skybox.name);
	}

	[Fact]
	public void JoystickLayoutFallsBackToStandardWhenNothingWasSaved()
	{
		OpenMenu();
		string controls = Play("click 500 275", "run 0.04", "click 100 30", "run 0.04");
		// With nothing in PlayerPrefs, the sliders show the standard values 100, 125 and 0.3
		// rather than the zeros that unset keys read as.
		Assert.Contains("slider 100 [300,90,400,50]", controls);
		Assert.Contains("slider 125 [300,170,400,50]", controls);
		Assert.Contains("slider 0.3 [300,330,400,50]", controls);
	}

	[Fact]
	public void EveryLevelIsOpenWithNothingSaved()
	{
		OpenMenu();
		string choice = Play("click 500 225", "run 0.04");
		Assert.Contains("button \"\" lvlTwo ", choice);
		Assert.Contains("button \"\" bonus ", choice);
		Assert.Contains("button \"\" end ", choice);
		// "ocked" matches both Locked and locked, so no lock of any kind is drawn.
		Assert.DoesNotContain("ocked", choice);
	}

	[Fact]
	public void PaperIsTakenFadesInAndOutAndIsGone()
	{
		// The first run lets the script start before the player enters its trigger and holds 使用.
		// The pick-up then happens in the next frame.
		Play("add Papers", "run", "enter Papers", "hold 使用");
		Assert.Contains("sound myAudio", Play("run"));
		Assert.Equal("false", Get("Papers.myObject.renderer.enabled"));
		Assert.Equal(0.5f, Alpha(Play("run 0.5"), "label \"[1/3] 无用的文件\" [0,0,1000,600]"), 2);
		// The label's alpha keeps rising past 1, reaching about 2.5 at 2.5 seconds.
		Assert.Equal(2.5f, Alpha(Play("run 2"), "label \"[1/3] 无用的文件\""), 1);
		Assert.InRange(Alpha(Play("run 1"), "label \"[1/3] 无用的文件\""), 0.4f, 0.6f);
		// After it falls back, nothing is drawn, and the object itself is gone.
		Assert.Equal("(nothing shown)\n", Play("run 1"));
		Assert.StartsWith("error: no object Papers", Play("get Papers.counter"));
	}

	[Fact]
	public void PickUpNeedsTriggerButtonAndVisibleObject()
	{
		// A pick-up needs all three at once: the player inside the trigger, 使用 held, and the
		// renderer visible. Each step below leaves one of them out.
		Play("add Papers", "run", "hold 使用");
		Assert.DoesNotContain("sound", Play("run"));
		Play("release 使用", "enter Papers");
		Assert.DoesNotContain("sound", Play("run"));
		Play("set Papers.myObject.renderer.isVisible false", "hold 使用");
		Assert.DoesNotContain("sound", Play("run"));
		// Leaving the trigger stops the pick-up even though the button is held and the object is
		// visible. Entering again with 使用 still held is enough.
		Play("set Papers.myObject.renderer.isVisible true", "exit Papers");
		Assert.DoesNotContain("sound", Play("run"));
		Assert.Contains("sound myAudio", Play("enter Papers", "run"));
	}

	[Fact]
	public void CrystalsTakenAndPlacedThenTheEndingSavesAndLoadsVictory()
	{
		Play("add DiamondEnde");
		for(int i = 0; i < 5; i++) Play("add DiamonAufheben C" + i, "add DiamondPlace P" + i);
		Play("run", "hold 使用");
		Assert.Contains("label \"[1/5] 神秘的红水晶\"", Play("enter C0", "run 0.5"));
		Assert.Contains("label \"[0/4] 神秘的红水晶\"", Play("enter P0", "run 0.5"));
		Assert.Equal("true", Get("P0.myDiamond.renderer.enabled"));
		for(int i = 1; i < 5; i++) Play("enter C" + i, "run", "enter P" + i, "run");
		// MaxDiamond counts down once for each placed crystal, so it reaches 0 after all five.
		Assert.Equal("0", Get("DiamondEnde.diamondBase.MaxDiamond"));
		// There is no load for 19 seconds after the last crystal. By then completion is already
		// saved as 33, and the fade and the load to 胜利 come within the next 2 seconds.
		Assert.DoesNotContain("load", Play("run 19"));
		Assert.Equal(33, PlayerPrefs.GetInt("完成"));
		string end = Play("run 2");
		Assert.Contains("texture blackTex", end);
		Assert.Contains("load 胜利", end);
	}

	[Fact]
	public void CrystalIsNotPlacedWithNoneInHand()
	{
		Play("add DiamondPlace", "run", "enter DiamondPlace", "hold 使用");
		Assert.DoesNotContain("sound", Play("run 1"));
		// With no crystal in hand, placing changes nothing: the counter stays 0 and the place's
		// crystal stays hidden.
		Assert.Equal("0", Get("DiamondPlace.diamondBase.DiamondCounter"));
		Assert.Equal("false", Get("DiamondPlace.myDiamond.renderer.enabled"));
	}

	[Fact]
	public void GhostClosesInAndItsKillLoadsGameOver()
	{
		Play("add GeistKI", "set GeistKI.playerPos Walk", "set GeistKI.transform.position 30,0,30", "run");
		Assert.Equal("false", Get("Walk.IsDead"));
		// 1500 seconds is only an upper bound. RunUntil stops in the first second that prints a
		// load.
		string hunt = RunUntil("load", 1500);
		Assert.Contains("sound teleportSound", hunt);
		Assert.Contains("sound shockSnd endClip", hunt);
		Assert.Contains("texture blackTex", hunt);
		Assert.Contains("load GameOver", hunt);
	}

	[Fact]
	public void DollEnragesGhostAndItsKillLoadsBonusLevel()
	{
		Play("add Puppe", "set GeistKI.playerPos Walk", "set GeistKI.transform.position 30,0,30", "run", "enter Puppe", "hold 使用");
		Assert.Contains("sound waldSnd", Play("run"));
		// Taking the doll raises rageState to about 550 and sets the ghost's mode to 0.
		Assert.InRange(float.Parse(Get("GeistKI.rageState"), CultureInfo.InvariantCulture), 550, 551);
		Assert.Equal("0", Get("GeistKI.mode"));
		Assert.Contains("label \"???\"", Play("run 1"));
		Assert.Contains("load Bonus_Level", RunUntil("load", 300));
	}

	[Fact]
	public void WalkingPlaysGrassThenWoodFootstepsAndEscapeLoadsMenu()
	{
		Play("add SoundTrigger", "run", "set Walk.playerController.velocity 1,0,0");
		Assert.Contains("sound laufenSound walkingSound[", Play("set Walk.camAnimationPos.localPosition 0.1,0,0", "run"));
		Assert.Contains("sound laufenSound walkingWoodSound[", Play("enter SoundTrigger", "set Walk.camAnimationPos.localPosition -0.1,0,0", "run"));
		Assert.Contains("sound laufenSound walkingSound[", Play("exit SoundTrigger", "set Walk.camAnimationPos.localPosition 0.1,0,0", "run"));
		// Each run flips the sign of camAnimationPos x. A step sound follows a flip only while the
		// velocity is not zero, and it is wood inside SoundTrigger and grass outside it.
		Assert.DoesNotContain("sound", Play("set Walk.playerController.velocity 0,0,0", "set Walk.camAnimationPos.localPosition -0.1,0,0", "run"));
		Assert.Contains("load Menu", Play("key Escape", "run"));
	}

	[Fact]
	public void DeadPlayerFieldOfViewWidens()
	{
		Play("add Walk", "run", "set Walk.IsDead true", "run 1");
		Assert.Equal("75", Get("Walk.cam.fieldOfView"));
		// While dead, Escape does not go back to the menu.
		Assert.DoesNotContain("load", Play("key Escape", "run"));
	}

	[Fact]
	public void GameOverFadesInAndOutThenLoadsMenu()
	{
		Play("add GameOver_Level");
		// The label's alpha is 0.5 at 2.6 seconds. There is no load up to 7 seconds, and the menu
		// loads by 9.
		Assert.Contains("label \"游戏结束\" [0,0,1000,500] a=0.5", Play("run 2.6"));
		Assert.DoesNotContain("load", Play("run 4.4"));
		Assert.Contains("load Menu", Play("run 2"));
	}

	[Fact]
	public void ThanksInsteadOfGameOver()
	{
		Assert.Contains("label \"感谢游戏\"", Play("add GameOver_Level", "set GameOver_Level.gameOver false", "run 2"));
	}

	[Fact]
	public void BlackOverlayFadesAndGoes()
	{
		Play("add Einblenden");
		Assert.Contains("texture blackTex [0,0,1000,500] a=0.5", Play("run 1"));
		// The cover is half transparent after 1 second and gone by 2.1 seconds, when the object is
		// destroyed as well.
		Assert.Equal("(nothing shown)\n", Play("run 1.1"));
		Assert.StartsWith("error: no object Einblenden", Play("get Einblenden.counter"));
	}

	[Fact]
	public void GoBootLevelFadesToBlackAndLoadsBootLevel()
	{
		Play("add GoBootLevel");
		Assert.Equal("(nothing shown)\n", Play("run"));
		Assert.Contains("texture blackTex [0,0,1000,500] a=0.5", Play("enter GoBootLevel", "run 0.5"));
		// Entering the trigger moves the ghost far away, to −1000 on each axis, while the fade
		// runs.
		Assert.Equal("-1000,-1000,-1000", Get("GoBootLevel.ghost.position"));
		Assert.Contains("load Boot_Level", Play("run 1"));
	}

	[Fact]
	public void BoatPartsAreTakenAndTheBoatLeavesWithAll()
	{
		string[] names = { "柴油", "钥匙", "油", "火花塞" };
		Play("add Boot_Trigger");
		for(int i = 0; i < 4; i++) Play("add Boot_Aufheben P" + i, "set P" + i + ".id " + i);
		Play("run", "hold 使用");
		for(int i = 0; i < 4; i++)
		{
			// Each part's id picks its name in this order. Its line shows [  ] while it is being
			// taken and [X] a second later.
			Assert.Contains("label \"[  ] " + names[i] + "\"", Play("enter P" + i, "run 0.5"));
			Assert.Contains("label \"[X] " + names[i] + "\"", Play("run 1"));
		}
		string leaving = Play("enter Boot_Trigger", "run 1");
		Assert.Contains("texture blackTex", leaving);
		Assert.Equal("-1000,-1000,-1000", Get("Boot_Trigger.ghost.position"));
		Assert.Contains("load End_Level", Play("run 1.5"));
	}

	[Fact]
	public void BoatNamesWhatIsStillMissing()
	{
		Play("add Boot_Trigger", "run");
		string[,] cases = {
			{ "false", "false", "false", "我需要油，柴油和火花塞" },
			{ "false", "true", "true", "我需要油" },
			{ "true", "false", "true", "我需要柴油" },
			{ "true", "true", "false", "我需要火花塞" },
			{ "false", "false", "true", "我需要油和柴油" },
			{ "false", "true", "false", "我需要油和火花塞" },
			{ "true", "false", "false", "我需要柴油和火花塞" },
		};
		for(int i = 0; i < cases.GetLength(0); i++)
		{
			// The columns are Oil, Diesel and Plug, and the message names each part whose flag is
			// false. For example, false/true/true gives 我需要油.
			Play("set Boot_Trigger.bootBase.Oil " + cases[i, 0], "set Boot_Trigger.bootBase.Diesel " + cases[i, 1], "set Boot_Trigger.bootBase.Plug " + cases[i, 2]);
			Assert.Contains("label \"" + cases[i, 3] + "\"", Play("enter Boot_Trigger", "run 1"));
			// while it shows, the trigger does not react again; it is ready once faded
			Play("run 7.5");
			Assert.Equal("false", Get("Boot_Trigger.isActive"));
		}
	}

	[Fact]
	public void DoorsStayShutWithoutKeyAndOpenWithIt()
	{
		foreach(string door in new[] { "Boot_OpenDoor", "IronDoor_open" })
		{
			Play("add " + door, "run", "hold 使用");
			Assert.Contains("sound audioSource clipA", Play("enter " + door, "run"));
			Assert.Equal("false", Get(door + ".isOpen"));
			Play("set " + door + ".bootBase.Key true");
			Assert.Contains("sound audioSource clipB", Play("enter " + door, "run"));
			Assert.Equal("true", Get(door + ".isOpen"));
			Assert.DoesNotContain("sound", Play("enter " + door, "run"));
			// Releasing the button here makes the next door start from a fresh hold.
			Play("release 使用");
		}
	}

	[Fact]
	public void RandomDestroyRemovesOneOfTwoAndItself()
	{
		Play("add Boot_RandomDestroy", "run");
		bool aGone = Play("get a.name").StartsWith("error");
		bool bGone = Play("get b.name").StartsWith("error");
		// Not equal means exactly one of the two was destroyed, whichever the random pick chose.
		Assert.NotEqual(aGone, bGone);
		Assert.StartsWith("error: no object Boot_RandomDestroy", Play("get Boot_RandomDestroy.a"));
	}

	[Fact]
	public void StartUnnormalSavesBonusHidesBoatAndMovesPlayer()
	{
		Play("add StartUnnormal", "set StartUnnormal.bonusBase.StartUnnormal true", "set StartUnnormal.transform.position 5,0,7", "run");
		Assert.Equal(33, PlayerPrefs.GetInt("level_Bonus"));
		Assert.Equal("false", Get("boot.renderer.enabled"));
		// StartUnnormal destroys itself, so the player is read by its own object name, not through
		// the script.
		Assert.Equal("5,0,7", Get("player.transform.position"));
		Assert.StartsWith("error: no object StartUnnormal", Play("get StartUnnormal.player"));

		// without the flag the level starts as usual
		Play("add StartUnnormal Normal", "set Normal.bonusBase.StartUnnormal false", "set Normal.transform.position 5,0,7", "run");
		Assert.Equal("true", Get("Normal.boot.renderer.enabled"));
		// Without the flag the boat stays shown and the player stays at the origin.
		Assert.Equal("0,0,0", Get("Normal.player.position"));
	}

	[Fact]
	public void TestAdAsksForOneInterstitialOnce()
	{
		string shown = Play("add TestAd", "run 1");
		// Single with a predicate passes only when exactly one printed line is the ad request.
		Assert.Single(shown.Split('\n'), line => line == "ad interstitial");
	}
}
