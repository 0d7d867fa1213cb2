/*
 * Hides the player, its camera, the HUD objects and the enemy logic at scene start; once CallScene
 * is called, it swaps the cutscene for gameplay after 0.1 s and plays the dark animation on the
 * image at 1.5 s. The HUD objects return one second after gameplay starts. Every delayed step runs
 * through Invoke by method name, so renaming EndScene, darksplash or checkend silently stops that
 * step.
 */
using UnityEngine;
using Invector.CharacterController;

public  class Cutscene2Script : MonoBehaviour {

	
	public  GameObject superDog;
	public  GameObject Thirdpersoncamera;
	public  GameObject cutscene;
	public  GameObject Image;
	public GameObject Level_enemys;
	public GameObject UIroot;
	public GameObject Cf;
	public GameObject enemycontroller;
	

	
	void Start (){




		enemycontroller.SetActive (false);
		UIroot.SetActive (false);
		Cf.SetActive (false);
	

		
		superDog.SetActive (false);
		Thirdpersoncamera.SetActive (false);
		
		
	}


	public void CallScene(){
		
		Invoke ("EndScene", 0.1f);

Invoke("darksplash",1.5f);

	}

	void darksplash(){
		
		Image.GetComponent<Animator>().Play("dark");
		
	}
		
	
	void EndScene()
	{
		
		cutscene.SetActive (false);
		superDog.SetActive (true);
		Thirdpersoncamera.SetActive (true);
		Thirdpersoncamera.GetComponent<v3rdPersonCamera>().target = superDog.transform;
		Thirdpersoncamera.GetComponent<v3rdPersonCamera>().currentTarget = superDog.transform;
		Level_enemys.SetActive (true);
		enemycontroller.SetActive (true);
		Invoke ("checkend", 1f);



	}

	void checkend()
	{
		Cf.SetActive (true);
		UIroot.SetActive (true);
	}
}
