// The example does the engine's part: it builds the level scene from the project's scripts, wired as the
// level's inspector wires them, then takes one command a line from standard input as the player's input.
using System;
using System.Linq;
using UnityEngine;
using Invector.CharacterController;
using Facebook.Unity.Example;

public static class Program {
	/// <summary>
	/// Length in seconds of each frame that the wait command runs; wait 1.5 gives 1.5 / 0.02 = 75
	/// frames.
	/// </summary>
	const float Frame = 0.02f;

	public static void Main () {
		Build ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			Run (line);
		}
	}

	/// <summary>
	/// Creates an object under parent, or at the root when parent is null, with its own active flag
	/// set as given.
	/// </summary>
	static GameObject New (string name, GameObject parent = null, bool active = true) {
		GameObject gameObject = new GameObject (name);
		gameObject.transform.parent = parent?.transform;
		gameObject.SetActive (active);
		return gameObject;
	}

	/// <summary>
	/// Builds a fresh level scene.
	/// </summary>
	public static void Build () {
		// Empties the scene so repeated builds start from nothing; PlayerPrefs are not touched, so
		// callers wanting fresh prefs clear them first.
		GameObject.all.Clear ();
		Application.loadedLevelName = "Level";
		// Reset because RunFrame multiplies each frame by the time scale, and at 0 a wait would
		// advance no timer.
		Time.timeScale = 1f;
		GameObject cutscene = New ("Cutscene");
		GameObject cutscene2 = New ("Cutscene2");

		GameObject player = New ("Player");
		player.tag = "Player";
		player.AddComponent<vThirdPersonController> ();
		GameObject camera = New ("ThirdPersonCamera");
		camera.AddComponent<v3rdPersonCamera> ();
		GameObject enemies = New ("Enemies");
		// Enemy1 to Enemy3 sit under Enemies with the Enemy tag, so killing Enemies removes all
		// three, and tag lookups count only the ones still active in the hierarchy.
		for (int i = 1; i <= 3; i++) {
			New ("Enemy" + i, enemies).tag = "Enemy";
		}

		GameObject ui = New ("UIRoot");
		GameObject enemyCount = New ("EnemyCountLabel", ui);
		enemyCount.AddComponent<UILabel> ();
		enemyCount.AddComponent<EnemyCount> ().Totalcash = New ("TotalCashLabel", ui).AddComponent<UILabel> ();
		GameObject levelComplete = New ("Levelcomplete", ui, false);
		GameObject levelFailed = New ("LevelFailed", ui, false);
		GameObject cameraTutorial = New ("CameraTutorial", ui, false);
		cameraTutorial.AddComponent<camtuts> ();
		New ("PauseButton", ui).AddComponent<pausebutton> ().pausesettings = New ("PauseSettings", ui, false);
		New ("Sword", ui).AddComponent<weaponEnable> ();
		New ("Axe", ui).AddComponent<weaponEnable> ();
		GameObject cf = New ("CF");

		EnemyController enemyController = New ("EnemyController").AddComponent<EnemyController> ();
		enemyController.Levelcomplete = levelComplete;
		enemyController.LevelFailed = levelFailed;
		// The money label sits under Levelcomplete, so it stays off in the hierarchy until that
		// panel is switched on.
		enemyController.levelmoneydisplay = New ("LevelMoneyLabel", levelComplete).AddComponent<UILabel> ();
		enemyController.cameratutrial = cameraTutorial;
		// One reward per level index from 0 to 20, rising by 50: level 0 pays 100, level 3 pays
		// 250 and level 20 pays 1100.
		enemyController.levelMoney = Enumerable.Range (0, 21).Select (level => 100 + 50 * level).ToArray ();

		GameObject sun = New ("Sun");
		sun.AddComponent<Light> ();
		EnivironmentChange environment = New ("Environment").AddComponent<EnivironmentChange> ();
		environment.Evening = New ("Evening", null, false);
		environment.night = New ("Night", null, false);
		environment.Rain = New ("Rain", null, false);
		environment.lightsettings = sun;
		environment.skybox1 = new Material { name = "NightSky" };
		environment.skybox2 = new Material { name = "DaySky" };
		environment.skybox3 = new Material { name = "EveningSky" };
		environment.timeLeft = 100f;
		RenderSettings.skybox = environment.skybox2;
		RenderSettings.ambientIntensity = 1f;

		SoundEnable sound = New ("Sound").AddComponent<SoundEnable> ();
		sound.BGM = New ("BGM", sound.gameObject, false);
		sound.AllSounds = New ("AllSounds", sound.gameObject, false);

		GameObject image = New ("Image");
		image.AddComponent<Animator> ();
		CutsceneScript intro = cutscene.AddComponent<CutsceneScript> ();
		intro.CF = cf;
		intro.uroot = ui;
		intro.Image = image;
		intro.thirdPersonCamera = camera;
		intro.superDog = player;
		intro.EnemyController = enemyController.gameObject;
		Cutscene2Script intro2 = cutscene2.AddComponent<Cutscene2Script> ();
		intro2.superDog = player;
		intro2.Thirdpersoncamera = camera;
		intro2.cutscene = cutscene2;
		intro2.Image = image;
		intro2.Level_enemys = enemies;
		intro2.UIroot = ui;
		intro2.Cf = cf;
		intro2.enemycontroller = enemyController.gameObject;

		New ("Cube").AddComponent<EXM> ();
		New ("GoogleSignIn").AddComponent<googlesignin> ();
		New ("Facebook").AddComponent<FBExample1> ();
	}

	/// <summary>
	/// Searches in creation order, so with two objects of one name the earlier wins; gives null
	/// when none matches, including objects already destroyed.
	/// </summary>
	public static GameObject Find (string name) {
		return GameObject.all.FirstOrDefault (g => g.name == name);
	}

	/// <summary>
	/// Runs one command: pref KEY VALUE, wait SECONDS, press OBJECT METHOD, kill OBJECT, health VALUE or show.
	/// </summary>
	public static void Run (string command) {
		// Empty entries are dropped, so repeated spaces do no harm; the second word is looked up
		// as an object whatever the command, though only press and kill use it.
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? Find (words[1]) : null;
		// A value that is not a whole number makes no branch match, so the line is reported as
		// unknown.
		if (words.Length == 3 && words[0] == "pref" && int.TryParse (words[2], out int pref)) {
			PlayerPrefs.SetInt (words[1], pref);
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], out float seconds)) {
			// Rounds to whole frames: wait 0.1 runs 5 frames, and wait 0.01 gives 0.5, which
			// Math.Round takes to 0 by rounding to even; zero or negative times run none.
			for (int frame = (int)Math.Round (seconds / Frame); frame > 0; frame--) {
				MonoBehaviour.RunFrame (Frame);
			}
		} else if (words.Length == 3 && words[0] == "press" && target != null) {
			target.SendMessage (words[2]);
		} else if (words.Length == 2 && words[0] == "kill" && target != null) {
			UnityEngine.Object.Destroy (target);
		} else if (words.Length == 2 && words[0] == "health" && Find ("Player") != null && float.TryParse (words[1], out float health)) {
			Find ("Player").GetComponent<vThirdPersonController> ().currentHealth = health;
		} else if (command.Trim () == "show") {
			Show ();
		} else if (command.Trim () != "") {
			Console.WriteLine ("unknown command or object: " + command);
		}
	}

	/// <summary>
	/// Prints each object in creation order with its own active flag, not its state in the
	/// hierarchy, and its label text if it has one, then the global settings and a fixed list of
	/// prefs, where an unset key shows 0.
	/// </summary>
	static void Show () {
		foreach (GameObject g in GameObject.all) {
			UILabel label = g.GetComponent<UILabel> ();
			Console.WriteLine ("  " + g.name + (g.activeSelf ? " on" : " off") + (label != null ? " \"" + label.text + "\"" : ""));
		}
		Console.WriteLine ("  level " + Application.loadedLevelName + ", skybox " + RenderSettings.skybox?.name
			+ ", ambient " + RenderSettings.ambientIntensity.ToString ("0.00") + ", sun " + Find ("Sun")?.GetComponent<Light> ().intensity.ToString ("0.00")
			+ ", time scale " + Time.timeScale + ", image " + Find ("Image")?.GetComponent<Animator> ().playedState);
		Console.WriteLine ("  prefs " + string.Join (", ", new[] { "LevelSelected", "TopLevel", "Levellock", "TotalCashEarned", "LevelCashEarned", "LevelResults", "missionpassed", "weather" }
			.Select (key => key + " " + PlayerPrefs.GetInt (key))));
	}
}
