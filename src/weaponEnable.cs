/*
 * Leaves its object active only when the PlayerPrefs key named after the object holds 1.
 */
using UnityEngine;

public class weaponEnable : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt (gameObject.name)==1) {

			gameObject.SetActive(true);
		
		} else {

			gameObject.SetActive(false);
		
		}
	}
	

}
