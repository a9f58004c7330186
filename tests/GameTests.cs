using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each test plays the game from the start on typed commands, as a player would, and reads what it shows or stores.
public class GameTests
{
	/// <summary>
	/// Play, then the first mode at 400,430, then its first tile at 600,300, ending in scene 2,
	/// Level 1. ToLevel11 takes the mode at 1000,430 instead and reaches scene 12.
	/// </summary>
	const string ToLevel1 = "click 160 170\nclick 400 430\nclick 600 300\n";
	const string ToLevel11 = "click 160 170\nclick 1000 430\nclick 600 300\n";
	/// <summary>
	/// 700,350 falls inside the style-5 Next button drawn at 563,288 320x130.
	/// </summary>
	const string NextLevel = "enter LevelComplete\nclick 700 350\n";

	static string Play (string commands)
	{
		StringWriter output = new StringWriter ();
		Game.Run (new StringReader (commands), output);
		return output.ToString ();
	}

	// What each look printed (and the events after it), in order.
	static string[] Looks (string output)
	{
		// Everything before the first look is dropped. Each part then starts with that look's time
		// scale, so " 0," marks a frozen game and " 1," a running one.
		return output.Split (", time scale").Skip (1).ToArray ();
	}

	static string Shown (string output)
	{
		return Looks (output).Last ();
	}

	// The HUD's coins, score and best, as a look printed them.
	static string Hud (string look)
	{
		// Empty label text still gives a match, so three labels "1", "110" and "110" join to "1
		// 110 110".
		return string.Join (" ", Regex.Matches (look, "gui Label style 0 \\S+ \\S+ \"(\\d*)\"").Select (m => m.Groups [1].Value));
	}

	static float[] Truck (string output)
	{
		// The last match is taken, so a whole run yields its final state. The groups are x, the
		// whole-degree angle and the pitch, in that order.
		Match m = Regex.Matches (output, @"truck x (\S+), y \S+, angle (\d+), pitch (\S+)").Last ();
		return new[] { 1, 2, 3 }.Select (i => float.Parse (m.Groups [i].Value, CultureInfo.InvariantCulture)).ToArray ();
	}

	[Fact]
	public void PlayOpensLevelSelection ()
	{
		string output = Play ("click 160 170\nprefs\n");
		Assert.Contains ("scene 1 LevelSelection loaded", output);
		Assert.Contains ("HideBanner1 = 1", output);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage ()
	{
		Assert.Contains ("open URL https://play.google.com/store/apps/dev?id=", Play ("click 160 320\n"));
	}

	[Fact]
	public void ShareOpensTheSharePage ()
	{
		Assert.Contains ("open URL http://www.facebook.com/sharer/sharer.php?u=", Play ("click 160 470\n"));
	}

	[Fact]
	public void MusicButtonSetsThePrefsAndTheOverlaysFollow ()
	{
		// 1070,120 is the music button: one click from a fresh run turns music on and two turn it
		// off, and a level's musicOff overlay follows the stored prefs.
		string on = Play ("click 1070 120\nlook\nprefs\n");
		Assert.Contains ("object musicOff inactive", Shown (on));
		Assert.Contains ("Music = 1\nMusic On = True\nmy_music = 1", on);
		Assert.Contains ("object musicOff inactive", Shown (Play ("click 1070 120\n" + ToLevel1 + "look\n")));

		string off = Play ("click 1070 120\nclick 1070 120\nlook\nprefs\n");
		Assert.Contains ("object musicOff active", Shown (off));
		Assert.Contains ("Music = 0\nMusic On = False\nmy_music = 0", off);
		Assert.Contains ("object musicOff active", Shown (Play ("click 1070 120\nclick 1070 120\n" + ToLevel1 + "look\n")));
	}

	[Fact]
	public void SoundOffSilencesClicksAndPickups ()
	{
		// 1200,120 is the sound toggle. With sound off not even the click is reported, and a
		// second toggle brings the click sound back.
		Assert.Contains ("sound Coin", Play (ToLevel1 + "enter Coin\n"));
		string output = Play ("click 1200 120\n" + ToLevel1 + "enter Coin\nprefs\n");
		Assert.DoesNotContain ("sound", output);
		Assert.Contains ("Sound Status = False", output);
		Assert.Contains ("sound Click", Play ("click 1200 120\nclick 1200 120\n"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWhoseNoClosesItAndYesQuits ()
	{
		// Escape draws the style-14 box. 900,600 answers No and leaves no quit, while 500,600
		// answers Yes, whose quit is reported before its click sound.
		string output = Play ("key Escape\nlook\nclick 900 600\nlook\n");
		Assert.DoesNotContain ("quit", output);
		Assert.DoesNotContain ("style 14", Shown (output));
		Assert.Contains ("gui Box style 14", output);

		output = Play ("key Escape\nclick 500 600\nlook\n");
		Assert.EndsWith ("quit\nsound Click\n", output);
	}

	[Fact]
	public void ModePagesAndTheirBackButtons ()
	{
		// After Play, 700,430 opens the middle mode and 100,620 is a back button; from level
		// selection both the back button and Escape return to the menu.
		string output = Play ("click 160 170\nclick 700 430\nlook\nclick 100 620\nlook\n");
		Assert.Contains ("gui Button style 11 512,216", output);
		Assert.Contains ("gui Button style 2 576,324", Shown (output));
		Assert.EndsWith ("scene 0 Menu loaded\n", Play ("click 160 170\nclick 100 620\n"));
		Assert.EndsWith ("scene 0 Menu loaded\n", Play ("click 160 170\nkey Escape\n"));
	}

	[Fact]
	public void FirstTileOfEachModeIsOpenAndTheOthersLocked ()
	{
		// 900,300, the second tile, is locked in a fresh run: it draws a style-6 box followed by a
		// style-10 box and loads nothing.
		string output = Play ("click 160 170\nclick 400 430\nclick 900 300\nlook\n");
		Assert.Contains ("gui Box style 6 832,216 192x192 \"\"\ngui Box style 10", Shown (output));
		Assert.DoesNotContain ("scene 2", output);
		Assert.Contains ("activity indicator started\nsound Click\nscene 2 Level 1 loaded", Play (ToLevel1));
		// The first tiles of the three modes open levels 1, 6 and 11, which are scenes 2, 7 and
		// 12.
		Assert.Contains ("scene 7 Level 6 loaded", Play ("click 160 170\nclick 700 430\nclick 600 300\n"));
		Assert.Contains ("scene 12 Level 11 loaded", Play (ToLevel11));
	}

	[Fact]
	public void FinishingUnlocksOnlyTheNextLevelOfItsMode ()
	{
		// Four Next presses go from Level 1 to Level 5. The fifth LevelComplete stores nothing
		// past level5, and the later clicks reopen level selection and load its fifth tile at
		// 1090,560.
		string output = Play (ToLevel1 + NextLevel + NextLevel + NextLevel + NextLevel + "enter LevelComplete\nprefs\nclick 900 500\nclick 160 170\nclick 400 430\nclick 1090 560\n");
		Assert.Contains ("level2 = 1\nlevel3 = 1\nlevel4 = 1\nlevel5 = 1\n", output);
		Assert.DoesNotContain ("level6", output);
		Assert.EndsWith ("scene 6 Level 5 loaded\nad SDK initialised YOUR_ADMOB_APP_ID\ninterstitial requested unexpected_platform\n", output);

		output = Play (ToLevel11 + NextLevel + NextLevel + NextLevel + NextLevel + "enter LevelComplete\nlook\nprefs\n");
		Assert.Contains ("scene 16 Level 15 loaded", output);
		Assert.Contains ("gui Box style 4", Shown (output));
		// Level 15, the last of its mode, shows the style-4 complete box but no style-5 Next
		// button.
		Assert.DoesNotContain ("Button style 5", Shown (output));
		Assert.Contains ("level12 = 1\nlevel13 = 1\nlevel14 = 1\nlevel15 = 1\nSound Status", output);
	}

	[Fact]
	public void AcceleratorMovesTheTruckAndRaisesTheEnginePitchAndBrakeBacksIt ()
	{
		// Index 2 is the pitch. It returns to exactly 1 after 120 frames without the accelerator,
		// and the brake drives x below zero.
		float[] truck = Truck (Play (ToLevel1 + "hold acc 60\nlook\n"));
		Assert.True (truck [0] > 1 && truck [2] > 1);
		Assert.Equal (1, Truck (Play (ToLevel1 + "hold acc 60\nframes 120\nlook\n")) [2]);
		Assert.True (Truck (Play (ToLevel1 + "hold brake 60\nlook\n")) [0] < 0);
	}

	[Fact]
	public void EachFullTurnOverAndBackScoresTwenty ()
	{
		// One 60-frame front hold leaves the truck at 183 degrees and scores nothing. The second
		// completes a turn for 20, and the 120-frame back hold turns it back for 20 more.
		string[] looks = Looks (Play (ToLevel1 + "hold front 60\nlook\nhold front 60\nlook\nhold back 120\nlook\n"));
		Assert.Equal ("0 0 0", Hud (looks [0]));
		Assert.Contains ("angle 183", looks [0]);
		Assert.Equal ("0 20 20", Hud (looks [1]));
		Assert.Equal ("0 40 40", Hud (looks [2]));
	}

	[Fact]
	public void NitroBurnsOnlyWhileHeldWithPointsAndPushesTheTruck ()
	{
		// The style-14 box is the nitro gauge: height 225 after a 60-frame burn, unchanged once
		// released but with the flames off, 0 after a 300-frame hold, and 300 after a NitroBox.
		// The nitro sound is reported once, never counted as repeated.
		string output = Play (ToLevel1 + "hold acc 60\nhold acc,nitro 60\nlook\nframes 60\nlook\nhold nitro 300\nlook\nenter NitroBox\nlook\n");
		string[] looks = Looks (output);
		Assert.Contains ("gui Box style 14 1190,108 50x225", looks [0]);
		Assert.Contains ("object lnitro active, renderer on\nobject rnitro active, renderer on", looks [0]);
		Assert.Contains ("sound Nitro", output);
		Assert.DoesNotContain ("sound Nitro (x", output);
		Assert.Contains ("gui Box style 14 1190,108 50x225", looks [1]);
		Assert.Contains ("object lnitro active, renderer off\nobject rnitro active, renderer off", looks [1]);
		Assert.Contains ("gui Box style 14 1190,108 50x0", looks [2]);
		Assert.Contains ("renderer off", looks [2]);
		Assert.Contains ("gui Box style 14 1190,108 50x300", looks [3]);
		Assert.True (Truck (looks [1]) [0] > Truck (Play (ToLevel1 + "hold acc 120\nframes 60\nlook\n")) [0] + 0.1f);
	}

	[Fact]
	public void ControlsBurnFuelAndFuelBoxesRefillIt ()
	{
		// The style-3 bar is the fuel. It reads 315 after 300 frames of acc and 210 after 300
		// frames of three controls, and each box then adds 70, reaching 350.
		string[] looks = Looks (Play (ToLevel1 + "hold acc 300\nlook\nhold brake,front,back 300\nlook\nenter FuelBox\nlook\nenter BigFuelBox\nlook\n"));
		Assert.Contains ("gui Box style 3 51,32 315x37", looks [0]);
		Assert.Contains ("gui Box style 3 51,32 210x37", looks [1]);
		Assert.Contains ("gui Box style 3 51,32 280x37", looks [2]);
		Assert.Contains ("gui Box style 3 51,32 350x37", looks [3]);
	}

	[Fact]
	public void LowFuelWarnsAboveZeroAndAnEmptyTankEndsTheRun ()
	{
		// The fuelLess warning shows while fuel remains. At 0 it hides, time stops, and the
		// style-19 box covers the screen. From there 700,330 reloads Level 1 and 700,490 goes to
		// the menu.
		string[] looks = Looks (Play (ToLevel1 + "hold acc,brake,front,back 720\nframes 30\nlook\nhold acc,brake,front,back 60\nlook\nclick 700 330\n"));
		Assert.Contains ("object fuelLess active", looks [0]);
		Assert.DoesNotContain ("style 19", looks [0]);
		Assert.Contains ("object fuelLess inactive", looks [1]);
		Assert.Contains ("0, volume", looks [1]);
		Assert.Contains ("gui Box style 3 51,32 0x37 \"\"\ngui Box style 1 13,7 70x70 \"\"\ngui Button style 8", looks [1]);
		Assert.Contains ("gui Box style 19 0,0 1280x720", looks [1]);
		Assert.EndsWith ("sound Click\nscene 2 Level 1 loaded\nad SDK initialised YOUR_ADMOB_APP_ID\ninterstitial requested unexpected_platform\n", looks [1]);
		Assert.Contains ("scene 0 Menu, time scale 1,", Play (ToLevel1 + "hold acc,brake,front,back 800\nclick 700 490\nlook\n"));
	}

	[Fact]
	public void CoinsAndTheFinishScoreOnceAndTheBestsAreKept ()
	{
		// A coin and the finish give 110, saved as level1score and best. A lower retry of Level 1
		// keeps level1score at 110. On Level 2 a coin and a full flip make 30, and the best of 140
		// equals 110 plus 30.
		string output = Play (ToLevel1 + "enter Coin\nframes 10\nenter Fnishline\nlook\nprefs\nclick 1200 40\nclick 500 550\nenter Coin\nlook\nprefs\n" + NextLevel + "enter Coin\nhold front 120\nlook\nprefs\n");
		string[] looks = Looks (output);
		Assert.Equal ("1 110 110", Hud (looks [0]));
		Assert.Contains ("bestScore = 110\nHideBanner1 = 1\nlevel1score = 110\n", looks [0]);
		Assert.Equal ("1 10 110", Hud (looks [1]));
		Assert.Contains ("level1score = 110\n", looks [1]);
		Assert.Equal ("1 30 140", Hud (looks [2]));
		Assert.Contains ("bestScore = 140\n", looks [2]);
		Assert.Contains ("level2score = 30\n", looks [2]);
	}

	[Fact]
	public void MissionCompleteFreezesTimeAndNextLoadsTheNextLevel ()
	{
		// LevelComplete freezes time and hides the controls, and Next loads scene 3. On the next
		// complete screen, 900,500 returns to the menu with time scale 1.
		string output = Play (ToLevel1 + "enter LevelComplete\nframes 100\nlook\nclick 700 350\nlook\nenter LevelComplete\nclick 900 500\nlook\n");
		string[] looks = Looks (output);
		Assert.StartsWith (" 0,", looks [0]);
		Assert.Contains ("gui Box style 4 0,0 1280x720 \"\"\ngui Button style 5 563,288 320x130 \"\"\ngui Button style 6 384,446 320x130 \"\"\ngui Button style 7 768,446", looks [0]);
		Assert.Contains ("object accelerate inactive", looks [0]);
		Assert.Contains ("scene 3 Level 2 loaded", looks [0]);
		Assert.StartsWith (" 1,", looks [1]);
		Assert.Contains ("scene 0 Menu, time scale 1,", output);
	}

	[Fact]
	public void PauseHidesMusicAndControlsUntilResumed ()
	{
		// 1200,40 pauses, which freezes time and hides the controls and music; 650,350 resumes;
		// 900,550 on the pause screen loads the menu.
		string[] looks = Looks (Play (ToLevel1 + "click 1200 40\nlook\nclick 650 350\nlook\nclick 1200 40\nclick 900 550\n"));
		Assert.StartsWith (" 0,", looks [0]);
		Assert.Contains ("gui Box style 15 0,0 1280x720 \"\"\ngui Button style 16 512,288 320x130 \"\"\ngui Button style 17 384,490 320x130 \"\"\ngui Button style 18 768,490", looks [0]);
		Assert.Contains ("object accelerate inactive\nobject brake inactive\nobject backFlip inactive\nobject frontFlip inactive\nobject nitro inactive\nobject music inactive", looks [0]);
		Assert.StartsWith (" 1,", looks [1]);
		Assert.Contains ("object accelerate active\nobject brake active\nobject backFlip active\nobject frontFlip active\nobject nitro active\nobject music active", looks [1]);
		Assert.EndsWith ("scene 0 Menu loaded\n", looks [1]);
	}

	[Fact]
	public void CrashRemovesTheTruckAndGameMangerEndsTheRun ()
	{
		// DestroyBox replaces the truck with the explosion, wreck and wheel clones. Time keeps
		// running for 122 frames and then stops, with the style-19 screen shown. The whole run
		// shows one interstitial and one explosion sound.
		string output = Play (ToLevel1 + "enter DestroyBox\nlook\nframes 122\nlook\nframes 120\nlook\nenter Coin\nclick 700 490\nlook\n");
		string[] looks = Looks (output);
		Assert.Contains ("object explosion(Clone) active\nobject wreck(Clone) active\nobject wheelFL(Clone) active\nobject wheelFR(Clone) active\nobject wheelRL(Clone) active\nobject wheelRR(Clone) active", looks [0]);
		Assert.DoesNotContain ("object truck", looks [0]);
		Assert.DoesNotContain ("style 19", looks [0]);
		Assert.StartsWith (" 1, volume 0\n", looks [1]);
		Assert.DoesNotContain ("style 19", looks [1]);
		Assert.StartsWith (" 0, volume 0\n", looks [2]);
		Assert.Contains ("gui Box style 19 0,0 1280x720", looks [2]);
		Assert.Single (Regex.Matches (output, "interstitial shown"));
		Assert.Single (Regex.Matches (output, "sound Explosion"));
		Assert.Contains ("no truck here", looks [2]);
		Assert.Matches ("scene 0 Menu loaded\nscene 0 Menu, time scale \\S+, volume 0.4\n", output);
	}

	[Fact]
	public void EachLevelInitialisesTheAdSdkAndRequestsAnInterstitial ()
	{
		Assert.EndsWith ("scene 2 Level 1 loaded\nad SDK initialised YOUR_ADMOB_APP_ID\ninterstitial requested unexpected_platform\n", Play (ToLevel1));
	}
}
