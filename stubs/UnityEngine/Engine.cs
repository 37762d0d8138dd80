// Stand-in for the Unity engine's player loop: frames, scene loads, coroutines, Invoke and a small
// 2D physics. The host registers the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {

		public const float step = 0.02f;

		/// <summary>
		/// Scene names in build order, and the host's builder that fills a scene.
		/// </summary>
		public static List<string> levels = new List<string> ();
		public static Action<string> build;

		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		public static float realTime;

		internal static string pending;
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<(MonoBehaviour owner, string name, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static List<(GameObject target, float due)> destroys = new List<(GameObject, float)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float until;
		}


		public static void Frame () {
			if (pending != null) {
				Load ();
			}
			realTime += step;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (var b in Live<MonoBehaviour> ()) {
				if (!b.awake) {
					b.awake = true;
					b.Call ("Awake");
				}
			}
			foreach (var b in Live<MonoBehaviour> ()) {
				if (b.enabled && !b.started) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (var b in Live<MonoBehaviour> ()) {
				if (b.enabled && b.started) {
					b.Call ("Update");
				}
			}
			foreach (var r in routines.ToList ()) {
				if (Time.time >= r.until && routines.Contains (r)) {
					Step (r);
				}
			}
			foreach (var i in invokes.ToList ()) {
				if (Time.time >= i.due && invokes.Remove (i)) {
					i.owner.Call (i.name);
				}
			}
			Physics ();
			foreach (var d in destroys.ToList ()) {
				if (Time.time >= d.due && destroys.Remove (d)) {
					Remove (d.target);
				}
			}
			Input.keys.Clear ();
		}


		static IEnumerable<T> Live<T> () {
			return objects.ToList ().Where (o => o.activeSelf && !o.destroyed).SelectMany (o => o.components.OfType<T> ());
		}


		/// <summary>
		/// The old scene's objects, but for those kept, get OnDestroy while loadedLevelName still
		/// names the old scene; then the host builds the new one.
		/// </summary>
		static void Load () {
			foreach (var o in objects.Where (o => !o.keep).ToList ()) {
				Remove (o);
			}
			Application.loadedLevelName = pending;
			Application.loadedLevel = levels.IndexOf (pending);
			pending = null;
			build (Application.loadedLevelName);
		}


		static void Remove (GameObject target) {
			if (!objects.Remove (target)) {
				return;
			}
			target.destroyed = true;
			foreach (var b in target.components.OfType<MonoBehaviour> ()) {
				b.Call ("OnDestroy");
			}
			routines.RemoveAll (r => r.owner.gameObject == target);
			invokes.RemoveAll (i => i.owner.gameObject == target);
		}


		internal static void Run (MonoBehaviour owner, string name) {
			var routine = new Routine { owner = owner, name = name, body = (IEnumerator) owner.Call (name) };
			routines.Add (routine);
			Step (routine);
		}


		static void Step (Routine routine) {
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
			} else {
				var wait = routine.body.Current as WaitForSeconds;
				routine.until = Time.time + (wait == null ? 0 : wait.seconds);
			}
		}


		/// <summary>
		/// Gravity and velocity move each body; two colliders that come closer than the sum of
		/// their radii get OnTriggerEnter2D once, each with the other.
		/// </summary>
		static void Physics () {
			foreach (var body in Live<Rigidbody2D> ()) {
				body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
				body.transform.position += new Vector3 (body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
			}
			var colliders = Live<Collider2D> ().ToList ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			foreach (var a in colliders) {
				foreach (var b in colliders) {
					if (a != b && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius) {
						now.Add ((a, b));
						if (!touching.Contains ((a, b))) {
							foreach (var script in a.gameObject.components.OfType<MonoBehaviour> ()) {
								script.Call ("OnTriggerEnter2D", b);
							}
						}
					}
				}
			}
			touching = now;
		}
	}


	public static class Application {

		public static string loadedLevelName;
		public static int loadedLevel;

		public static void LoadLevel (string name) {
			Engine.pending = name;
		}

		public static void LoadLevel (int index) {
			Engine.pending = Engine.levels[index];
		}

		public static void Quit () {
			Engine.quit = true;
		}

		public static void OpenURL (string url) {
			Debug.Log ("Opens " + url);
		}
	}


	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}


	public enum KeyCode { Escape }


	/// <summary>
	/// The host sets the mouse (in screen pixels), whether button 0 is held, and the keys down for
	/// the next frame.
	/// </summary>
	public static class Input {

		public static Vector3 mousePosition;
		public static bool held;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && held;
		}
	}


	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}


	/// <summary>
	/// Ints in memory; Save writes them to PlayerPrefs.txt, read back at first use.
	/// </summary>
	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null) {
					prefs = System.IO.File.Exists (file) ? System.IO.File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();
				}
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return Prefs.TryGetValue (key, out var value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value;
		}

		public static void Save () {
			System.IO.File.WriteAllLines (file, Prefs.Select (p => p.Key + "=" + p.Value));
		}
	}


	public class WaitForSeconds {

		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}


	/// <summary>
	/// No network here: the request is done at once and the texture stays blank.
	/// </summary>
	public class WWW {

		public WWW (string url) {
		}

		public void LoadImageIntoTexture (Texture2D texture) {
		}
	}
}
