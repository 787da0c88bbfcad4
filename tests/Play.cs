using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the start's own scenes and commands, from nothing, with Random seeded.</summary>
static class Play {
	public static void Open(int scene = 0) {
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Scenes.Register();
		Engine.Reset();
		Random.InitState(7);
		Engine.Load(scene);
	}

	/// <summary>Opens PlayScene from the menu: "Clasic", "Arcade" or "Zen", as MenuManger names them.</summary>
	public static void Mode(string mode) {
		Open();
		Do("click MenuManger OnPlayPress", "click MenuManger OnStartGame" + mode, "wait 0.1");
	}

	public static void Do(params string[] commands) {
		foreach (string c in commands) {
			Program.Command(c);
		}
	}

	public static bool Played(string clip) {
		return Engine.played.Any(p => p.clip?.name == clip);
	}

	public static string Sprite(string image) {
		return GameObject.Find(image).GetComponent<UnityEngine.UI.Image>().sprite.name;
	}

	public static bool Live(GameObject go) {
		return Engine.Live().Contains(go);
	}

	/// <summary>A copy of the play scene's prefab i (GameLogic's list), held still on the play plane.</summary>
	public static GameObject Throw(int i, float x, float y) {
		return (GameObject)Object.Instantiate(GameObject.Find("1").GetComponent<GameLogic>().obj[i], new Vector3(x, y, 0), Quaternion.identity);
	}

	/// <summary>A copy of prefab i let fall from just above the LostFruit trigger.</summary>
	public static void Drop(int i, float x) {
		Throw(i, x, -7.5f).GetComponent<Rigidbody>().isKinematic = false;
	}

	/// <summary>Touches the object's pixel and holds the finger there for three frames.</summary>
	public static void Slice(GameObject go) {
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		Do(string.Format(CultureInfo.InvariantCulture, "touch {0} {1}", p.x, p.y), "wait 0.05");
	}
}
