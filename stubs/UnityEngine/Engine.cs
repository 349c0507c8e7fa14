// The engine's stand-in, not Unity: scenes, objects, components and frames as far as the game's
// scripts use them, and the few members a host needs to build a scene and play its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's side: the scenes of the build, the loaded scene's objects and its frames.
	/// </summary>
	public static class Engine {
		public static Action<int> BuildScene;
		public static int SceneCount;
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static int loaded = -1, pending = -1;
		internal static readonly List<IEnumerator> routines = new List<IEnumerator> ();
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly List<MonoBehaviour> starting = new List<MonoBehaviour> ();

		public static List<MonoBehaviour> Scripts () => Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();

		/// <summary>
		/// Replaces the scene at once: the host builds and wires it, then every script wakes; Start
		/// waits for the first frame.
		/// </summary>
		public static void Load (int index) {
			pending = -1;
			if (index < 0 || index >= SceneCount) {
				Console.WriteLine ("Scene " + index + " is not in the build");
				return;
			}
			Objects.Clear ();
			routines.Clear ();
			invokes.Clear ();
			starting.Clear ();
			loaded = index;
			BuildScene (index);
			starting.AddRange (Scripts ());
			foreach (var script in starting)
				Call (script, "Awake");
		}

		/// <summary>
		/// One frame: the scene that LoadLevel asked for after the last one, Start where it is due,
		/// Update of active objects, Invokes whose scaled time has passed, coroutines whose download
		/// is done; then the keys held in it are kept for GetKeyDown.
		/// </summary>
		public static void Frame (float seconds) {
			if (pending >= 0)
				Load (pending);
			var newScripts = starting.ToList ();
			starting.Clear ();
			foreach (var script in newScripts)
				Call (script, "Start");
			foreach (var script in Scripts ())
				if (script.gameObject.activeSelf)
					Call (script, "Update");
			var scaled = seconds * Time.timeScale;
			var waiting = invokes;
			invokes = new List<(MonoBehaviour, string, float)> ();
			foreach (var (script, method, time) in waiting)
				if (time > scaled)
					invokes.Add ((script, method, time - scaled));
				else
					Call (script, method);
			foreach (var routine in routines.ToList ())
				Step (routine);
			Input.held = new HashSet<KeyCode> (Input.keys);
		}

		/// <summary>
		/// Calls a script's method by name, as the engine and a button do; an exception is printed and
		/// play goes on, and a method that returns IEnumerator runs as a coroutine.
		/// </summary>
		public static void Call (MonoBehaviour script, string name) {
			var method = script.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if (method?.Invoke (script, null) is IEnumerator routine)
					script.StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}

		internal static void Step (IEnumerator routine) {
			if (routine.Current is WWW www && !www.isDone)
				return;
			try {
				if (routine.MoveNext ())
					return;
			} catch (Exception e) {
				Console.WriteLine (e);
			}
			routines.Remove (routine);
		}
	}

	public class GameObject {
		public string name;
		public readonly GameObject parent;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name, GameObject parent = null) {
			this.name = name;
			this.parent = parent;
			Engine.Objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		internal bool Under (GameObject root) => this == root || parent != null && parent.Under (root);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () => gameObject.components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () =>
			Engine.Objects.Where (o => o.Under (gameObject)).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
	}

	public class MonoBehaviour : Component {
		public static void print (object message) => Debug.Log (message);

		public void StartCoroutine (string methodName) => Engine.Call (this, methodName);

		public void StartCoroutine (IEnumerator routine) {
			Engine.routines.Add (routine);
			Engine.Step (routine);
		}

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, time));
	}
}
