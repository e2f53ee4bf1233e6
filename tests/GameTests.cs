/*
 * Drives each script through the same Scenes builders and Engine.Frame loop that the example uses,
 * asserting on object state, PlayerPrefs and console output. PlayerPrefs, the scene list, the
 * static counters and the singletons are all process-wide. For that reason parallel runs are
 * turned off, and the constructor, which runs before every test, wipes PlayerPrefs and nulls both
 * singletons. Each test builds a scene and runs one frame, so every Start has run before any press
 * or trigger message is sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job of the game, through its scripts joined as the example joins them.
public class GameTests
{
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		// Nulling the private static field makes the next Instance call build a fresh object. If
		// the field is renamed, GetField gives null and this line throws.
		typeof (GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		typeof (LevelManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	static MMenu StartMenu ()
	{
		MMenu menu = Scenes.MainMenu ();
		Engine.Frame ();
		return menu;
	}

	/// <summary>
	/// Sends the trigger message to Player with the named object's Collider, then runs one frame so
	/// Update can react.
	/// </summary>
	static void Enter (DoorsOpened doors, string trigger, string message = "OnTriggerEnter")
	{
		doors.gameObject.SendMessage (message, GameObject.Find (trigger).GetComponent<Collider> ());
		Engine.Frame ();
	}

	static bool Playing (GameObject leaf, string clip)
	{
		return leaf.GetComponent<Animation> ().IsPlaying (clip);
	}

	static void AssertFaces (arrowPoint arrow, GameObject destination)
	{
		Vector3 toward = destination.transform.position - arrow.transform.position;
		// Scaling toward to unit length (by 0.1 for a length of 10, say) must match forward within
		// 0.001, and the target must also be active.
		Assert.True ((toward * (1 / toward.magnitude) - arrow.transform.forward).magnitude < 0.001f);
		Assert.True (destination.activeSelf);
	}

	[Fact]
	public void FirstRunLocksEveryLevelButTheFirstOnce ()
	{
		// A nonzero FAILCOUNTER shows that the first menu start zeroes it.
		PlayerPrefs.SetInt ("FAILCOUNTER", 5);
		StartMenu ();
		Assert.False (PlayerPrefsX.GetBool ("Level1Locked"));
		for (int m = 2; m <= GameManager.Instance.TotalLevels; m++) {
			Assert.True (PlayerPrefsX.GetBool ("Level" + m + "Locked"));
		}
		Assert.Equal (0, PlayerPrefs.GetInt ("FAILCOUNTER"));

		// A level unlocked by hand stays unlocked on the next start, so the locking happens only
		// once.
		PlayerPrefsX.SetBool ("Level2Locked", false);
		StartMenu ();
		Assert.False (PlayerPrefsX.GetBool ("Level2Locked"));
	}

	[Fact]
	public void SoundButtonSwitchesMusicSpriteAndClicks ()
	{
		// Music starts off, so the button shows sound_on and a click stays silent.
		GameManager.Instance.isMusic = false;
		MMenu menu = StartMenu ();
		Image button = GameObject.Find ("SoundBtn").GetComponent<Image> ();
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource> ();
		AudioSource click = GameObject.Find ("click").GetComponent<AudioSource> ();
		Assert.Equal ("sound_on", button.sprite.name);
		menu.nextButton ();
		Assert.False (click.isPlaying);

		menu.Sound ();
		Assert.True (GameManager.Instance.isMusic);
		Assert.True (music.isPlaying);
		Assert.Equal ("sound_off", button.sprite.name);
		menu.nextButton ();
		Assert.True (click.isPlaying);

		menu.Sound ();
		Assert.False (GameManager.Instance.isMusic);
		Assert.False (music.isPlaying);
		Assert.Equal ("sound_on", button.sprite.name);
	}

	[Fact]
	public void PlayAndBackSwapCamerasAndPanels ()
	{
		MMenu menu = StartMenu ();
		menu.PlayPressed ();
		Assert.False (menu.Camera_MainMenu.activeSelf || menu.PanelMainMenu.activeSelf);
		Assert.True (menu.Camera_CharacterSelection.activeSelf && menu.PanelCharacterSelection.activeSelf);
		menu.BackLevelPressed ();
		Assert.True (menu.Camera_MainMenu.activeSelf && menu.PanelMainMenu.activeSelf);
		Assert.False (menu.Camera_CharacterSelection.activeSelf || menu.PanelCharacterSelection.activeSelf);
	}

	[Fact]
	public void CharacterSelectionStopsAtBothEnds ()
	{
		MMenu menu = StartMenu ();
		Assert.Same (menu.camePosList [0], menu.mainMenuCamera.target);
		Assert.False (menu.PrevBtn.activeSelf);
		Assert.True (menu.NextBtn.activeSelf);

		menu.nextButton ();
		Assert.Same (menu.camePosList [1], menu.mainMenuCamera.target);
		menu.nextButton ();
		// This press goes past the last character: the index stays at 2 and Next hides.
		menu.nextButton ();
		Engine.Frame ();
		Assert.Equal (2, MMenu.index);
		Assert.Same (menu.camePosList [2], menu.mainMenuCamera.target);
		Assert.False (menu.NextBtn.activeSelf);
		Assert.True (menu.PrevBtn.activeSelf);

		menu.PreviousButton ();
		Assert.Same (menu.camePosList [1], menu.mainMenuCamera.target);
		menu.PreviousButton ();
		menu.PreviousButton ();
		Engine.Frame ();
		Assert.Equal (0, MMenu.index);
		Assert.False (menu.PrevBtn.activeSelf);

		Transform camera = menu.mainMenuCamera.transform;
		float before = (camera.position - menu.camePosList [0].position).magnitude;
		// One more frame must bring the camera nearer to its target spot.
		Engine.Frame ();
		Assert.True ((camera.position - menu.camePosList [0].position).magnitude < before);
	}

	[Fact]
	public void SelectLoadsLevelSelection ()
	{
		StartMenu ().select ();
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		// Loading emptied the scene list, so the menu's objects can no longer be found.
		Assert.Null (GameObject.Find ("SoundBtn"));
	}

	[Fact]
	public void ExitAndRewardDialogsOpenAndClose ()
	{
		MMenu menu = StartMenu ();
		// Escape opens the exit dialog and a second press closes it. Each press needs a frame to
		// take effect.
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (menu.ExitDialog.activeSelf);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.False (menu.ExitDialog.activeSelf);

		menu.ExitDialog.SetActive (true);
		menu.ExitNo ();
		Assert.False (menu.ExitDialog.activeSelf);
		menu.ExitDialog.SetActive (true);
		menu.RateUs ();
		Assert.False (menu.ExitDialog.activeSelf);

		bool quit = false;
		Action quitting = () => quit = true;
		// The event is static, so the handler is removed again before it can outlast this test.
		Application.quitting += quitting;
		menu.ExitYes ();
		Application.quitting -= quitting;
		Assert.True (quit);

		menu.rewardDialogOn ();
		Assert.True (menu.RewadDialog.activeSelf);
		menu.rewardDialogOff ();
		Assert.False (menu.RewadDialog.activeSelf);
	}

	[Fact]
	public void LoadingBarFillsThenTheSceneLoads ()
	{
		LoadingScene loading = Scenes.Loading ();
		Image bar = loading.missionLoadingProgressBar.GetComponent<Image> ();
		// The bar reads 0, 0.25, 0.5 and 0.75 over four frames, then 1 on the fifth, as MainMenu
		// loads.
		for (int i = 0; i < 4; i++) {
			Engine.Frame ();
			Assert.Equal (0.25f * i, bar.fillAmount);
			Assert.False (loading.isLoad);
		}
		Engine.Frame ();
		Assert.Equal (1, bar.fillAmount);
		Assert.True (loading.isLoad);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DoorsOpenAndCloseWithTheirSound ()
	{
		var level = Scenes.Level (2);
		Engine.Frame ();
		DoorsOpened doors = level.doors;
		AudioSource sound = GameObject.Find ("doorsound").GetComponent<AudioSource> ();
		Enter (doors, "Door1");
		Assert.True (Playing (doors.Door1L, "door01-L") && Playing (doors.Door1R, "door-1-R"));
		Assert.True (sound.isPlaying);
		Enter (doors, "Door1", "OnTriggerExit");
		Assert.True (Playing (doors.Door1L, "door-01-L-Close") && Playing (doors.Door1R, "door-01-R-Close"));

		// Entering Door5b reveals the hidden way. Entering Wall then leaves Door1 on its close
		// clip and arrowCounter at 0.
		Enter (doors, "Door5b");
		Assert.True (doors.Door5b.activeSelf);
		Enter (doors, "Wall");
		Assert.True (Playing (doors.Door1L, "door-01-L-Close"));
		Assert.Equal (0, DoorsOpened.arrowCounter);

		// With music off, a fresh level's door sound stays silent. GameManager survives the reload
		// while the scene list is emptied.
		GameManager.Instance.isMusic = false;
		doors = Scenes.Level (2).doors;
		Engine.Frame ();
		Enter (doors, "Door2");
		Assert.True (Playing (doors.Door2L, "door02-L") && Playing (doors.Door2R, "door-2-R"));
		Assert.False (GameObject.Find ("doorsound").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void ArrowPointsAtEachNextDestination ()
	{
		var level = Scenes.Level (2);
		arrowPoint arrow = level.arrow;
		Engine.Frame ();
		AssertFaces (arrow, arrow.destination1);
		// In level 2, Point5 leads past destination6 to destination7. Level 7 starts at
		// destination5, and there Point5 leads to destination6.
		GameObject[] next = { arrow.destination2, arrow.destination3, arrow.destination4, arrow.destination5, arrow.destination7 };
		for (int i = 0; i < 5; i++) {
			Enter (level.doors, "Point" + (i + 1));
			AssertFaces (arrow, next [i]);
		}
		Assert.Equal (6, DoorsOpened.arrowCounter);

		level = Scenes.Level (7);
		Engine.Frame ();
		Assert.Equal (5, DoorsOpened.arrowCounter);
		AssertFaces (level.arrow, level.arrow.destination5);
		Enter (level.doors, "Point5");
		AssertFaces (level.arrow, level.arrow.destination6);
	}

	[Fact]
	public void EnemyCountersResetAtStart ()
	{
		// Nonzero counters make the reset visible after the first frame.
		EnemiesCount.EnemiesCounter = 4;
		EnemiesCount.headShotCounter = 2;
		Scenes.Level (2);
		Engine.Frame ();
		Assert.Equal (0, EnemiesCount.EnemiesCounter);
		Assert.Equal (0, EnemiesCount.headShotCounter);
	}

	[Fact]
	public void SetCoinAddsAndTakesCoins ()
	{
		GameManager.Instance.SetCoin (50, true);
		GameManager.Instance.SetCoin (20, false);
		Assert.Equal (30, PlayerPrefs.GetInt ("coins"));
	}

	[Fact]
	public void PathDrawsLinesBetweenConsecutiveWaypointsOnly ()
	{
		PathShow path = Scenes.Level (2).path;
		StringWriter drawn = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (drawn);
		path.gameObject.SendMessage ("OnDrawGizmos");
		Console.SetOut (console);
		// Only consecutive waypoints are joined, 1 to 2 and 2 to 3, with no closing line back to
		// the first.
		Assert.Equal ("Gizmo line (5.00, 0.00, 0.00) - (10.00, 0.00, 0.00)\nGizmo line (10.00, 0.00, 0.00) - (15.00, 0.00, 0.00)\n", drawn.ToString ());
	}

	[Fact]
	public void MissionTextIsTypedLetterByLetter ()
	{
		TextTyper typer = Scenes.Level (2).typer;
		Engine.Frame ();
		Text text = typer.GetComponent<Text> ();
		string message = text.text;
		typer.startTypingEffect ();
		List<string> seen = new List<string> { text.text };
		// 100 frames of 0.1 seconds give ten seconds of game time. Only texts that differ from the
		// last one are recorded.
		for (int i = 0; i < 100; i++) {
			Engine.Frame ();
			if (text.text != seen [seen.Count - 1]) {
				seen.Add (text.text);
			}
		}
		// There must be message.Length snapshots, the i-th holding the first i+1 letters. That
		// means one letter per change, starting with a single letter right after
		// startTypingEffect.
		Assert.Equal (message.Length, seen.Count);
		for (int i = 0; i < seen.Count; i++) {
			Assert.Equal (message.Substring (0, i + 1), seen [i]);
		}
		Assert.True (typer.GetComponent<AudioSource> ().isPlaying);
	}
}
