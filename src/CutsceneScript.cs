/*
 * Keeps the camera, player, HUD objects and enemy controller off while the cutscene plays.
 * SceneFinish turns all five back on, and DarkSplash plays the image's dark animation state.
 */
using UnityEngine;

public class CutsceneScript : MonoBehaviour {

	public GameObject CF;
	public GameObject uroot;

	public GameObject Image;

	public GameObject thirdPersonCamera;

	public GameObject superDog;

	public GameObject EnemyController;

	void Start () {






		thirdPersonCamera.SetActive (false);
		superDog.SetActive (false);
		CF.SetActive (false);
		uroot.SetActive (false);
		EnemyController.SetActive (false);
	
	}
	
	public void SceneFinish()
	{
		thirdPersonCamera.SetActive (true);
		superDog.SetActive (true);
		CF.SetActive (true);
		uroot.SetActive (true);
		EnemyController.SetActive (true);



	}

	public void DarkSplash()
	{
		Image.GetComponent<Animator>().Play("dark");
	}
}
