// A plain stand-in for the Unity engine, written from what src/ and the example call: one scene in memory,
// run a frame at a time by MonoBehaviour.RunFrame. No rendering, physics or input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			// Removes the object and its children at once, where Unity waits until the end of the
			// frame; given a component, this removes nothing, where Unity removes that component.
			GameObject.all.RemoveAll (g => g.IsUnder (obj as GameObject));
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal bool kept;
		readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		internal bool IsUnder (GameObject ancestor) {
			return this == ancestor || (transform.parent != null && transform.parent.gameObject.IsUnder (ancestor));
		}

		internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour> ().ToArray ();

		/// <summary>
		/// Only sets the flag; Unity would also call OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Calls the method on each script of this object, as a UI button or an animation event does.
		/// </summary>
		public void SendMessage (string methodName) {
			bool received = false;
			foreach (MonoBehaviour b in behaviours) {
				received |= b.Call (methodName);
			}
			if (!received) {
				// Only logs, where Unity by default reports a missing receiver as an error.
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return all.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		static double now;
		bool started;
		readonly List<(string method, double due)> invokes = new List<(string, double)> ();

		public void Invoke (string methodName, float time) {
			invokes.Add ((methodName, now + time));
		}

		internal bool Call (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, null);
			return method != null;
		}

		/// <summary>
		/// Not Unity's API: the example's engine loop. Runs one frame of the given length: due Invokes first,
		/// then Start (once) and Update of each behaviour on an active object.
		/// </summary>
		public static void RunFrame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			MonoBehaviour[] scene = GameObject.all.SelectMany (g => g.behaviours).ToArray ();
			foreach (MonoBehaviour b in scene) {
				foreach (var invoke in b.invokes.ToArray ()) {
					if (invoke.due <= now + 1e-6 && GameObject.all.Contains (b.gameObject)) {
						b.invokes.Remove (invoke);
						b.Call (invoke.method);
					}
				}
			}
			foreach (MonoBehaviour b in scene) {
				if (GameObject.all.Contains (b.gameObject) && b.gameObject.activeInHierarchy) {
					if (!b.started) {
						b.started = true;
						b.Call ("Start");
					}
					b.Call ("Update");
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live in memory only, where Unity saves them between runs.
		/// </summary>
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return prefs.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public static class RenderSettings {
		public static Material skybox;
		public static float ambientIntensity = 1f;
	}

	public class Material : Object {
	}

	public class Light : Component {
		public float intensity = 1f;
	}

	public class Animator : Component {
		public string playedState;

		public void Play (string stateName) {
			playedState = stateName;
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Ends the scene's objects, but for those given to DontDestroyOnLoad; the level's own scene is not written.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			// Objects go at once, where Unity switches scenes only after the current frame.
			GameObject.all.RemoveAll (g => !g.kept);
		}
	}
}
