using UnityEngine;

public class EXM : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Fires on a click on this object's collider and only logs.
	/// </summary>
	void OnMouseDown () {

		Debug.Log ("yes");
	
	}
}
