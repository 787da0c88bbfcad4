// Stand-in for Unity's UnityEngine: sound, sprites, animation, GUI labels and coroutine waits. No
// drawing and no real sound: what starts and what shows is kept for the start's print and the tests.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>A blank placeholder with a name.</summary>
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>A blank placeholder with a name.</summary>
	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		/// <summary>The clip counts as started: it goes into Engine.played.</summary>
		public void Play() { Engine.played.Add((this, clip)); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour {
		/// <summary>The triggers set, in order.</summary>
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public enum TextAnchor { UpperLeft, UpperRight }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		/// <summary>The labels of the last frame.</summary>
		public static readonly List<(Rect rect, string text, GUIStyle style)> labels = new List<(Rect, string, GUIStyle)>();

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add((position, text, style)); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
