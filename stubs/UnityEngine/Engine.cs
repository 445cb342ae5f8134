// Stand-in for the Unity engine's player loop, plain physics and static services (Time, Input,
// Application, PlayerPrefs, Debug, Handheld): it runs the scripts frame by frame for example/ and
// tests/. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour script, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string nextScene;
		internal static bool quit;
		static int frames;

		internal static void Reset() {
			foreach (var g in objects.ToList()) g.remove();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			nextScene = null;
			quit = false;
		}

		// Takes an object built by the example out of the scene, so that it serves as a prefab.
		internal static GameObject prefab(GameObject root) {
			objects.Remove(root);
			foreach (var child in root.transform.children) prefab(child.gameObject);
			return root;
		}

		internal static List<MonoBehaviour> scripts() => objects.SelectMany(g => g.scripts(false)).ToList();

		internal static bool run(MonoBehaviour script, string method, object value) {
			var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return true;
		}

		internal static void resume(MonoBehaviour script, IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((script, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Frame() {
			Time.time = ++frames * Time.deltaTime;
			for (var fresh = scripts().FindAll(s => !s.started); fresh.Count > 0; fresh = scripts().FindAll(s => !s.started)) {
				foreach (var s in fresh) {
					s.started = true;
					if (!s.destroyed) run(s, "Start", null);
				}
			}
			foreach (var s in scripts()) {
				if (s.enabled && !s.destroyed) run(s, "Update", null);
			}
			// Physics runs after Update here, while in Unity the physics step and its enter
			// messages come before Update in each frame.
			physics();
			foreach (var i in due(invokes, i => i.due)) {
				if (!i.script.destroyed) run(i.script, i.method, null);
			}
			foreach (var r in due(routines, r => r.due)) {
				if (!r.script.destroyed) resume(r.script, r.routine);
			}
			foreach (var d in due(destroys, d => d.due)) {
				if (!d.obj.destroyed) Object.Destroy(d.obj);
			}
			if (nextScene != null) load();
			Input.down = Input.up = Input.escape = false;
		}

		static List<T> due<T>(List<T> list, Func<T, float> at) {
			Predicate<T> ready = x => at(x) <= Time.time + 0.001f;
			var found = list.FindAll(ready);
			list.RemoveAll(ready);
			return found;
		}

		// Mass 1, no bounce: a moving sphere reports each box it comes to overlap, once per entry.
		static void physics() {
			// Non-trigger boxes neither stop nor deflect the sphere here, unlike Unity's physics,
			// and the enter messages reach only the sphere's own scripts, while Unity also sends
			// them to the box's object.
			foreach (var body in objects.SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) {
				if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
				body.transform.position += body.velocity * Time.fixedDeltaTime;
				var sphere = body.GetComponent<SphereCollider>();
				if (sphere == null || !sphere.enabled) continue;
				foreach (var box in objects.SelectMany(g => g.components.OfType<BoxCollider>()).ToList()) {
					if (!box.enabled || !overlaps(body.transform.position, sphere.radius, box)) {
						body.touching.Remove(box);
					} else if (body.touching.Add(box)) {
						foreach (var s in body.gameObject.scripts(false).ToList()) {
							if (box.isTrigger) run(s, "OnTriggerEnter", box);
							else run(s, "OnCollisionEnter", new Collision { collider = box });
						}
					}
				}
			}
		}

		static bool overlaps(Vector3 centre, float radius, BoxCollider box) {
			Vector3 d = centre - box.transform.position, half = box.size * 0.5f;
			float x = Math.Max(Math.Abs(d.x) - half.x, 0), y = Math.Max(Math.Abs(d.y) - half.y, 0), z = Math.Max(Math.Abs(d.z) - half.z, 0);
			return x * x + y * y + z * z <= radius * radius;
		}

		static void load() {
			string name = nextScene;
			nextScene = null;
			foreach (var g in objects.FindAll(g => !g.kept && g.transform.parent == null)) g.remove();
			Console.WriteLine("[scene] " + name);
			int first = objects.Count;
			scenes[name]();
			Application.loadedLevelName = name;
			foreach (var s in objects.Skip(first).SelectMany(g => g.scripts(false)).ToList()) {
				if (!s.destroyed) run(s, "Awake", null);
			}
		}
	}

	public static class Time {
		/// <summary>
		/// These are fixed here, unlike Unity, where deltaTime follows each frame's real length and
		/// timeScale can be set.
		/// </summary>
		public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f, timeScale = 1;
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }

	// Set by the example for the next frame; "down", "up" and the key last one frame.
	public static class Input {
		internal static bool down, held, up, escape;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// The button number is ignored here, while Unity tells the buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonUp(int button) => up;
		public static bool GetKeyDown(KeyCode key) => escape && key == KeyCode.Escape;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Engine.nextScene = name;
		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);

		public static void Quit() {
			Console.WriteLine("[quit]");
			Engine.quit = true;
		}
	}

	// Kept in a key=value file beside the program, as a phone keeps them between launches.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, int> saved;
		static Dictionary<string, int> keys => saved ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => keys.ContainsKey(key);
		public static int GetInt(string key) => keys.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) {
			keys[key] = value;
			// Each SetInt writes the file at once here, while Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() {
			keys.Clear();
			File.Delete(file);
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Handheld {
		public static void Vibrate() => Console.WriteLine("[vibrate]");
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
