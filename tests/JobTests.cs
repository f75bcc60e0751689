using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The jobs of shared/jobs.md, played through the start's scenes with its tap, hit and wait.</summary>
public class JobTests
{
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Parallel runs are
	/// turned off for the assembly because Console, PlayerPrefs, Time and Engine are all static.
	/// DeleteAll empties only the in-memory prefs; the file changes only when a script calls Save.
	/// </summary>
	public JobTests ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
	}

	/// <summary>
	/// Goes through GameObject.Find, so an object under an inactive parent counts as not shown.
	/// </summary>
	static bool Shown (string name) => GameObject.Find (name) != null;

	/// <summary>
	/// Names come in creation order, so an expected array is checked for order as well.
	/// </summary>
	static string[] Visible (string prefix) =>
		Engine.Objects.Where (o => o.activeInHierarchy && o.name.StartsWith (prefix)).Select (o => o.name).ToArray ();

	static T Component<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	/// <summary>
	/// Null while FailDialogue is hidden, because Find sees FailMessage only when its parent is
	/// active.
	/// </summary>
	static string Message => GameObject.Find ("FailMessage")?.GetComponent<Text> ().text;

	/// <summary>
	/// Road and WaterOcean share one Life object, so reading it through Road also covers a water
	/// hit.
	/// </summary>
	static float Life => Component<RoadCollision> ("Road").LifeObject.transform.localScale.x;

	/// <summary>
	/// The Level pref is written before the scene loads, so the gameplay scripts read the chosen
	/// level.
	/// </summary>
	static void Ride (int level)
	{
		PlayerPrefs.SetInt ("Level", level);
		Game.Start ("GamePlay");
	}

	static void TapOk () => Game.Tap ("GameController", "ObjectiveDialogueOk_Button_Click");

	static void NoRating () => Game.Tap ("LevelCompleteScript", "RateDialogNoButton_NoButton_OnClickListener");

	[Fact]
	public void HomePlayShowsLoadingAndThePauseAdThenTheInterstitialAndLevelSelection ()
	{
		Game.Start ("Home");
		Game.Tap ("MainMenu", "PlayButton_OnClickListener");
		Assert.True (Shown ("Loading"));
		Assert.Contains ("ad: pause ad", output.ToString ());
		// 0.3 s is still too early and 0.5 s is past the delay, so the move to LevelSelection, and
		// the interstitial with it, falls between the two.
		Game.Wait (0.3f);
		Assert.Equal ("Home", Engine.Scene);
		Assert.DoesNotContain ("ad: interstitial", output.ToString ());
		Game.Wait (0.2f);
		Assert.Equal ("LevelSelection", Engine.Scene);
		Assert.Contains ("ad: interstitial", output.ToString ());
	}

	[Fact]
	public void HomeOpensItsLinksAndTheExitDialogQuitsOrHides ()
	{
		// HasQuit is static, so it is cleared in case another test quit first.
		Engine.HasQuit = false;
		Game.Start ("Home");
		Game.Tap ("MainMenu", "MoreButton_OnClickListener");
		Game.Tap ("MainMenu", "FeedbackButton_OnClickListener");
		Game.Tap ("MainMenu", "Privacy");
		Assert.Contains ("open " + AdNetwork.moreAppsLink (), output.ToString ());
		Assert.Contains ("open mailto:feedback@studio.example?subject=Feedback", output.ToString ());
		Assert.Contains ("open http://studio.example/privacy.html", output.ToString ());
		// The exit button shows the dialog through its Inspector binding.
		var exitDialog = Component<MainMenu> ("MainMenu").exitDialog;
		exitDialog.SetActive (true);
		Game.Tap ("MainMenu", "Exit_NoButton_OnClickListener");
		Assert.False (exitDialog.activeSelf);
		Assert.False (Engine.HasQuit);
		Game.Tap ("MainMenu", "Exit_YesButton_OnClickListener");
		Assert.True (Engine.HasQuit);
	}

	[Fact]
	public void BrowsingWrapsPastTheLastBikeAndStopsAtTheFirst ()
	{
		Game.Start ("MAinMenu");
		// Prev on the first bike stays put, while Next past the last one (yellow, index 4) goes
		// back to red.
		Game.Tap ("CarSelection", "SelectPrev");
		Assert.Equal (new [] { "Motorcycle_red" }, Visible ("Motorcycle_"));
		Game.Tap ("CarSelection", "SelectNext");
		Assert.Equal (new [] { "Motorcycle_green" }, Visible ("Motorcycle_"));
		Game.Tap ("CarSelection", "SelectPrev");
		Assert.Equal (new [] { "Motorcycle_red" }, Visible ("Motorcycle_"));
		for (int i = 0; i < 4; i++)
			Game.Tap ("CarSelection", "SelectNext");
		Assert.Equal (new [] { "Motorcycle_yellow" }, Visible ("Motorcycle_"));
		Game.Tap ("CarSelection", "SelectNext");
		Assert.Equal (new [] { "Motorcycle_red" }, Visible ("Motorcycle_"));
	}

	[Fact]
	public void PlayStoresTheShownBikeAndLoadsLevelSelectionAfterTheDelay ()
	{
		Game.Start ("MAinMenu");
		Game.Tap ("CarSelection", "SelectNext");
		Game.Tap ("CarSelection", "PlayBtn");
		// The pref holds the name of the bike object that is shown, here the second one, green.
		Assert.Equal ("Motorcycle_green", PlayerPrefs.GetString ("SelectedCArs"));
		Assert.True (Shown ("Loading"));
		// The load falls between 0.5 s and 0.7 s after the tap.
		Game.Wait (0.5f);
		Assert.Equal ("MAinMenu", Engine.Scene);
		Game.Wait (0.2f);
		Assert.Equal ("LevelSelection", Engine.Scene);
		// Play on this screen prints no banner-hiding call.
		Assert.DoesNotContain ("ad: banner hidden", output.ToString ());
	}

	[Fact]
	public void ModesSetTheirFlagShowLoadingAndLoadLevelSelectionAndBackReloads ()
	{
		// Each mode is paired with the expected (UseSteerr, UseAccel) values; Goes_Butten sets
		// neither of them.
		foreach (var (mode, steer, accel) in new [] { ("Goes_Free_Mode", true, false), ("Goes_Career_Mode", false, true), ("Goes_Butten", false, false) }) {
			// The flags are static, so they are reset before each mode.
			CarSelectionScript.UseSteerr = CarSelectionScript.UseAccel = false;
			Game.Start ("MAinMenu");
			// The tap in two halves, to see the loading image before the frame ends.
			GameObject.Find ("CarSelection").SendMessage (mode);
			Assert.True (Shown ("Loading"));
			Engine.EndFrame ();
			Assert.Equal ("LevelSelection", Engine.Scene);
			Assert.Equal ((steer, accel), (CarSelectionScript.UseSteerr, CarSelectionScript.UseAccel));
		}
		// Back reloads the scene, so the first bike shows again even after a Next.
		Game.Start ("MAinMenu");
		Game.Tap ("CarSelection", "SelectNext");
		Game.Tap ("CarSelection", "Back_Btn");
		Assert.Equal (new [] { "Motorcycle_red" }, Visible ("Motorcycle_"));
	}

	[Fact]
	public void LevelSelectionOpensLevelOneAloneOnANewInstall ()
	{
		Game.Start ("LevelSelection");
		// Range(2, 9) gives Lock2 to Lock10, so only level 1 is open.
		Assert.Equal (Enumerable.Range (2, 9).Select (i => "Lock" + i), Visible ("Lock"));
		// Level 2 is still locked: the tap changes neither the scene nor the Level pref, which
		// reads 0, as GetInt gives for a missing key.
		Game.Tap ("LevelSelection", "LevelButton_OnClickListener", 2);
		Assert.Equal ("LevelSelection", Engine.Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
		Game.Tap ("LevelSelection", "LevelButton_OnClickListener", 1);
		Assert.Equal ("GamePlay", Engine.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void TheChosenBikeColoursBodyAndHelmetAndAnUnknownOneLeavesThem ()
	{
		// Reads MotoBody's two textures first, then Rider's one.
		string[] Textures () => new [] { "MotoBody", "Rider" }.SelectMany (n => Component<Renderer> (n).materials).Select (m => m.mainTexture.name).ToArray ();
		foreach (var colour in new [] { "red", "green", "blue", "orange", "yellow" }) {
			PlayerPrefs.SetString ("SelectedCArs", "Motorcycle_" + colour);
			Ride (1);
			Assert.Equal (new [] { colour, colour, "helmet_" + colour }, Textures ());
		}
		// A colour with no matching texture leaves the scene's default materials in place.
		PlayerPrefs.SetString ("SelectedCArs", "Motorcycle_pink");
		Ride (1);
		Assert.Equal (new [] { "bike_body", "bike_tank", "helmet" }, Textures ());
	}

	[Fact]
	public void TheTutorialShowsOnceThenTheObjectiveThenTheHudAndControls ()
	{
		Ride (1);
		Assert.True (Shown ("Tutorial"));
		Assert.False (Shown ("ObjectiveDialogue"));
		Game.Tap ("GameController", "TutorialCancel_Button_Click");
		Assert.False (Shown ("Tutorial"));
		Assert.True (Shown ("ObjectiveDialogue"));
		TapOk ();
		Assert.False (Shown ("ObjectiveDialogue"));
		Assert.True (Shown ("MapCam") && Shown ("MAinCanvas") && Shown ("BikeCanvas"));
		// Loading the level a second time skips the tutorial, so whatever marks it as seen has to
		// outlive the reload.
		Ride (1);
		Assert.False (Shown ("Tutorial"));
		Assert.True (Shown ("ObjectiveDialogue"));
	}

	[Fact]
	public void EachLevelSetsItsTargetBarrierSkyRainAndMinutes ()
	{
		// Worked example: level 1 has 2 minutes, so after one frame the timer reads 1 : 59; level
		// 4 has 4 minutes and reads 3 : 59.
		var minutes = new [] { 2, 3, 3, 4, 4, 5, 5, 5, 5, 5 };
		var skies = new [] { "sky_day", "sk2_cloud", "sk3_blue", "sk1", "sk3", "sk2_cloud", "sky_day", "sk3_blue", "sky_day", "sk2_cloud" };
		for (int level = 1; level <= 10; level++) {
			Ride (level);
			TapOk ();
			// One frame after OK is enough for the targets, sky, rain and timer that are checked
			// below.
			Game.Wait (Engine.FrameSeconds);
			var targets = Component<LevelObjectivesManager> ("LevelObjectivesManager").Level_Objectives;
			Assert.Equal (new [] { "Target" + level }, targets.Where (t => t.activeSelf).Select (t => t.name));
			// The barrier target shows from level 5 on; rain shows only on levels 2, 6 and 10.
			Assert.Equal (level >= 5, Shown ("BarriorInside"));
			Assert.Equal (skies [level - 1], RenderSettings.skybox.name);
			Assert.Equal (level == 2 || level == 6 || level == 10, Shown ("Rain"));
			Assert.Equal (minutes [level - 1] - 1 + " : 59", Component<Text> ("Timer").text);
		}
	}

	[Fact]
	public void PauseHoldsTimeUntilResumeAndHomeOrRestartRunTimeAgain ()
	{
		Ride (1);
		TapOk ();
		Game.Wait (Engine.FrameSeconds);
		Game.Tap ("GameController", "PauseAction");
		Assert.True (Shown ("PauseDialogue"));
		Assert.False (Shown ("BikeCanvas"));
		// With timeScale at 0 the stub's deltaTime is 0, so two seconds of frames leave the timer
		// at 1 : 59.
		Game.Wait (2);
		Assert.Equal ("1 : 59", Component<Text> ("Timer").text);
		Game.Tap ("GameController", "Resume");
		Assert.False (Shown ("PauseDialogue"));
		Assert.True (Shown ("BikeCanvas"));
		// 1.1 s is more than one full second of frames, which moves the timer on to 1 : 58.
		Game.Wait (1.1f);
		Assert.Equal ("1 : 58", Component<Text> ("Timer").text);
		// Both pause buttons have to put timeScale back to 1, or the reloaded scene would start
		// with a deltaTime of 0.
		foreach (var (button, scene) in new [] { ("Refresh", "GamePlay"), ("LoadHome", "Home") }) {
			Game.Tap ("GameController", "PauseAction");
			Assert.Equal (0, Time.timeScale);
			Game.Tap ("GameController", button);
			Assert.Equal (scene, Engine.Scene);
			Assert.Equal (1, Time.timeScale);
		}
	}

	[Fact]
	public void TrafficOrAnimalStopsAndCrashesThenTheResultIsGameOver ()
	{
		// Truck is tagged traffic and Cow is tagged Animals; a hit on either is expected to stop
		// its mover and its animation.
		foreach (var mover in new [] { "Truck", "Cow" }) {
			Ride (1);
			Game.Hit ("Bike", mover);
			Assert.False (Component<hoMove> (mover).moving);
			Assert.False (Component<Animation> (mover).isPlaying);
			Assert.Equal ("You Crashed!!!", Message);
			// The result scene loads between 2.9 s and 3.1 s after the crash.
			Game.Wait (2.9f);
			Assert.Equal ("GamePlay", Engine.Scene);
			Game.Wait (0.2f);
			Assert.Equal ("LevelComplete", Engine.Scene);
		}
		// Declining the rate prompt reveals the result dialogue, here in its game-over form.
		NoRating ();
		Assert.True (Shown ("GameOverText"));
		Assert.False (Shown ("CompleteText") || Shown ("NextButton") || Shown ("TimesUpText"));
	}

	[Fact]
	public void WaterFailsTheLevel ()
	{
		Ride (1);
		Game.Hit ("Bike", "WaterOcean");
		Assert.Equal ("You Failed!!!", Message);
		Game.Wait (3.1f);
		// GameOver is the LevelEnd value for a failed run; a completed run stores complete.
		Assert.Equal ("GameOver", PlayerPrefs.GetString ("LevelEnd"));
		Assert.Equal ("LevelComplete", Engine.Scene);
	}

	[Fact]
	public void EachCargoPieceCountsOnceAndTheLevelsCountFails ()
	{
		// For each level, the life one cargo piece takes and the number of pieces that fails the
		// level. Level 1 loses 0.14 a piece and fails on the seventh; level 5 loses 0.25 and fails
		// on the fourth.
		var steps = new [] { 0.14f, 0.2f, 0.16f, 0.2f, 0.25f, 0.2f, 0.14f, 0.16f, 0.2f, 0.14f };
		var counts = new [] { 7, 5, 6, 5, 4, 5, 7, 6, 5, 7 };
		for (int level = 1; level <= 10; level++) {
			Ride (level);
			// The same piece hit twice costs life only once, since 1 minus a single step is
			// expected after both hits.
			Game.Hit ("Road", "Cargo1");
			Game.Hit ("Road", "Cargo1");
			Assert.False (Component<Renderer> ("Cargo1").enabled);
			// Compared to 4 decimal places, because the steps are floats.
			Assert.Equal (1 - steps [level - 1], Life, 4);
			for (int piece = 2; piece < counts [level - 1]; piece++)
				Game.Hit ("Road", "Cargo" + piece);
			Assert.Null (Message);
			Game.Hit ("Road", "Cargo" + counts [level - 1]);
			Assert.Equal ("You Crashed!!!", Message);
		}
	}

	[Fact]
	public void BikeFailuresShrinkLifeWhileTheHudShowsAndTheThirdFails ()
	{
		Ride (1);
		// Before OK the HUD is hidden, and the failure leaves life at 1.
		Game.Tap ("GameController", "BikeFailure");
		Assert.Equal (1, Life);
		TapOk ();
		Game.Tap ("GameController", "BikeFailure");
		// One failure while the HUD shows leaves 0.66.
		Assert.Equal (0.66f, Life, 4);
		Assert.Null (Message);
		Game.Tap ("GameController", "BikeFailure");
		Assert.Equal ("You Crashed!!!", Message);
	}

	[Fact]
	public void TheTimerRunsOutToTimesUpAndTheResultShowsIt ()
	{
		Ride (1);
		TapOk ();
		// Two minutes less 119 seconds leaves 0 : 1; one more second ends the level with Time's
		// Up.
		Game.Wait (119);
		Assert.Equal ("0 : 1", Component<Text> ("Timer").text);
		Game.Wait (1);
		Assert.Equal ("Time's Up", Message);
		Game.Wait (3.1f);
		NoRating ();
		Assert.True (Shown ("TimesUpText") && Shown ("GameOverText"));
	}

	[Fact]
	public void ReachingTheTargetCompletesTheLevelAndUnlocksTheNext ()
	{
		// Going through LevelSelection sets the unlock pref to 1 and Level to 1, as on a new
		// install.
		Game.Start ("LevelSelection");
		Game.Tap ("LevelSelection", "LevelButton_OnClickListener", 1);
		Game.Hit ("Bike", "Target1");
		Assert.False (Component<Renderer> ("Target1").enabled);
		Assert.False (Shown ("Target1Marker"));
		// Reaching the target makes the bike's Rigidbody kinematic.
		Assert.True (Component<Rigidbody> ("Bike").isKinematic);
		Assert.Equal ("Mission Completed.\nExcellent Rider!!!", Message);
		// The result loads between 3.9 s and 4.1 s, a second later than after a crash.
		Game.Wait (3.9f);
		Assert.Equal ("GamePlay", Engine.Scene);
		Game.Wait (0.2f);
		Assert.Equal ("complete", PlayerPrefs.GetString ("LevelEnd"));
		NoRating ();
		Assert.True (Shown ("CompleteText") && Shown ("NextButton"));
		Assert.False (Shown ("GameOverText"));
		Game.Tap ("LevelCompleteScript", "NextButton_OnClickListener");
		// Range(3, 8) is Lock3 to Lock10, so completing level 1 opened level 2.
		Assert.Equal (Enumerable.Range (3, 8).Select (i => "Lock" + i), Visible ("Lock"));
	}

	[Fact]
	public void TheGateOpensOnceFromLevelFiveAndShowsThatLevelsNextTarget ()
	{
		for (int level = 5; level <= 10; level++) {
			Ride (level);
			// Read before the hit: six hidden Sphere targets, one for each level from 5 to 10.
			var nextTargets = Component<LevelObjectives> ("BarriorInside").NextLevels_BArrior;
			Game.Hit ("Bike", "BarriorInside");
			Assert.True (Component<Animation> ("gate1").isPlaying && Component<Animation> ("gate2").isPlaying);
			Assert.False (Component<BoxCollider> ("barrior").enabled || Component<BoxCollider> ("BarriorInside").enabled);
			Assert.False (Shown ("BarriorInsideMarker"));
			// The hit shows only the sphere at index level minus 5: the first for level 5, the
			// last for level 10.
			Assert.Equal (new [] { nextTargets [level - 5] }, nextTargets.Where (t => t.activeSelf));
			Assert.Null (Message);
		}
		// The gate hit leaves the level unfinished; hitting the Sphere it revealed completes it.
		Game.Hit ("Bike", "Sphere");
		Assert.False (Component<SphereCollider> ("Sphere").enabled);
		Assert.Equal ("Mission Completed.\nExcellent Rider!!!", Message);
	}

	[Fact]
	public void OnlyCompletingTheHighestUnlockedLevelUnlocksAndNotPastTen ()
	{
		// Each case must leave unlocking_no_pref unchanged: completing level 2 below the highest
		// open level 3, failing level 3, and completing level 10, the last level.
		foreach (var (unlocked, level, end) in new [] { (3, 2, "complete"), (3, 3, "GameOver"), (10, 10, "complete") }) {
			PlayerPrefs.SetInt ("unlocking_no_pref", unlocked);
			PlayerPrefs.SetInt ("Level", level);
			PlayerPrefs.SetString ("LevelEnd", end);
			Game.Start ("LevelComplete");
			Assert.Equal (unlocked, PlayerPrefs.GetInt ("unlocking_no_pref"));
		}
	}

	[Fact]
	public void TheRatePromptReturnsUntilYes ()
	{
		// The prompt opens over a hidden result dialogue. No hides it for this visit only, while
		// after Yes opens the store link it stays away on later visits.
		Game.Start ("LevelComplete");
		Assert.True (Shown ("RateDialog"));
		Assert.False (Shown ("Dialogue"));
		NoRating ();
		Assert.False (Shown ("RateDialog"));
		Assert.True (Shown ("Dialogue"));
		Game.Start ("LevelComplete");
		Game.Tap ("LevelCompleteScript", "RateDialogYesButton_YesButton_OnClickListener");
		Assert.Contains ("open " + AdNetwork.rateUsLink (), output.ToString ());
		Assert.False (Shown ("RateDialog"));
		Game.Start ("LevelComplete");
		Assert.False (Shown ("RateDialog"));
		Assert.True (Shown ("Dialogue"));
	}

	[Fact]
	public void ResultButtonsLoadHomeOrGamePlayAndThePopUpOpensTheStore ()
	{
		// Retry reloads GamePlay, which reads the Level pref, so a level is set first.
		PlayerPrefs.SetInt ("Level", 1);
		foreach (var (button, scene) in new [] { ("homeButton_OnClickListener", "Home"), ("RefreshButton_OnClickListener", "GamePlay") }) {
			Game.Start ("LevelComplete");
			Game.Tap ("LevelCompleteScript", button);
			Assert.Equal (scene, Engine.Scene);
		}
		Game.Start ("LevelComplete");
		// PopUpButton opens the same rate link as the Yes button.
		Game.Tap ("LevelCompleteScript", "PopUpButton");
		Assert.Contains ("open " + AdNetwork.rateUsLink (), output.ToString ());
	}
}
