/*
 * Hides its own object two seconds after it starts, through a name-based Invoke.
 */
using UnityEngine;

public class camtuts : MonoBehaviour {

	void Start () {

		Invoke ("stoptut",2f);
	
	}
	
	void stoptut()
	{
		gameObject.SetActive (false);
	}
}
