// A plain stand-in for the Facebook SDK, written from what src/ calls: a sign-in service that grants
// what is asked at once and answers each call with a result naming it. Nothing goes to the network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {

	public delegate void InitDelegate ();

	public delegate void HideUnityDelegate (bool isUnityShown);

	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public interface IResult {
		string RawResult { get; }
	}

	public interface ILoginResult : IResult {
	}

	public interface IShareResult : IResult {
	}

	class Result : ILoginResult, IShareResult {
		public string RawResult { get; set; }
	}

	public class AccessToken {
		public static AccessToken CurrentAccessToken;
	}

	public static class FB {
		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			IsInitialized = true;
			onInitComplete ();
		}

		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			LogIn (permissions, callback);
		}

		public static void LogInWithPublishPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			LogIn (permissions, callback);
		}

		static void LogIn (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			// Sets a token at once and reports success with no login dialog, whereas the real SDK
			// asks the user and can return a cancelled or failed result.
			AccessToken.CurrentAccessToken = new AccessToken ();
			callback (new Result { RawResult = "Facebook: logged in with " + string.Join (",", permissions) });
		}

		public static void LogOut () {
			AccessToken.CurrentAccessToken = null;
		}

		public static void ShareLink (Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback) {
			// Ignores description and photo and shows no share dialog, unlike the real SDK.
			callback (new Result { RawResult = "Facebook: shared " + contentURL + " \"" + contentTitle + "\"" });
		}
	}
}

namespace Facebook.Unity.Example {

	/// <summary>
	/// The SDK example's base of its menus.
	/// </summary>
	public abstract class MenuBase : MonoBehaviour {
		public string Status;
		public string LastResponse;

		protected virtual bool ShowBackButton () {
			return true;
		}

		protected abstract void GetGui ();

		protected void HandleResult (IResult result) {
			LastResponse = result.RawResult;
			LogView.AddLog (result.RawResult);
		}
	}

	public static class LogView {
		public static void AddLog (string log) {
			Debug.Log (log);
		}
	}
}
