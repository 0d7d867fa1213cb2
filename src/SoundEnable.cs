/*
 * At scene start, turns the music and sound-effect objects on according to PlayerPrefs flags,
 * which Start itself first sets to 1.
 */
using UnityEngine;

public class SoundEnable : MonoBehaviour
{
	public GameObject BGM;
	public GameObject AllSounds;


	// Use this for initialization
	void Start ()
	{
		PlayerPrefs.SetInt("BackgroundMusic", 1);
		PlayerPrefs.SetInt ("sfx",1);


		if(PlayerPrefs.GetInt("BackgroundMusic")==1)
		{
			BGM.SetActive (true);
		}
		else
		{
			BGM.SetActive (false);
		}

		if(PlayerPrefs.GetInt("sfx")==1)
		{
			AllSounds.SetActive (true);
		}
		else
		{
			AllSounds.SetActive (true);
		}




	}
}
