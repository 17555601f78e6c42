// Stand-in for the Unity engine's player loop, time and scene loading, driven frame by frame by the player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Engine {
		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public float time;
			public float rate;
		}

		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyed = new List<Object> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>> ();

		internal static MethodInfo Method (object target, string name) {
			return target.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static bool Runs (MonoBehaviour b) {
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Call (string name, bool started = true) {
			foreach (MonoBehaviour b in objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ())) {
				if (Runs (b) && b.started == started) {
					b.started = true;
					MethodInfo method = Method (b, name);
					if (method != null) {
						method.Invoke (b, null);
					}
				}
			}
		}

		// One frame of 1/60 s: the pending scene, Start, FixedUpdate, physics, Update, Invokes, coroutines, LateUpdate, then Destroy and OnDestroy.
		public static void Frame () {
			if (SceneManager.pending != null) {
				destroyed.AddRange (objects);
				DestroyPending ();
				invokes.Clear ();
				coroutines.Clear ();
				Application.loadedLevelName = SceneManager.pending;
				SceneManager.pending = null;
				SceneManager.build (Application.loadedLevelName);
			}
			Time.frameCount++;
			Time.time += Time.deltaTime;
			// Start goes only to behaviours not yet started. No Awake or OnEnable is ever called
			// here, though Unity calls both.
			Call ("Start", false);
			// FixedUpdate runs exactly once a frame at the same 1/60 s step, where Unity runs it
			// zero or more times on its own fixed step.
			Call ("FixedUpdate");
			foreach (Rigidbody2D body in objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Rigidbody2D> ()).ToList ()) {
				body.Step ();
			}
			Call ("Update");
			foreach (Invocation i in invokes.Where (i => i.time <= Time.time).ToList ()) {
				if (i.rate > 0) {
					i.time += i.rate;
				} else {
					invokes.Remove (i);
				}
				if (Runs (i.target)) {
					Method (i.target, i.method).Invoke (i.target, null);
				}
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToList ()) {
				// Each coroutine steps once a frame whatever it yielded, so a yielded wait resumes
				// on the next frame, unlike Unity.
				if (!c.Key || !c.Value.MoveNext ()) {
					coroutines.Remove (c);
				}
			}
			Call ("LateUpdate");
			DestroyPending ();
		}

		static void DestroyPending () {
			while (destroyed.Count > 0) {
				Object o = destroyed[0];
				destroyed.RemoveAt (0);
				if (o is GameObject g) {
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().Where (b => b.started && !b.destroyed)) {
						Method (b, "OnDestroy")?.Invoke (b, null);
					}
					g.components.ForEach (c => c.destroyed = true);
					destroyed.AddRange (g.children);
					objects.Remove (g);
				} else {
					((Component)o).gameObject.components.Remove ((Component)o);
				}
				o.destroyed = true;
			}
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
		public static float time;
		public static int frameCount;
	}

	namespace SceneManagement {
		public static class SceneManager {
			public static string pending;
			// The one hook through which the player builds the scene that was loaded.
			public static Action<string> build;

			public static void LoadScene (string sceneName) {
				pending = sceneName;
			}
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName = string.Empty;
		public static string dataPath = "Assets";
		public static bool quit;

		public static void LoadLevel (string name) {
			SceneManagement.SceneManager.LoadScene (name);
		}

		// Ends the player's run after its current command; a test process goes on.
		public static void Quit () {
			PlayerPrefs.Save ();
			quit = true;
			Debug.Log ("Application quits");
		}

		public static void OpenURL (string url) {
			Debug.Log ("Opens URL " + url);
		}

		public static void CaptureScreenshot (string filename) {
			Debug.Log ("Screenshot to " + filename);
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer, WindowsEditor, Android, IPhonePlayer, tvOS, WP8Player, WSAPlayerARM, WSAPlayerX64, WSAPlayerX86
	}
}
