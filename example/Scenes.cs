// The start's scenes: Unity's part of loading a scene. Builds each scene of the build with the
// game's scripts, wired as the scripts expect; art and sound are blank placeholders named for what
// they show.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// The index in this array is the scene number passed to Build and the one loadedLevelName
	/// looks up.
	/// </summary>
	public static readonly string[] names = { "StartScene", "Options", "ChooseLevel", "PlayScene" };

	public static void Register() {
		Engine.scenes = names;
		Engine.build = Build;
	}

	/// <summary>
	/// new GameObject registers the object with Engine at once, so it is live unless it is later
	/// made a prefab.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static Image Picture(string name, string sprite) {
		Image image = Add<Image>(name);
		image.sprite = new Sprite(sprite);
		return image;
	}

	/// <summary>
	/// Adding a RectTransform replaces the object's Transform. y is the starting anchoredPosition,
	/// and the Image sprite takes the object's name.
	/// </summary>
	static RectTransform Sliding(string name, float y) {
		RectTransform rect = Add<RectTransform>(name);
		rect.anchoredPosition = new Vector2(0, y);
		rect.gameObject.AddComponent<Image>().sprite = new Sprite(name);
		return rect;
	}

	/// <summary>Gives each Sprite field of the script a sprite named after the field.</summary>
	static T WithSprites<T>(T script) {
		// GetFields() returns public fields only, and the type must be exactly Sprite, so Sprite
		// arrays are left alone.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite))) {
			f.SetValue(script, new Sprite(f.Name));
		}
		return script;
	}

	static Sprite[] Sprites(params string[] names) {
		return names.Select(n => new Sprite(n)).ToArray();
	}

	static BoxCollider Box(string name, string tag, Vector3 position, Vector3 size, bool trigger) {
		BoxCollider box = Add<BoxCollider>(name);
		box.gameObject.tag = tag;
		box.transform.position = position;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The result is a prefab, so its script does not wake until Instantiate makes a live copy.
	/// </summary>
	static GameObject Effect<T>(string name, string sprite) where T : Component, new() {
		GameObject go = new GameObject(name);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
		go.AddComponent<T>();
		return Engine.Prefab(go);
	}

	/// <summary>
	/// Music, MenuManger and BlackImage are built in every scene. ChooseLevel (2) gets only these
	/// shared objects.
	/// </summary>
	static void Build(int scene) {
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		Music m = music.AddComponent<Music>();
		m.ac = new AudioClip("menu music");
		m.jungle = new AudioClip("jungle");
		MenuManger menu = Add<MenuManger>("MenuManger");
		menu.gameObject.AddComponent<AudioSource>();
		// Music is built live and only made a prefab here; no frame runs in between, so it never
		// wakes. What plays is a "Music(Clone)" copy.
		menu.music = Engine.Prefab(music);
		menu.ac = new AudioClip("intro");
		menu.tadam = new AudioClip("tadam");
		Picture("BlackImage", "black");
		if (scene == 0) {
			Sliding("LogoRightSide", 400);
			Sliding("Menu", -600);
			Add<FPSDisplay>("FPSDisplay");
			// WithSprites fills DetectLanguage's public Sprite fields, each with a sprite named
			// after its field.
			WithSprites(Add<Image>("Title").gameObject.AddComponent<DetectLanguage>());
			Add<AudioSource>("ButtonClick").gameObject.AddComponent<ButtonClick>().buttonSound = new AudioClip("click");
		}
		if (scene == 1) {
			// The Sounds script gets its sprites by field name, plus the two buttons it toggles.
			Sounds sounds = WithSprites(Add<Sounds>("Sounds"));
			sounds.soundButton = Picture("SoundButton", "sound").gameObject.AddComponent<Button>();
			sounds.ambianceButton = Picture("AmbianceButton", "ambiance").gameObject.AddComponent<Button>();
		}
		if (scene == 3) {
			PlayScene();
		}
	}

	static void PlayScene() {
		// The tag is what Camera.main looks for. At distance 10 with a 60° view, the view at z = 0
		// is about 11.5 high and 20.5 wide at 1280×720.
		Camera cam = Add<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		// At 22 by 13, Screen slightly overfills that visible area of about 20.5 by 11.5.
		Box("Screen", "screen", Vector3.zero, new Vector3(22, 13, 0), false);
		// Sword is a 0.6 trigger box; GameSword gets its own object as sword.
		BoxCollider blade = Box("Sword", "Sword", Vector3.zero, new Vector3(0.6f, 0.6f, 1), true);
		blade.gameObject.AddComponent<GameSword>().sword = blade.gameObject;
		// A 40-wide trigger at y = -8.5 lies below the visible bottom of about -5.8, so anything
		// falling off the screen enters it.
		Box("LostFruit", "LostFruit", new Vector3(0, -8.5f, 0), new Vector3(40, 1, 1), true);

		GameObject tile = Effect<DestroyObject>("BonusTile", "tile");
		tile.tag = "Bonus";
		GameObject icon = Effect<DestroyObject>("IconGo", "X");
		GameObject light = Effect<DestroyObject>("Light", "light");
		GameObject splash = Effect<DestroySplash>("Splash", "splash");
		GameObject[] stains = Enumerable.Range(1, 5).Select(i => Effect<StainScript>("Stain" + i, "stain")).ToArray();
		GameObject smoke = Effect<SmokeBombScript>("SmokeCloud", "smoke");
		smoke.AddComponent<AudioSource>();
		smoke.GetComponent<SmokeBombScript>().gas = new AudioClip("gas");

		// The order that GameLogic's rules imply: 4 the coin, 12 the bomb, 13 the clock.
		string[] thrownNames = { "pre_pepene", "pre_tomato", "pre_ineapple", "pre_coconut", "pre_coin", "pre_eggplant",
			"pre_orange", "pre_pineapple", "pre_pinkPineapple", "pre_mandarine", "pre_banana", "pre_apple", "pre_smokeBomb", "clock" };
		GameObject[] thrown = new GameObject[thrownNames.Length];
		for (int i = 0; i < thrown.Length; i++) {
			// The tag follows the index: 4 Coin, 12 Bomb, 13 Clock, everything else Fruit.
			GameObject go = new GameObject(thrownNames[i]) { tag = i == 4 ? "Coin" : i == 12 ? "Bomb" : i == 13 ? "Clock" : "Fruit" };
			// The kinematic flag is copied into clones, so Physics.Step leaves a copy in place
			// while it stays set.
			go.AddComponent<Rigidbody>().isKinematic = true;
			go.AddComponent<BoxCollider>();
			go.AddComponent<AudioSource>();
			Object_hit hit = go.AddComponent<Object_hit>();
			// Non-fruit gets 0. Indices 0–3 map to 1–4, and from 5 on the index itself is used, so
			// the coin's gap is skipped and the eleven fruits get 1 to 11: pepene 1, eggplant 5,
			// apple 11.
			hit.fruitNo = go.tag != "Fruit" ? 0 : i < 4 ? i + 1 : i;
			hit.bonusSprites = Sprites("double points", "extra time", "bonus 10");
			hit.bonusTile = tile;
			hit.icon = icon;
			hit.lightN = light;
			hit.spain = splash;
			hit.splash = stains;
			// Each thrown object gets its own particle prefab, named like the object.
			hit.spray = Effect<DestroyParticleSystem>(thrownNames[i], "particles");
			hit.slice = new AudioClip("slice");
			hit.lostFruit = new AudioClip("lost fruit");
			hit.bombExplosion = new AudioClip("bomb");
			hit.coinPickup = new AudioClip("coin");
			// The body runs only for fruit. It adds two trigger halves at x ±0.25, which
			// Instantiate copies along with their parent.
			for (int half = 1; go.tag == "Fruit" && half <= 2; half++) {
				GameObject slice = new GameObject("slice" + half);
				slice.transform.parent = go.transform;
				slice.transform.localPosition = new Vector3(half == 1 ? -0.25f : 0.25f, 0, 0);
				slice.AddComponent<Rigidbody>().isKinematic = true;
				slice.AddComponent<MeshCollider>().isTrigger = true;
			}
			// Only the smoke bomb (index 12) gets ShowBombSmoke.
			if (i == 12) {
				go.AddComponent<ShowBombSmoke>().bombSprite = smoke;
			}
			thrown[i] = Engine.Prefab(go);
		}
		// Each spawner's world position is the parent's plus its local one: x = -5, 0, 5 at y =
		// -7. All three share the same thrown array.
		Transform spawners = new GameObject("Spawners").transform;
		spawners.position = new Vector3(0, -7, 0);
		for (int i = 1; i <= 3; i++) {
			GameObject spawner = new GameObject(i.ToString());
			spawner.transform.parent = spawners;
			spawner.transform.localPosition = new Vector3(5 * (i - 2), 0, 0);
			spawner.AddComponent<AudioSource>();
			GameLogic logic = spawner.AddComponent<GameLogic>();
			logic.obj = thrown;
			logic.inst = new AudioClip("throw");
		}

		SwipeControls swipe = Add<AudioSource>("SwipeControls").gameObject.AddComponent<SwipeControls>();
		swipe.bonusTile = tile;
		swipe.bonusSprites = Sprites("combo 3", "combo 4", "combo 5");
		swipe.missed = new AudioClip("swoosh");
		swipe.comboSound = new AudioClip("combo");

		Image clockIcon = Picture("TimeOrLives", "time");
		TimeOrLives hud = clockIcon.gameObject.AddComponent<TimeOrLives>();
		// The time icon reuses the picture's own sprite; numbers[d] is the sprite for digit d.
		hud.time = clockIcon.sprite;
		hud.lives = new Sprite("lives");
		hud.firstNr = Picture("FirstNr", "digit").gameObject;
		hud.secondNr = Picture("SecondNr", "digit").gameObject;
		hud.score1 = Picture("Score1", "digit").gameObject;
		hud.score2 = Picture("Score2", "digit").gameObject;
		hud.score3 = Picture("Score3", "digit").gameObject;
		hud.numbers = Enumerable.Range(0, 10).Select(d => new Sprite(d.ToString())).ToArray();

		TimeSounds sounds = Add<AudioSource>("TimeSounds").gameObject.AddComponent<TimeSounds>();
		sounds.clock = new AudioClip("tick");
		sounds.sound = new AudioClip("end");

		GameManager game = Add<GameManager>("GameManager");
		game.pauseOptions = new GameObject("PauseOptions");
		Image panel = Picture("PausePanel", "pause panel");
		panel.gameObject.AddComponent<Animator>();
		// The panel sits under PauseOptions, so deactivating that parent next hides the panel and
		// stops its scripts through activeInHierarchy.
		panel.transform.parent = game.pauseOptions.transform;
		game.pauseOptions.SetActive(false);
		game.quitOptions = Picture("QuitOptions", "quit panel").gameObject;
		game.quitOptions.SetActive(false);
		game.pauseButton = Picture("PauseButton", "pause").gameObject;
		Add<AdmobAds>("AdmobAds");
	}
}
