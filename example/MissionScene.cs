/*
 * Builds the "Level1" scene in code, so that a load of that scene name calls Build, which creates
 * the scene's objects and wires them into the public fields of the game scripts. Objects created
 * inactive stay hidden until a script activates them, and tests and commands reach objects by
 * name. A chain of references carries the mission from one object to the next. The Checkpoint
 * holds the CarTrigger, and the CarTrigger holds the Destination and three enemies. UIImage
 * entries follow the order of Controls.
 */
using Player;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Builds the mission scene "Level1" as the scripts expect it, in place of the Unity editor's scene.
/// </summary>
public static class MissionScene
{
	/// <summary>
	/// The order matters: UIImage[i] gets name Controls[i], so tutorial step N works with
	/// Controls[N - 1]; only the first seven are tutorial steps.
	/// </summary>
	public static readonly string[] Controls = { "Holster", "Fire", "Reload", "Ready", "Crouch", "Jump", "WalkRun", "Pause" };

	public static void Register()
	{
		// This is an assignment rather than +=, so repeated Register calls replace the handler
		// instead of stacking; any scene name other than "Level1" builds nothing.
		Engine.BuildScene = name =>
		{
			if (name == "Level1")
				Build();
		};
	}

	static GameObject New(string name, bool active = true, string tag = "Untagged")
	{
		// The tag is set while the object is still in its default state, and only then is the
		// requested active state applied.
		GameObject obj = new GameObject(name) { tag = tag };
		obj.SetActive(active);
		return obj;
	}

	static void Build()
	{
		GameController game = New("GameController").AddComponent<GameController>();
		game.pausePanel = New("PausePanel", false);
		game.pausePanel.AddComponent<GamesPromotion>();
		game.gFailPanel = New("FailPanel", false);
		game.gCompletePanel = New("CompletePanel", false);
		game.RateDialog = New("RateDialog", false);
		game.objectivePanel = New("ObjectivePanel", false);
		// Gives the objective panel one animation state, "ObjectiveIn", lasting 0.8 seconds.
		game.objectivePanel.AddComponent<Animation>().states.Add(new AnimationState { name = "ObjectiveIn", length = 0.8f });
		game.loading = New("Loading", false);
		game._next = New("Next");
		game.UIObj = new[] { New("HUD") };
		game.lblTime = New("TimeLabel").AddComponent<Text>();
		game.UIImage = new GameObject[Controls.Length];
		for (int i = 0; i < Controls.Length; i++)
		{
			game.UIImage[i] = New(Controls[i]);
			game.UIImage[i].AddComponent<Image>();
			// "Pause", at index 7, gets an Image but no ButtonHandler, so it takes no part in the
			// tutorial.
			if (i < 7)
				game.UIImage[i].AddComponent<ButtonHandler>().Name = Controls[i];
		}

		AudioManager audio = New("AudioManager").AddComponent<AudioManager>();
		// Index 0 is for effects and index 1 for music, as AudioManager expects; both sources sit
		// on the AudioManager's own object.
		audio.adSource = new[] { audio.gameObject.AddComponent<AudioSource>(), audio.gameObject.AddComponent<AudioSource>() };
		audio.buttonClip = new AudioClip { name = "ButtonClick" };
		audio.levelCompleteClip = new AudioClip { name = "LevelComplete" };
		audio.bgMusic = new AudioClip { name = "BackgroundMusic" };
		New("As").AddComponent<AudioSource>();
		New("CameraFade").AddComponent<CameraFade>();

		ControllerSwitch controls = New("ControllerSwitch").AddComponent<ControllerSwitch>();
		controls._arrow = New("Arrow", false);
		// The tags set here are what the trigger tests tell apart: the checkpoint reacts to
		// Player's collider but not to PlayerCar's.
		controls.player = New("Player", true, "Player");
		controls.player.AddComponent<PlayerAtts>();
		controls.player.AddComponent<BoxCollider>();
		controls.carControls = New("CarControls", false);
		New("PlayerCar", true, "PlayerCar").AddComponent<BoxCollider>();

		TutorialScript tutorial = New("TutorialScript").AddComponent<TutorialScript>();
		// Seven hints, Hint1 to Hint7, match the seven controls that get a ButtonHandler; all
		// start hidden.
		tutorial.tutItems = new Text[7];
		for (int i = 0; i < 7; i++)
			tutorial.tutItems[i] = New("Hint" + (i + 1), false).AddComponent<Text>();
		New("DeathReset").AddComponent<ResetLevelOnDieWithHideCursor>();

		// CarTrigger starts inactive and only appears once the checkpoint, which holds it as Obj,
		// is reached.
		GameObject carTrigger = New("CarTrigger", false);
		Level1Condition1 arrival = carTrigger.AddComponent<Level1Condition1>();
		carTrigger.AddComponent<BoxCollider>();
		arrival.Obj = New("Destination");
		arrival.Obj.AddComponent<bl_MiniMapItem>();
		arrival.enemyObj = new[] { New("Enemy1", false), New("Enemy2", false), New("Enemy3", false) };

		GameObject checkpoint = New("Checkpoint");
		checkpoint.AddComponent<Level1Condition>().Obj = carTrigger;
		checkpoint.AddComponent<BoxCollider>();
		checkpoint.AddComponent<bl_MiniMapItem>();

		// The escape car starts hidden; the level-4 test shows it appearing at two kills.
		New("Level4").AddComponent<Level4Script>().obj = New("EscapeCar", false);
		// The pause test checks that both objects tagged "Ad" get a looping punch tween.
		New("Ad1", true, "Ad");
		New("Ad2", true, "Ad");
	}
}
