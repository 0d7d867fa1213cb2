/*
 * Pausing shows the settings panel and freezes scaled time; resuming and hiding the panel are
 * separate calls, so both are needed.
 */
using UnityEngine;

public class pausebutton : MonoBehaviour {

	public GameObject pausesettings;

	public void pauseGame()
	{
		pausesettings.SetActive (true);
		Time.timeScale = 0;

	}

	public void resumeGame()
	{
		Time.timeScale = 1.0f;
	}

	public void activefalse()
	{
		pausesettings.SetActive (false);

	}
}
