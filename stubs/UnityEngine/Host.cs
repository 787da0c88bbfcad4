// Stand-in for Unity's UnityEngine: the host's side that the engine itself does (frames, coroutines,
// time, scenes, input, saved settings), for the start (example/) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Routine {
			public IEnumerator body;
			public int frame;
			public double until;
		}

		/// <summary>The build's scene names by index, and the code that builds a scene.</summary>
		public static string[] scenes;
		public static Action<int> build;
		/// <summary>The clips started since the host last cleared the list.</summary>
		public static readonly List<(AudioSource source, AudioClip clip)> played = new List<(AudioSource, AudioClip)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double time, levelTime;
		internal static int frameCount, levelToLoad = -1;

		/// <summary>Makes a built object a prefab: not live, only Instantiate makes live copies of it.</summary>
		public static GameObject Prefab(GameObject go) {
			go.prefab = true;
			return go;
		}

		public static IEnumerable<GameObject> Live() {
			return objects.Where(o => o.live).ToList();
		}

		/// <summary>Starts again from nothing: no objects, no saved settings, no input, game time 0.</summary>
		public static void Reset() {
			objects.Clear();
			played.Clear();
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.mousePosition = new Vector3(0, 0, 0);
			AudioListener.pause = false;
			GoogleMobileAds.Api.BannerView.shown = null;
			Time.timeScale = 1;
			time = levelTime = 0;
			levelToLoad = -1;
		}

		/// <summary>Every live object not kept by DontDestroyOnLoad goes, then scene i is built.</summary>
		public static void Load(int i) {
			foreach (GameObject o in Live().Where(o => !o.transform.root.gameObject.kept)) {
				Gone(o);
			}
			objects.RemoveAll(o => !o.live);
			Application.loadedLevel = i;
			levelTime = 0;
			build(i);
			AwakeAll();
		}

		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds * 60); n > 0; n--) {
				Frame();
			}
		}

		/// <summary>One frame of 1/60 s; input, if given, is handled as the UI does, before the scripts' Update.</summary>
		public static void Frame(Action input = null) {
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			levelTime += Time.deltaTime;
			AwakeAll();
			foreach (MonoBehaviour mb in Scripts(true).Where(mb => !mb.started)) {
				mb.started = true;
				Call(mb, "Start");
			}
			Physics.Step();
			input?.Invoke();
			foreach (MonoBehaviour mb in Scripts(true)) {
				Call(mb, "Update");
			}
			ResumeAll(r => !(r.body.Current is WaitForEndOfFrame) && r.frame < frameCount && time >= r.until - 1e-9);
			GUI.labels.Clear();
			foreach (MonoBehaviour mb in Scripts(true)) {
				Call(mb, "OnGUI");
			}
			ResumeAll(r => r.body.Current is WaitForEndOfFrame);
			foreach (GameObject o in Live().Where(o => o.destroyAt <= time + 1e-9)) {
				foreach (Transform t in o.GetComponentsInChildren<Transform>()) {
					Gone(t.gameObject);
				}
				o.transform.parent = null;
			}
			objects.RemoveAll(o => o.destroyed);
			if (levelToLoad >= 0) {
				int i = levelToLoad;
				levelToLoad = -1;
				Load(i);
			}
		}

		/// <summary>The object goes; its scripts that woke get OnDestroy.</summary>
		static void Gone(GameObject o) {
			o.destroyed = true;
			foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().Where(mb => mb.awoken)) {
				Call(mb, "OnDestroy");
			}
		}

		internal static void AwakeAll() {
			foreach (MonoBehaviour mb in Scripts(false).Where(mb => !mb.awoken)) {
				mb.awoken = true;
				Call(mb, "Awake");
			}
		}

		static List<MonoBehaviour> Scripts(bool enabledOnly) {
			return Live().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(mb => mb.enabled || !enabledOnly).ToList();
		}

		/// <summary>Calls a script's message method if it has one; an exception goes to standard error.</summary>
		internal static bool Call(MonoBehaviour mb, string method, params object[] args) {
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(mb, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		static void ResumeAll(Func<Routine, bool> due) {
			foreach (MonoBehaviour mb in Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				foreach (Routine r in mb.routines.Where(due).ToList()) {
					mb.routines.Remove(r);
					Resume(mb, r.body);
				}
			}
		}

		internal static void Resume(MonoBehaviour mb, IEnumerator body) {
			try {
				if (!body.MoveNext()) {
					return;
				}
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				return;
			}
			WaitForSeconds wait = body.Current as WaitForSeconds;
			mb.routines.Add(new Routine { body = body, frame = frameCount, until = wait == null ? 0 : time + wait.seconds });
		}

		internal static GameObject Clone(GameObject src, Transform parent) {
			GameObject go = new GameObject(src.name) { tag = src.tag, active = src.active };
			go.components.Clear();
			go.components.AddRange(src.components.Select(c => c.CloneFor(go)));
			go.transform = go.GetComponent<Transform>();
			go.transform.parent = parent;
			foreach (Transform child in src.transform.children) {
				Clone(child.gameObject, go.transform);
			}
			return go;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time { get { return (float)Engine.time; } }
		public static float timeSinceLevelLoad { get { return (float)Engine.levelTime; } }
	}

	public enum SystemLanguage { English, Spanish, Japanese, Korean, Portuguese, Russian, Unknown }

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel]; } }

		/// <summary>The machine's language, from its culture (LANG).</summary>
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>Set by the host: the fingers down (pixels, 0,0 bottom left) and the mouse.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Length; } }
	}

	/// <summary>Kept in memory; a missing key reads 0 or "".</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && !(v is string) ? Convert.ToInt32(v) : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }
		/// <summary>Leaves out the maximum.</summary>
		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
		/// <summary>Keeps the maximum.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
	}

	/// <summary>Writes to standard error, the player log.</summary>
	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
