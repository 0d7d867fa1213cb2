using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the engine stand-in's one scene.
public class JobTests {

	/// <summary>
	/// A fresh scene and prefs, then the commands, as the example runs them.
	/// </summary>
	static void Play (params string[] commands) {
		PlayerPrefs.DeleteAll ();
		Program.Build ();
		Run (commands);
	}

	static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	static bool On (string name) {
		return Program.Find (name).activeSelf;
	}

	static void Win (int selected, int top) {
		Play ("pref LevelSelected " + selected, "pref TopLevel " + top, "wait 0.1", "press Cutscene2 CallScene", "wait 1.5",
			"kill Enemy1", "kill Enemy2", "kill Enemy3", "wait 0.1");
	}

	[Fact]
	public void LevelWonOnFirstClearPaysAndLoadsResults () {
		Win (3, 3);
		int money = Program.Find ("EnemyController").GetComponent<EnemyController> ().levelMoney[3];
		Assert.Equal (money, PlayerPrefs.GetInt ("LevelCashEarned"));
		Assert.Equal (money, PlayerPrefs.GetInt ("TotalCashEarned"));
		Assert.Equal ("" + money, Program.Find ("LevelMoneyLabel").GetComponent<UILabel> ().text);
		Assert.Equal (4, PlayerPrefs.GetInt ("TopLevel"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.Equal (4, PlayerPrefs.GetInt ("Levellock"));
		Assert.True (On ("Levelcomplete"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelResults"));
		Run ("wait 4.8");
		Assert.Equal ("Level", Application.loadedLevelName);
		Run ("wait 0.2");
		Assert.Equal ("LevelResults", Application.loadedLevelName);
	}
}
