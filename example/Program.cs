// The start: it does the engine's part. It builds each scene's objects as the scene would, runs frames,
// and sends the player's actions, printing after each what changed.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Program has no overview line; its comments start below.
/// </summary>
public static class Program
{
	static void Main ()
	{
		// Application.Quit in the stub only raises this event, so a quit prints a line and the run
		// continues.
		Application.quitting += () => Console.WriteLine ("Application quits");
		MMenu menu = Scenes.MainMenu ();
		// The first step presses nothing. Its frame runs every Start, which the menu needs before
		// any button is pressed, and then it prints the starting state.
		Step (menu, "start", () => { });
		Step (menu, "Sound", menu.Sound);
		Step (menu, "Sound", menu.Sound);
		Step (menu, "Play", menu.PlayPressed);
		// There are three characters, and the tests show the index stopping at 2, so the third
		// next press changes nothing.
		Step (menu, "next", menu.nextButton);
		Step (menu, "next", menu.nextButton);
		Step (menu, "next", menu.nextButton);
		Step (menu, "previous", menu.PreviousButton);
		Step (menu, "Back", menu.BackLevelPressed);
		// Engine.Press only queues the key. GetKeyDown sees it during the frame that Step runs
		// next, and that frame then clears it.
		Step (menu, "Escape", () => Engine.Press (KeyCode.Escape));
		Step (menu, "ExitNo", menu.ExitNo);
		Step (menu, "Escape", () => Engine.Press (KeyCode.Escape));
		Step (menu, "RateUs", menu.RateUs);
		Step (menu, "rewardDialogOn", menu.rewardDialogOn);
		Step (menu, "rewardDialogOff", menu.rewardDialogOff);
		// select loads another scene, which empties the scene list. It is kept out of Step because
		// Step's SoundBtn lookup would then find nothing.
		menu.select ();
		Console.WriteLine ("> select: scene " + Application.loadedLevelName);

		LoadingScene loading = Scenes.Loading ();
		// The stub's Frame moves the async load along and switches to MainMenu only once
		// activation is allowed. The tests show the bar reading 0, 0.25, 0.5 and 0.75 over four
		// frames, then 1 on the fifth, as the scene switches.
		while (Application.loadedLevelName != "MainMenu") {
			Engine.Frame ();
			Console.WriteLine ("> frame: bar " + loading.missionLoadingProgressBar.GetComponent<Image> ().fillAmount + ", isLoad " + loading.isLoad);
		}

		var level = Scenes.Level (2);
		Engine.Frame ();
		Console.WriteLine ("> level 2: arrowCounter " + DoorsOpened.arrowCounter + ", enemies " + EnemiesCount.EnemiesCounter + ", arrow facing " + level.arrow.transform.forward);
		foreach (string action in new [] { "OnTriggerEnter Door1", "OnTriggerExit Door1", "OnTriggerEnter Point1", "OnTriggerEnter Point2" }) {
			// Each action is a message name followed by the name of the trigger object whose
			// Collider goes with it.
			string[] words = action.Split (' ');
			// Player holds DoorsOpened. Find returns only active objects, so every trigger named
			// here is made active.
			level.doors.gameObject.SendMessage (words [0], GameObject.Find (words [1]).GetComponent<Collider> ());
			Engine.Frame ();
			// The stub's Animation keeps only the last clip faded to, so any other clip, the close
			// clip included, prints closing.
			Console.WriteLine ("> " + action + ": Door1L " + (level.doors.Door1L.GetComponent<Animation> ().IsPlaying ("door01-L") ? "opening" : "closing")
				+ ", arrowCounter " + DoorsOpened.arrowCounter + ", arrow facing " + level.arrow.transform.forward);
		}
		// No frame calls OnDrawGizmos, so it is sent by hand, and the stub's Gizmos prints each
		// line.
		level.path.gameObject.SendMessage ("OnDrawGizmos");
		level.typer.startTypingEffect ();
		Text mission = level.typer.GetComponent<Text> ();
		// Typing restarts from the first letter and adds letters over later frames, so this loop
		// waits until the whole text is back.
		while (mission.text != "Find the exit") {
			Engine.Frame ();
		}
		Console.WriteLine ("> typed: " + mission.text);
		// Adding 50 and then taking 20 prints 30, the total the tests expect.
		GameManager.Instance.SetCoin (50, true);
		GameManager.Instance.SetCoin (20, false);
		Console.WriteLine ("> SetCoin +50 -20: coins " + PlayerPrefs.GetInt (GameManager.Instance.COIN));
	}

	/// <summary>
	/// Step presses, runs one frame so Update and coroutines can react, then prints. The SoundBtn
	/// lookup requires the MainMenu scene to be loaded.
	/// </summary>
	static void Step (MMenu menu, string action, Action press)
	{
		press ();
		Engine.Frame ();
		Console.WriteLine ("> " + action + ": music " + GameManager.Instance.isMusic + ", sprite " + GameObject.Find ("SoundBtn").GetComponent<Image> ().sprite.name
			+ ", panel " + (menu.PanelMainMenu.activeSelf ? "MainMenu" : "CharacterSelection") + ", index " + MMenu.index
			+ ", Next " + menu.NextBtn.activeSelf + ", Prev " + menu.PrevBtn.activeSelf + ", camera at " + menu.mainMenuCamera.transform.position
			+ ", exit dialog " + menu.ExitDialog.activeSelf + ", reward dialog " + menu.RewadDialog.activeSelf);
	}
}

// Each scene's objects, as the scene holds them, with the names that the scripts look up.
public static class Scenes
{
	/// <summary>
	/// The GameObject constructor adds the object to Engine.scene with a Transform. An inactive
	/// object is skipped by Find and by Start and Update.
	/// </summary>
	public static GameObject Make (string name, bool active = true)
	{
		GameObject made = new GameObject (name);
		made.SetActive (active);
		return made;
	}

	public static MMenu MainMenu ()
	{
		Application.LoadLevel ("MainMenu");
		GameObject music = Make ("Music");
		music.AddComponent<AudioSource> ().Play ();
		music.AddComponent<SoundManager> ();
		Make ("SoundBtn").AddComponent<Image> ();
		Make ("click").AddComponent<AudioSource> ();
		// MMenu's Awake runs inside AddComponent, before the fields below are set. Its Start runs
		// on the first frame and sees them all.
		MMenu menu = Make ("MMenu").AddComponent<MMenu> ();
		menu.Loading = Make ("Loading", false);
		menu.ExitDialog = Make ("ExitDialog", false);
		menu.RewadDialog = Make ("RewardDialog", false);
		menu.noAd = Make ("noAd");
		menu.rewardText = Make ("rewardText").AddComponent<Text> ();
		menu.Camera_MainMenu = Make ("Camera_MainMenu");
		menu.Camera_CharacterSelection = Make ("Camera_CharacterSelection", false);
		menu.PanelMainMenu = Make ("PanelMainMenu");
		menu.PanelCharacterSelection = Make ("PanelCharacterSelection", false);
		menu.NextBtn = Make ("NextBtn");
		menu.PrevBtn = Make ("PrevBtn");
		menu.character = new GameObject [3];
		menu.camePosList = new Transform [3];
		// Camera spots at x 0, 10 and 20, one per character, bound the index to the range 0 to 2.
		for (int i = 0; i < 3; i++) {
			menu.character [i] = Make ("Character" + i);
			menu.camePosList [i] = Make ("CamePos" + i).transform;
			menu.camePosList [i].position = new Vector3 (10 * i, 2, -5);
		}
		menu.mainMenuCamera = Make ("MainMenuCamera").AddComponent<MainMenuCamera> ();
		return menu;
	}

	public static LoadingScene Loading ()
	{
		Application.LoadLevel ("Loading");
		LoadingScene loading = Make ("LoadingScene").AddComponent<LoadingScene> ();
		loading.sceneName = SceneToLoad.MainMenu;
		loading.missionLoadingProgressBar = Make ("ProgressBar");
		loading.missionLoadingProgressBar.AddComponent<Image> ().fillAmount = 0;
		return loading;
	}

	public static (DoorsOpened doors, arrowPoint arrow, PathShow path, TextTyper typer) Level (int number)
	{
		Application.LoadLevel ("Level" + number);
		// LevelManager is not a scene object, so this number survives the LoadLevel above.
		LevelManager.Instance.levelNumber = number;
		Make ("doorsound").AddComponent<AudioSource> ();
		GameObject player = Make ("Player");
		player.AddComponent<Collider> ();
		DoorsOpened doors = player.AddComponent<DoorsOpened> ();
		doors.Door1L = Make ("Door1L");
		doors.Door1R = Make ("Door1R");
		doors.Door2L = Make ("Door2L");
		doors.Door2R = Make ("Door2R");
		foreach (GameObject leaf in new [] { doors.Door1L, doors.Door1R, doors.Door2L, doors.Door2R }) {
			leaf.AddComponent<Animation> ();
		}
		doors.Door5b = Make ("Door5bWay", false);
		foreach (string trigger in new [] { "Door1", "Door2", "Door5b", "Point1", "Point2", "Point3", "Point4", "Point5", "Wall" }) {
			Make (trigger).AddComponent<Collider> ();
		}
		arrowPoint arrow = Make ("Arrow").AddComponent<arrowPoint> ();
		for (int i = 1; i <= 17; i++) {
			// Only destination1 starts active. Each destination lies on a circle of radius 10 at
			// angle i radians, at height i mod 3, so destination1 sits at (8.41, 1, 5.40).
			GameObject destination = Make ("destination" + i, i == 1);
			destination.transform.position = new Vector3 (10 * (float)Math.Sin (i), i % 3, 10 * (float)Math.Cos (i));
			// Fills arrowPoint's public fields destination1 to destination17 by name. If a name
			// has no matching field, GetField gives null and SetValue throws.
			typeof (arrowPoint).GetField ("destination" + i).SetValue (arrow, destination);
		}
		Make ("Enemies").AddComponent<EnemiesCount> ();
		PathShow path = Make ("Path").AddComponent<PathShow> ();
		for (int i = 1; i <= 3; i++) {
			GameObject waypoint = Make ("Waypoint" + i);
			waypoint.transform.parent = path.transform;
			waypoint.transform.position = new Vector3 (5 * i, 0, 0);
		}
		GameObject mission = Make ("MissionText");
		// The text is set before TextTyper is added, so its Awake already finds the text in place.
		mission.AddComponent<Text> ().text = "Find the exit";
		mission.AddComponent<AudioSource> ();
		return (doors, arrow, path, mission.AddComponent<TextTyper> ());
	}
}
