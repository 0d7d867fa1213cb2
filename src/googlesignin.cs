/*
 * Keeps its object alive across scene loads and asks the Google Play connection to connect when it
 * is not already connected.
 */
using UnityEngine;
using SA.Common.Pattern;

public class googlesignin : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		DontDestroyOnLoad (gameObject);
		
		if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			GooglePlayConnection.Instance.connect ();
		}
	}
}
