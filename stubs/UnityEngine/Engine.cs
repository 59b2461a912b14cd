// Plain stand-in for the Unity engine (not the engine): the build's scenes, their loading and the
// frame loop, with the few members that the host needs to hand in scenes, feed input, run a frame
// and read what is visible and heard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The scene changes at the end of the frame.
		public static void LoadLevel(int index) { Engine.next = index; }
		public static void LoadLevel(string name) { Engine.next = Engine.scenes.FindIndex(s => s.name == name); }
		public static void Quit() { Engine.quit = true; }
		public static void CaptureScreenshot(string filename) { System.IO.File.WriteAllText(filename, Engine.Describe()); }
	}

	public static class Engine {
		// The build's scene list: each a name and the code that lays it out.
		public static readonly List<(string name, Action layOut)> scenes = new List<(string, Action)>();
		// Clips heard since the host last cleared the list.
		public static readonly List<string> heard = new List<string>();
		public static bool quit;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(GameObject obj, float time)> destroyAt = new List<(GameObject, float)>();
		internal static readonly List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static int next = -1;

		// Starts a run afresh on that scene: no objects, saved ints, time or sound from before.
		public static void Start(int index) {
			scene.Clear();
			destroyAt.Clear();
			invokes.Clear();
			heard.Clear();
			PlayerPrefs.values.Clear();
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			Load(index);
		}

		// A prefab: held out of the scene, so that Find does not see it and its scripts do not run.
		public static GameObject Prefab(GameObject root) {
			foreach (Transform t in Tree(root.transform)) scene.Remove(t.gameObject);
			return root;
		}

		public static void Frame(float seconds, KeyCode? key, Vector3 mouse) {
			Input.down = key;
			Input.mousePosition = mouse;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Objects made during the frame join the next one.
			List<MonoBehaviour> scripts = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour s in scripts) {
				if (Runs(s) && !s.started) {
					s.started = true;
					Call(s, "Start", null);
				}
			}
			foreach (MonoBehaviour s in scripts) if (Runs(s) && s.started) Call(s, "Update", null);
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(i);
				if (i.script) Call(i.script, i.method, null);
			}
			foreach (var d in destroyAt.Where(d => d.time <= Time.time).ToList()) {
				destroyAt.Remove(d);
				Remove(d.obj);
			}
			if (next >= 0) Load(next);
			Input.down = null;
		}

		// What the screen shows: the scene, each shown object (* when it can be tapped), the texts
		// shown, the clips heard and what is playing.
		public static string Describe() {
			List<GameObject> shown = scene.Where(g => g.activeInHierarchy && g.renderer && g.renderer.enabled).ToList();
			var lines = new List<string> { "[" + Application.loadedLevelName + "] " + string.Join(" ", shown.Select(g => g.name + (g.collider && g.collider.enabled ? "*" : ""))) };
			foreach (TextMesh t in shown.Select(g => g.GetComponent<TextMesh>()).Where(t => t && !string.IsNullOrEmpty(t.text)))
				lines.Add("text: " + t.text.Replace("\n", " | "));
			if (heard.Count > 0) lines.Add("heard: " + string.Join(", ", heard));
			foreach (AudioSource a in scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<AudioSource>()).Where(a => a && a.isPlaying))
				lines.Add("playing: " + a.clip.name + (a.mute ? " (muted)" : ""));
			return string.Join("\n", lines);
		}

		static bool Runs(MonoBehaviour s) { return s && s.enabled && s.gameObject.activeInHierarchy; }

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a script's method by name; an exception is printed and the frame goes on.
		internal static void Call(MonoBehaviour script, string name, object value) {
			MethodInfo m;
			if (!methods.TryGetValue((script.GetType(), name), out m))
				methods[(script.GetType(), name)] = m = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static IEnumerable<Transform> Tree(Transform t) { return new[] { t }.Concat(t.children.SelectMany(Tree)); }

		static void Remove(GameObject obj) {
			if (obj.destroyed) return;
			foreach (Transform t in Tree(obj.transform).ToList()) {
				t.gameObject.destroyed = true;
				scene.Remove(t.gameObject);
			}
			if (obj.transform.parent) obj.transform.parent.children.Remove(obj.transform);
		}

		static void Load(int index) {
			next = -1;
			foreach (GameObject g in scene.Where(g => !g.transform.parent && !g.kept).ToList()) Remove(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			scenes[index].layOut();
		}
	}
}
