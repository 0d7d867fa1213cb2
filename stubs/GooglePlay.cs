// A plain stand-in for the Google Play plug-in, written from what src/ calls: a sign-in service that
// only logs that it connects and is connected from then on. Nothing goes to the network.
using UnityEngine;

namespace SA.Common.Pattern {

	public class Singleton<T> where T : new() {
		public static readonly T Instance = new T ();
	}
}

public enum GPConnectionState {
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection> {
	public static GPConnectionState state;

	public void connect () {
		Debug.Log ("Google Play: connecting");
		state = GPConnectionState.STATE_CONNECTED;
	}
}
