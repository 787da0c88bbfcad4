// The start: Unity's part. Loads scene 0, then takes one command a line on standard input and
// prints what the screen shows after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The PlayerPrefs keys shown after each command, in this order; "Type" is read as a string and
	/// the rest as ints, so a key never set prints as empty or 0.
	/// </summary>
	static readonly string[] keys = { "Type", "Score", "Lives", "Time", "ExtraTime", "points", "Combo", "Sound", "Ambiance" };

	public static void Main() {
		// Must come before Engine.Load, which calls the Engine.build that Register sets.
		Scenes.Register();
		Engine.Load(0);
		// Shows the state right after the scene is built, before any frame has run.
		Print();
		// Reads until end of input; a blank line is skipped and prints nothing.
		for (string line; (line = Console.ReadLine()) != null; ) {
			if (line.Trim().Length == 0) {
				continue;
			}
			// A failing command prints an error line, and the state is still printed after it.
			try {
				Command(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			Print();
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under any LANG; a malformed word throws, and
	/// Main reports it as an error line.
	/// </summary>
	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>wait S, touch X Y, release, click OBJECT METHOD (a click is handled in one frame).</summary>
	public static void Command(string line) {
		// A missing argument makes w[1] or w[2] throw IndexOutOfRangeException, which Main reports
		// like any other error.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0]) {
			case "wait":
				// Runs round(S × 60) frames, so "wait 0.5" gives 30 frames of 1/60 s each.
				Engine.Run(Number(w[1]));
				break;
			case "touch":
				// The touch sets both the mouse and a single finger at the same pixel, and it
				// stays down for every later frame until "release".
				Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
				Input.touches = new[] { new Touch { position = Input.mousePosition } };
				break;
			case "release":
				Input.touches = new Touch[0];
				break;
			case "click":
				// Find only sees live, active objects, so a prefab or a hidden object gives this
				// error.
				GameObject target = GameObject.Find(w[1]) ?? throw new ArgumentException("no live object " + w[1]);
				string error = null;
				// The click runs as the frame's input, after the physics step and before Update,
				// so a click also advances time by one frame.
				Engine.Frame(() => {
					try {
						// SendMessage throws MissingMethodException only when no script on the
						// object has the method. The error is kept here so the frame can finish,
						// and it is raised after the frame.
						target.SendMessage(w[2]);
					} catch (MissingMethodException e) {
						error = e.Message;
					}
				});
				if (error != null) {
					throw new ArgumentException(error);
				}
				break;
			default:
				throw new ArgumentException("unknown command " + w[0] + " (wait S, touch X Y, release, click OBJECT METHOD)");
		}
	}

	static void Print() {
		Console.WriteLine("== " + Application.loadedLevelName + string.Format(CultureInfo.InvariantCulture, " at {0:0.00} s", Time.time) + (Time.timeScale == 0 ? " (paused)" : ""));
		Console.WriteLine(string.Join(" ", keys.Select(k => k + "=" + (k == "Type" ? PlayerPrefs.GetString(k) : PlayerPrefs.GetInt(k).ToString()))));
		Camera cam = Camera.main;
		// cam is dereferenced only when an object with one of these tags exists. The "(cut)" mark
		// shows an object whose BoxCollider has become a trigger.
		foreach (string tag in new[] { "Fruit", "Bomb", "Coin", "Clock" }) {
			foreach (GameObject o in GameObject.FindGameObjectsWithTag(tag)) {
				Vector3 p = cam.WorldToScreenPoint(o.transform.position);
				Console.WriteLine(string.Format("{0} {1} at {2:0} {3:0}{4}", tag, o.name, p.x, p.y, o.GetComponent<BoxCollider>().isTrigger ? " (cut)" : ""));
			}
		}
		Console.WriteLine("sounds: " + string.Join(", ", Engine.played.Select(p => (p.clip?.name ?? "none") + (p.source.volume == 0 ? " (muted)" : "")))
			+ (AudioListener.pause ? " [all audio paused]" : ""));
		// Clearing after printing means each print lists only the sounds started since the
		// previous one.
		Engine.played.Clear();
		// Instantiate names copies "name(Clone)". The "Music" prefab itself is not live, so only a
		// copy is found here.
		AudioSource music = GameObject.Find("Music(Clone)")?.GetComponent<AudioSource>();
		Console.WriteLine("music: " + (music == null ? "none" : music.clip?.name + (music.volume == 0 ? " (muted)" : "")));
		var shown = Engine.Live().Where(o => o.activeInHierarchy).ToList();
		// Only enabled Images on active objects are listed, and a position is shown only for
		// objects whose transform is a RectTransform.
		Console.WriteLine("images: " + string.Join(", ", shown.Where(o => o.GetComponent<Image>()?.enabled == true).Select(o => o.name + " " + o.GetComponent<Image>().sprite?.name
			+ (o.transform is RectTransform r ? string.Format(" at {0:0} {1:0}", r.anchoredPosition.x, r.anchoredPosition.y) : ""))));
		Console.WriteLine("sprites: " + string.Join(", ", shown.Where(o => o.GetComponent<SpriteRenderer>() != null).Select(o => o.name + " " + o.GetComponent<SpriteRenderer>().sprite?.name)));
		// GUI.labels is cleared each frame before OnGUI, so this shows the labels of the last
		// frame only.
		Console.WriteLine("labels: " + string.Join(", ", GUI.labels.Select(l => "\"" + l.text + "\" " + l.style.alignment)));
		Console.WriteLine("banner: " + (GoogleMobileAds.Api.BannerView.shown == null ? "none" : "blank banner at " + GoogleMobileAds.Api.BannerView.shown.position));
	}
}
