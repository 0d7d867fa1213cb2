/*
 * Drives the level through the example's command interpreter and checks objects, labels and
 * PlayerPrefs between steps. Play clears prefs and rebuilds the scene before its commands, while
 * Run goes on in the current scene, so a test can assert, run more commands and assert again.
 * Output swaps Console.Out to capture what commands print. Wait times become 0.02 s frames, and an
 * opening wait 0.1 lets each script's Start run before anything is pressed.
 */
using System;
using System.IO;
using UnityEngine;
using Invector.CharacterController;
using Facebook.Unity.Example;
using Xunit;

// One class, so the tests run one at a time over the engine stand-in's one scene.
public class GameplayTests {

	/// <summary>
	/// A fresh scene and prefs, then the commands, as the example runs them.
	/// </summary>
	static void Play (params string[] commands) {
		// Prefs are cleared here because Build leaves them, so no test sees another's values.
		PlayerPrefs.DeleteAll ();
		Program.Build ();
		Run (commands);
	}

	static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	/// <summary>
	/// Collects what the commands print by swapping Console.Out, restored in finally even when a
	/// command throws.
	/// </summary>
	static string Output (params string[] commands) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			Run (commands);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static string Label (string name) {
		return Program.Find (name).GetComponent<UILabel> ().text;
	}

	static string ImageState () {
		return Program.Find ("Image").GetComponent<Animator> ().playedState;
	}

	static bool On (string name) {
		return Program.Find (name).activeSelf;
	}

	/// <summary>
	/// Clears a level: the second cutscene is started, 1.5 seconds pass, all three enemies are
	/// killed and a short wait runs a few more frames.
	/// </summary>
	static void Win (int selected, int top) {
		Play ("pref LevelSelected " + selected, "pref TopLevel " + top, "wait 0.1", "press Cutscene2 CallScene", "wait 1.5",
			"kill Enemy1", "kill Enemy2", "kill Enemy3", "wait 0.1");
	}

	[Fact]
	public void LevelWonOnFirstClearPaysAndLoadsResults () {
		Win (3, 3);
		// Build gives levelMoney[3] = 100 + 50 * 3 = 250.
		int money = Program.Find ("EnemyController").GetComponent<EnemyController> ().levelMoney[3];
		Assert.Equal (money, PlayerPrefs.GetInt ("LevelCashEarned"));
		Assert.Equal (money, PlayerPrefs.GetInt ("TotalCashEarned"));
		Assert.Equal ("" + money, Label ("LevelMoneyLabel"));
		// Clearing level 3 as the top level is expected to move TopLevel, LevelSelected and
		// Levellock to 4.
		Assert.Equal (4, PlayerPrefs.GetInt ("TopLevel"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Levellock"));
		Assert.True (On ("Levelcomplete"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelResults"));
		// Counting the win's last 0.1 s wait, the load must fall between 4.9 and 5.1 seconds after
		// the enemies die.
		Run ("wait 4.8");
		Assert.Equal ("Level", Application.loadedLevelName);
		Run ("wait 0.2");
		Assert.Equal ("LevelResults", Application.loadedLevelName);
	}

	[Fact]
	public void LevelWonOnReplayPaysNothingAndOnLastLevelLoadsSelection () {
		// Level 2 below a top level of 5 is a replay: nothing is paid, LevelSelected still moves
		// on to 3 and TopLevel stays.
		Win (2, 5);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCashEarned"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCashEarned"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.Equal (5, PlayerPrefs.GetInt ("TopLevel"));
		// Level 20 pays levelMoney[20] = 1100 and is expected to lead to LevelSelection rather
		// than LevelResults.
		Win (20, 20);
		int paid = PlayerPrefs.GetInt ("TotalCashEarned");
		Assert.Equal (Program.Find ("EnemyController").GetComponent<EnemyController> ().levelMoney[20], paid);
		Assert.Equal (20, PlayerPrefs.GetInt ("TopLevel"));
		Run ("wait 5");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		// Rebuilding without Play keeps the prefs from the first clear, so the repeat must pay
		// nothing more; killing Enemies removes all three enemies with it.
		Program.Build ();
		Run ("wait 0.1", "press Cutscene2 CallScene", "wait 1.5", "kill Enemies", "wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelCashEarned"));
		Assert.Equal (paid, PlayerPrefs.GetInt ("TotalCashEarned"));
	}

	[Fact]
	public void LevelFailedAtNoHealthThenWinsNothing () {
		// LevelResults is set first so the test can see failure put it back to 0.
		Play ("pref LevelResults 1", "wait 0.1", "press Cutscene SceneFinish", "health 0", "wait 0.1");
		Assert.True (On ("LevelFailed"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelResults"));
		Run ("kill Enemies", "wait 0.1");
		Assert.False (On ("Levelcomplete"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCashEarned"));
		Run ("wait 5");
		Assert.Equal ("LevelResults", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyCountShowsEnemiesLeftAndTotalCash () {
		Play ("pref TotalCashEarned 700", "wait 0.1", "press Cutscene SceneFinish", "wait 0.1");
		Assert.Equal ("3", Label ("EnemyCountLabel"));
		Assert.Equal ("700", Label ("TotalCashLabel"));
		Run ("kill Enemy2", "wait 0.1");
		Assert.Equal ("2", Label ("EnemyCountLabel"));
	}

	[Fact]
	public void CameraTutorialShowsOnLevelZeroForTwoSeconds () {
		Play ("wait 0.1", "press Cutscene SceneFinish", "wait 0.1");
		Assert.True (On ("CameraTutorial"));
		Run ("wait 2");
		Assert.False (On ("CameraTutorial"));
		Play ("pref LevelSelected 1", "wait 0.1", "press Cutscene SceneFinish", "wait 0.1");
		Assert.False (On ("CameraTutorial"));
	}

	[Fact]
	public void WeatherTurnsEveningNightAndDayEveryHundredSeconds () {
		// Build sets timeLeft to 100; the test checks the scene at 60, 160, 260 and 360 seconds,
		// comparing ambient intensity to two decimals.
		Play ("wait 60");
		Assert.False (On ("Evening") || On ("Night") || On ("Rain"));
		Assert.Equal (2.18, RenderSettings.ambientIntensity, 2);
		Run ("wait 100");
		Assert.True (On ("Evening") && On ("Rain") && !On ("Night"));
		Assert.Equal ("EveningSky", RenderSettings.skybox.name);
		Assert.Equal (1.18, RenderSettings.ambientIntensity, 2);
		Run ("wait 100");
		Assert.True (On ("Night") && !On ("Evening"));
		Assert.Equal ("NightSky", RenderSettings.skybox.name);
		Assert.Equal (0.61, RenderSettings.ambientIntensity, 2);
		Run ("wait 100");
		Assert.False (On ("Evening") || On ("Night") || On ("Rain"));
		Assert.Equal ("DaySky", RenderSettings.skybox.name);
	}

	[Fact]
	public void SoundsAreOnOnceTheSceneStarts () {
		Play ("wait 0.1");
		Assert.True (On ("BGM") && On ("AllSounds"));
	}

	[Fact]
	public void WeaponShowsOnlyWhenItsPrefIsOne () {
		Play ("pref Sword 1", "wait 0.1", "press Cutscene SceneFinish", "wait 0.1");
		Assert.True (On ("Sword"));
		Assert.False (On ("Axe"));
	}

	[Fact]
	public void PauseHoldsTimersUntilResumed () {
		// With the time scale at 0, RunFrame gives each frame a deltaTime of 0.02 * 0 = 0, so the
		// 3 s wait advances neither the Invoke clock nor deltaTime, and the tutorial is expected
		// to still be on.
		Play ("wait 0.1", "press Cutscene SceneFinish", "wait 0.1", "press PauseButton pauseGame", "wait 3");
		Assert.True (On ("PauseSettings"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (On ("CameraTutorial"));
		Run ("press PauseButton resumeGame", "wait 2");
		Assert.False (On ("CameraTutorial"));
		Run ("press PauseButton activefalse");
		Assert.False (On ("PauseSettings"));
	}

	[Fact]
	public void IntroCutsceneHoldsGameplayOffUntilSceneFinish () {
		string[] gameplay = { "Player", "ThirdPersonCamera", "CF", "UIRoot", "EnemyController" };
		Play ("kill Cutscene2", "wait 0.1");
		Assert.All (gameplay, name => Assert.False (On (name)));
		Run ("press Cutscene SceneFinish", "press Cutscene DarkSplash");
		Assert.All (gameplay, name => Assert.True (On (name)));
		Assert.Equal ("dark", ImageState ());
	}

	[Fact]
	public void SecondCutsceneWakesGameplayInSteps () {
		// Timeline after CallScene: at 1.0 s CF and UIRoot are still off, by 1.1 s they are on
		// with Image not yet played, and by 1.5 s Image plays dark.
		Play ("kill Cutscene", "wait 0.1", "press Cutscene2 CallScene", "wait 0.1");
		Assert.False (On ("Cutscene2"));
		Assert.All (new[] { "Player", "ThirdPersonCamera", "Enemies", "EnemyController" }, name => Assert.True (On (name)));
		v3rdPersonCamera camera = Program.Find ("ThirdPersonCamera").GetComponent<v3rdPersonCamera> ();
		Assert.Same (Program.Find ("Player").transform, camera.target);
		Assert.Same (camera.target, camera.currentTarget);
		Run ("wait 0.9");
		Assert.False (On ("CF") || On ("UIRoot"));
		Run ("wait 0.1");
		Assert.True (On ("CF") && On ("UIRoot"));
		Assert.Null (ImageState ());
		Run ("wait 0.4");
		Assert.Equal ("dark", ImageState ());
	}

	[Fact]
	public void GoogleSignInConnectsAndOutlivesTheLevel () {
		// The connection state is static and outlives Build, so it is reset by hand.
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		Play ("wait 0.1");
		Assert.Equal (GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		// mission is expected to load another level, after which only objects kept by
		// DontDestroyOnLoad remain in the scene.
		Run ("press EnemyController mission");
		Assert.NotNull (Program.Find ("GoogleSignIn"));
		Assert.Null (Program.Find ("Player"));
	}

	[Fact]
	public void FacebookInitsThenLogsInWithReadPermissions () {
		Play ("press Facebook CallFBLogout", "wait 0.1");
		Assert.Equal ("Success - Check log for details", Program.Find ("Facebook").GetComponent<MenuBase> ().Status);
		Assert.Contains ("logged in with public_profile,email,user_friends", Output ("press Facebook facebookloginExample"));
		Assert.True (Facebook.Unity.FB.IsLoggedIn);
	}

	[Fact]
	public void FacebookShareSharesAtOnceOrLogsInFirst () {
		Play ("wait 0.1", "press Facebook facebookloginExample");
		string shared = "Facebook: shared https://developers.facebook.com/ \"HeroDog fightinggames\"";
		Assert.Equal (shared, Output ("press Facebook facebookshareExample").Trim ());
		Run ("press Facebook CallFBLogout");
		// After logout, sharing prints nothing for 0.9 s; the next 0.1 s brings the login and then
		// the share, about one second after the press.
		Assert.Equal ("", Output ("press Facebook facebookshareExample", "wait 0.9"));
		Assert.Equal ("Facebook: logged in with public_profile,email,user_friends\n" + shared, Output ("wait 0.1").Trim ());
	}

	[Fact]
	public void ClickOnTheCubeLogsYes () {
		Play ();
		Assert.Equal ("yes", Output ("press Cube OnMouseDown").Trim ());
	}
}
