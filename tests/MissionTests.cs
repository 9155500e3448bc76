/*
 * Plays the mission end to end. Each test loads Level1, advances simulated time with Engine.Run
 * and sends messages to objects found by name. It then asserts on active objects, PlayerPrefs,
 * Constant's statics, Time.timeScale and console output. Load picks the level through the
 * CurrentLevel pref. Play also waits out the two-second objective delay, acknowledges the
 * objective and lets the HUD come in. Printed captures what an action writes to the console, and
 * Arrive drives the player from the checkpoint to the car trigger.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MissionTests
{
	/// <summary>
	/// Runs before every test; clearing PlayerPrefs keeps progress, rating and tutorial flags from
	/// leaking between tests.
	/// </summary>
	public MissionTests()
	{
		MissionScene.Register();
		PlayerPrefs.DeleteAll();
	}

	static void Load(int level)
	{
		// The pref must be set before loading, because the level data is taken on load: level 3
		// gives TotalEnemy 4, enemyArr[2].
		PlayerPrefs.SetInt("CurrentLevel", level);
		SceneManager.LoadScene("Level1");
	}

	// Loads the level and acknowledges its objective, as the example's commands do.
	static void Play(int level)
	{
		Load(level);
		// The 2.1 seconds pass the objective's two-second delay; the final second covers the 0.9
		// seconds the HUD needs after OKButton.
		Engine.Run(2.1f);
		Send("GameController", "OKButton");
		Engine.Run(1);
	}

	static void Send(string obj, string method, object arg = null) { GameObject.Find(obj).SendMessage(method, arg); }
	/// <summary>
	/// Find returns only active objects, so a false result means the object is either hidden or
	/// missing.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name); }
	static bool Shown(string control) { return GameObject.Find(control).GetComponent<Image>().enabled; }
	static bool Punching(string name) { return GameObject.Find(name).GetComponent<iTween>(); }

	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally block restores the console even when the action throws, so later tests still
		// print normally.
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	// Reaches the car trigger: the player enters the checkpoint, drives there and arrives.
	static void Arrive()
	{
		// Lets the level's start-up run first; the checkpoint test sees the arrow active after 0.1
		// seconds.
		Engine.Run(0.1f);
		GameObject.Find("Checkpoint").SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
		// The door click swaps the player for the car controls before the car reaches the trigger.
		Send("ControllerSwitch", "OnDoorButtonClick");
		GameObject.Find("CarTrigger").SendMessage("OnTriggerEnter", GameObject.Find("PlayerCar").GetComponent<Collider>());
	}

	[Fact]
	public void MissionStartShowsTheObjectiveTwoSecondsLater()
	{
		Load(3);
		Assert.Equal(4, Constant.TotalEnemy);
		Assert.False(Active("HUD"));
		Assert.False(Shown("Pause"));
		// The objective appears after 2 seconds: not at 1.9 seconds, but by 2.1 seconds.
		Engine.Run(1.9f);
		Assert.False(Active("ObjectivePanel"));
		Engine.Run(0.2f);
		Assert.True(Active("ObjectivePanel"));
		Assert.True(Active("Next"));
	}

	[Fact]
	public void LastLevelHidesNext()
	{
		// Level 10 is the last of the ten levels, so no Next button is offered.
		Load(10);
		Assert.False(Active("Next"));
	}

	[Theory]
	[InlineData(0, false)]
	[InlineData(1, true)]
	public void ObjectiveAcknowledgedShowsHudAndControlsByTutorial(int tutorial, bool controlsShown)
	{
		PlayerPrefs.SetInt("tutorial", tutorial);
		Load(1);
		Engine.Run(2.1f);
		string printed = Printed(() => { Send("GameController", "OKButton"); Engine.Run(0.7f); });
		Assert.Contains("plays ButtonClick", printed);
		Assert.False(Active("HUD"));
		printed = Printed(() => Engine.Run(0.2f));
		Assert.Contains("plays BackgroundMusic", printed);
		Assert.False(Active("ObjectivePanel"));
		Assert.True(Active("HUD"));
		Assert.True(Constant.isTimeStart);
		Assert.True(Shown("Pause"));
		// Only the seven tutorial controls are checked. With the tutorial done they all show at
		// once; without it they stay hidden for the tutorial to reveal.
		Assert.All(MissionScene.Controls.Take(7), c => Assert.Equal(controlsShown, Shown(c)));
	}

	[Fact]
	public void CountdownLabelIsTruncatedAndNotPadded()
	{
		Play(5);
		// Level 5 allows 210 seconds (timeArr[4]). After 84.3 more seconds, 125 whole seconds
		// remain, printed as "2:5": truncated, with the seconds not padded.
		Engine.Run(84.3f);
		Assert.Equal("2:5", GameObject.Find("TimeLabel").GetComponent<Text>().text);
	}

	[Fact]
	public void AllKillsCompleteTheMissionWithOneAd()
	{
		// With RateUs already set, completion goes straight to the complete panel. Finishing level
		// 3 with LevelCompleted at 3 raises it to 4.
		PlayerPrefs.SetString("RateUs", "yes");
		PlayerPrefs.SetInt("LevelCompleted", 3);
		Play(3);
		// Four kills meet level 3's enemy count; the next 2.1 seconds let completion run.
		for (int i = 0; i < 4; i++)
			Constant.killEnemy++;
		string printed = Printed(() => Engine.Run(2.1f));
		Assert.True(Active("CompletePanel"));
		Assert.False(Active("RateDialog"));
		Assert.Contains("plays LevelComplete", printed);
		Assert.Single(printed.Split('\n'), l => l.StartsWith("Ad ("));
		Assert.Equal(4, PlayerPrefs.GetInt("LevelCompleted"));
	}

	[Fact]
	public void RateDialogShowsUntilRated()
	{
		Play(1);
		// Without a RateUs pref, killing level 1's three enemies brings up the rate dialog instead
		// of the complete panel.
		Constant.killEnemy = 3;
		Engine.Run(2.1f);
		Assert.True(Active("RateDialog"));
		Assert.False(Active("CompletePanel"));
	}

	[Theory]
	[InlineData(2, 5, 5)]
	[InlineData(10, 10, 10)]
	public void ProgressStaysOnAReplayedLevelAndAtTheLast(int level, int completed, int expected)
	{
		PlayerPrefs.SetInt("LevelCompleted", completed);
		Load(level);
		Send("GameController", "OnComplete");
		Assert.Equal(expected, PlayerPrefs.GetInt("LevelCompleted"));
	}

	[Fact]
	public void FailFreezesTimeAndShowsOneAdOnce()
	{
		Play(1);
		string printed = Printed(() => { Send("GameController", "OnFail"); Engine.Run(0.1f); });
		Assert.True(Active("FailPanel"));
		// A fail slows time to 0.0001 rather than stopping it. After time is restored by hand, a
		// second OnFail neither slows time again nor shows a second ad.
		Assert.Equal(0.0001f, Time.timeScale);
		Time.timeScale = 1;
		printed += Printed(() => { Send("GameController", "OnFail"); Engine.Run(0.1f); });
		Assert.Equal(1, Time.timeScale);
		Assert.Single(printed.Split('\n'), l => l.StartsWith("Ad ("));
	}

	[Fact]
	public void PauseFreezesAndMutesAndResumeRestores()
	{
		Play(1);
		AudioSource music = AudioManager._Instance.adSource[1];
		Send("GameController", "OnPause");
		Assert.True(Active("PausePanel"));
		// Pausing mutes the music source and slows time; resuming restores a volume and time scale
		// of 1.
		Assert.Equal(0, music.volume);
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.Equal(iTween.LoopType.loop, GameObject.Find("Ad1").GetComponent<iTween>().args["loopType"]);
		Assert.True(Punching("Ad2"));
		Send("GameController", "OnResume");
		Assert.False(Active("PausePanel"));
		Assert.Equal(1, music.volume);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsTheLevelWithANewController()
	{
		Play(1);
		GameController old = GameController.Instance;
		Constant.killEnemy = 1;
		Send("GameController", "OnRestart");
		Assert.True(Active("Loading"));
		// The extra 0.02 seconds carries time past the one-second loading delay, after which a
		// fresh GameController has replaced the old one.
		Engine.Run(1.02f);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.False(Active("Loading"));
		Assert.Equal(0, Constant.killEnemy);
		Assert.NotSame(old, GameController.Instance);
		Assert.True(GameController.Instance);
	}

	[Fact]
	public void MainMenuLoadsOneSecondLater()
	{
		Play(1);
		Send("GameController", "MainMenu");
		Assert.True(Active("Loading"));
		// At 0.9 seconds the level is still loaded; by 1.02 seconds the main menu has replaced it.
		Engine.Run(0.9f);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Engine.Run(0.12f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void NextLevelStoresTheNextLevelForTheMenu()
	{
		Play(4);
		Send("GameController", "NextLevel");
		// NextLevel stores level + 1, here 5, for the menu and flags level selection before
		// loading the menu.
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(Constant.isMoveToLevelSelection);
		Engine.Run(1.02f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PromotionOpensTheStoreLink()
	{
		Play(1);
		Send("GameController", "OnPause");
		// The URL given to OnAd comes back in the printed OpenURL line.
		Assert.Contains("OpenURL market://details?id=game", Printed(() => Send("PausePanel", "OnAd", "market://details?id=game")));
	}

	[Fact]
	public void CheckpointRevealsTheCarTriggerOnlyForThePlayer()
	{
		Load(1);
		Engine.Run(0.1f);
		Assert.True(Active("Arrow"));
		GameObject checkpoint = GameObject.Find("Checkpoint");
		// The car's collider leaves the checkpoint untouched. The player's collider hides the
		// checkpoint and its minimap marker, and reveals CarTrigger.
		checkpoint.SendMessage("OnTriggerEnter", GameObject.Find("PlayerCar").GetComponent<Collider>());
		Assert.True(Active("Checkpoint"));
		Assert.False(Active("CarTrigger"));
		checkpoint.SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
		Assert.False(checkpoint.activeSelf);
		Assert.False(checkpoint.GetComponent<bl_MiniMapItem>().enabled);
		Assert.True(Active("CarTrigger"));
	}

	[Theory]
	[InlineData(2, 0, true, false)]
	[InlineData(3, 0, false, false)]
	[InlineData(1, 0, true, true)]
	[InlineData(1, 1, true, false)]
	public void CarArrivalByLevel(int level, int tutorial, bool onFoot, bool tutorialStarts)
	{
		PlayerPrefs.SetInt("tutorial", tutorial);
		Load(level);
		GameObject destination = GameObject.Find("Destination");
		Arrive();
		Assert.False(GameObject.Find("CarTrigger").GetComponent<BoxCollider>().enabled);
		Assert.False(destination.activeSelf);
		Assert.False(destination.GetComponent<bl_MiniMapItem>().enabled);
		Assert.Equal(onFoot, Active("Player"));
		// Hint1 appears between 0.1 and 0.22 seconds after arrival. The enemies appear only on
		// foot without a tutorial.
		Engine.Run(0.1f);
		Assert.False(Active("Hint1"));
		Engine.Run(0.12f);
		Assert.Equal(tutorialStarts, Active("Hint1"));
		Assert.Equal(onFoot && !tutorialStarts, Active("Enemy1") && Active("Enemy3"));
	}

	[Fact]
	public void TutorialStepsThroughTheControlsThenShowsTheEnemies()
	{
		Play(1);
		Arrive();
		Engine.Run(0.3f);
		Assert.Equal(1, TutorialScript.nextTutItem);
		Assert.True(Shown("Holster"));
		Assert.True(Punching("Holster"));
		Assert.False(Shown("Fire"));
		// Releasing the current step's control stops its punch, shows the next hint and starts
		// punching the next control.
		Send("Holster", "SetUpState");
		Assert.False(Punching("Holster"));
		Assert.True(Active("Hint2"));
		Assert.True(Shown("Fire"));
		Assert.True(Punching("Fire"));
		foreach (string control in new[] { "Fire", "Reload", "Ready", "Crouch", "Jump" })
			Send(control, "SetUpState");
		Assert.True(Active("Hint7"));
		Assert.True(Punching("WalkRun"));
		Send("WalkRun", "SetUpState");
		Assert.False(Punching("WalkRun"));
		// After the last step, the tutorial is stored as done and the enemies appear.
		Engine.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		Assert.True(Active("Enemy2"));
	}

	[Fact]
	public void TutorialIgnoresAWrongControlAndTakesReloadAtStepSix()
	{
		Play(1);
		Arrive();
		Engine.Run(0.3f);
		// Releasing a control that isn't the current step's leaves the step at 1.
		Send("Fire", "SetUpState");
		Assert.Equal(1, TutorialScript.nextTutItem);
		Assert.False(Active("Hint2"));
		// With the step forced to 6, releasing Reload advances to step 7 and shows WalkRun.
		TutorialScript.nextTutItem = 6;
		Send("Reload", "SetUpState");
		Assert.Equal(7, TutorialScript.nextTutItem);
		Assert.True(Shown("WalkRun"));
	}

	[Fact]
	public void ButtonStatesReachTheInputManagerUnderTheirName()
	{
		Load(1);
		string printed = Printed(() =>
		{
			// Each of the five states reaches the input manager under the control's own name, in
			// order: down, up, 1, 0, -1.
			foreach (string state in new[] { "SetDownState", "SetUpState", "SetAxisPositiveState", "SetAxisNeutralState", "SetAxisNegativeState" })
				Send("Crouch", state);
		});
		Assert.Equal(new[] { "Input Crouch: down", "Input Crouch: up", "Input Crouch: 1", "Input Crouch: 0", "Input Crouch: -1" }, printed.Split('\n').Where(l => l.StartsWith("Input")));
	}

	[Fact]
	public void EscapeCarComesAtExactlyTwoKills()
	{
		Load(4);
		// On level 4, one kill leaves the escape car hidden and two kills reveal it.
		Constant.killEnemy = 1;
		Engine.Run(0.1f);
		Assert.False(Active("EscapeCar"));
		Constant.killEnemy = 2;
		Engine.Run(0.1f);
		Assert.True(Active("EscapeCar"));
	}

	[Fact]
	public void PlayerDeathReloadsTheLevelFourSecondsLater()
	{
		Play(1);
		GameController old = GameController.Instance;
		// 100 damage takes the player's health from 100 to 0. The level stays the same up to 3.9
		// seconds and has reloaded by 4.1 seconds.
		Send("Player", "ApplyDamage", "100");
		Engine.Run(3.9f);
		Assert.Same(old, GameController.Instance);
		Engine.Run(0.2f);
		Assert.NotSame(old, GameController.Instance);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
	}
}
