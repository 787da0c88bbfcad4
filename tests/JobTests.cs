/*
 * Runs the game end to end from its opening scene, one fact per player-visible job. Each test
 * resets the engine through Play.Open or Play.Mode with Random seeded to 7, then drives it with
 * command strings ("click", "touch", "release", "wait"). It then reads the results from
 * PlayerPrefs, the loaded scene name, Time, the clips in Engine.played, sprite names and the live
 * objects. The exact counts, positions and timings asserted hold for that seeded start and these
 * scenes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, played from the start's scenes.</summary>
public class JobTests {
	[Fact]
	public void MainMenuOpensAndWritesTheDefaultsOnce() {
		Play.Open();
		// The first open writes seven defaults (both sound flags 1, Score 0, Lives 3, Time 60,
		// ExtraTime 0, points 1) and sets Type to Classic.
		Assert.Equal(new[] { 1, 1, 0, 3, 60, 0, 1 }, new[] { "Sound", "Ambiance", "Score", "Lives", "Time", "ExtraTime", "points" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("Classic", PlayerPrefs.GetString("Type"));
		Play.Do("wait 0.5");
		Assert.True(Play.Played("intro"));
		Assert.Equal(0, GameObject.Find("LogoRightSide").GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Equal(0, GameObject.Find("Menu").GetComponent<RectTransform>().anchoredPosition.y);
		// Lives is changed and the menu reopened; reading 1 afterwards shows the defaults are not
		// rewritten when StartScene loads again.
		PlayerPrefs.SetInt("Lives", 1);
		Play.Do("click MenuManger OnOptionsPress", "click MenuManger BackOnMainMenu", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Lives"));
		// Exactly one music object survives the round trip, so returning to the menu does not add
		// a second.
		Assert.Single(Engine.Live(), o => o.name == "Music(Clone)");
	}

	[Fact]
	public void MenuNavigationLoadsUnpaused() {
		Play.Open();
		Play.Do("click MenuManger OnOptionsPress");
		Assert.Equal("Options", Application.loadedLevelName);
		Play.Do("click MenuManger BackOnMainMenu");
		Assert.Equal("StartScene", Application.loadedLevelName);
		Play.Do("click MenuManger OnPlayPress");
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
		// Restart from pause reloads PlayScene: timeSinceLevelLoad under 0.1 after a one-second
		// wait proves a fresh load, and timeScale 1 proves the pause was lifted.
		Play.Do("click MenuManger OnStartGameZen", "wait 1", "click GameManager OnPausePressed", "click MenuManger OnRestart");
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		Assert.Equal(1, Time.timeScale);
		// Leaving for the menu while paused also puts timeScale back to 1.
		Play.Do("click GameManager OnPausePressed", "click MenuManger BackOnMainMenu");
		Assert.Equal("StartScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ChoosingAModeStoresItAndOpensPlayScene() {
		// Each pair is MenuManger's OnStartGame suffix and the Type string that mode stores; every
		// mode plays tadam.
		foreach ((string method, string type) in new[] { ("Clasic", "Classic"), ("Arcade", "Arcade"), ("Zen", "Zen") }) {
			Play.Mode(method);
			Assert.Equal(type, PlayerPrefs.GetString("Type"));
			Assert.Equal("PlayScene", Application.loadedLevelName);
			Assert.True(Play.Played("tadam"));
		}
	}

	[Fact]
	public void OneMusicThroughAllScenes() {
		Play.Mode("Arcade");
		// The same music GameObject is kept across scenes and only its clip changes, from jungle
		// in play to menu music after OnQuit.
		AudioSource music = GameObject.Find("Music(Clone)").GetComponent<AudioSource>();
		Assert.Equal("jungle", music.clip.name);
		Play.Do("click GameManager OnQuit", "wait 0.1");
		Assert.Same(music.gameObject, Engine.Live().Single(o => o.name == "Music(Clone)"));
		Assert.Equal("menu music", music.clip.name);
		// The ambiance button zeroes only the music volume and leaves AudioListener running; the
		// sound button pauses all audio.
		Play.Do("click MenuManger OnOptionsPress", "click Sounds AmbianceSoundOffOn", "wait 0.05");
		Assert.Equal(0, music.volume);
		Assert.False(AudioListener.pause);
		Play.Do("click Sounds SoundOffOn", "wait 0.05");
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void SoundButtonsFlipTheirFlagsInTheSystemLanguage() {
		Play.Open();
		Play.Do("click MenuManger OnOptionsPress", "wait 0.05");
		Assert.Equal("soundOnEn", Play.Sprite("SoundButton"));
		Play.Do("click Sounds SoundOffOn", "click Sounds AmbianceSoundOffOn");
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Ambiance")));
		Assert.Equal(("soundOffEn", "ambOffEn"), (Play.Sprite("SoundButton"), Play.Sprite("AmbianceButton")));
		Play.Do("click Sounds AmbianceSoundOffOn");
		Assert.Equal(1, PlayerPrefs.GetInt("Ambiance"));
		Assert.Equal("ambOnEn", Play.Sprite("AmbianceButton"));
		// Options is reopened so the buttons read the new culture; Sound was 0 after the first
		// click, so this click turns it on and shows soundOnEs.
		CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
		Play.Do("click MenuManger BackOnMainMenu", "click MenuManger OnOptionsPress", "click Sounds SoundOffOn");
		Assert.Equal("soundOnEs", Play.Sprite("SoundButton"));
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		// A third click sets Sound back to 0, and German gets the plain sound sprite with no
		// language suffix.
		Play.Do("click MenuManger BackOnMainMenu", "click MenuManger OnOptionsPress", "click Sounds SoundOffOn");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound", Play.Sprite("SoundButton"));
	}

	[Fact]
	public void ImageShowsTheSpriteOfTheSystemLanguage() {
		// Play.Open resets the culture to en-US, so each culture is set after opening and a short
		// wait lets the title refresh; German has no title sprite, so the name read is null.
		foreach ((string culture, string sprite) in new[] { ("ja-JP", "ja"), ("ru-RU", "ru"), ("de-DE", null) }) {
			Play.Open();
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			Play.Do("wait 0.05");
			Assert.Equal(sprite, GameObject.Find("Title").GetComponent<UnityEngine.UI.Image>().sprite?.name);
		}
	}

	[Fact]
	public void FrameTimeOverlayStaysThroughSceneChanges() {
		Play.Open();
		Play.Do("wait 2");
		// Two labels: frame time upper left (1000 / 60 gives 16.7 ms) and language upper right;
		// still two after a scene change, so neither lost nor doubled.
		Assert.Equal(new[] { ("16.7 ms (60 fps)", TextAnchor.UpperLeft), ("English", TextAnchor.UpperRight) }, GUI.labels.Select(l => (l.text, l.style.alignment)));
		Play.Do("click MenuManger OnPlayPress", "wait 0.1");
		Assert.Equal(2, GUI.labels.Count);
	}

	[Fact]
	public void ButtonClickPlaysItsSound() {
		Play.Open();
		Play.Do("click ButtonClick playButtonSound");
		Assert.True(Play.Played("click"));
	}

	[Fact]
	public void SpawnersThrowAtMostOnceASecondInTheirDirection() {
		Play.Mode("Arcade");
		Dictionary<string, float> last = new Dictionary<string, float>();
		// 600 steps of 0.02 s cover 12 s of play; clearing Engine.played first leaves only that
		// step's sounds.
		for (int frame = 0; frame < 600; frame++) {
			Engine.played.Clear();
			Play.Do("wait 0.02");
			foreach ((AudioSource source, AudioClip clip) in Engine.played.Where(p => p.clip.name == "throw")) {
				Transform spawner = source.transform;
				// An unseen spawner reads as time 0, so even its first throw must come at least
				// one second in.
				Assert.True(Time.time - last.GetValueOrDefault(spawner.name) >= 1);
				last[spawner.name] = Time.time;
				// The thrown object is the newest live Object_hit within 0.1 of the spawner's x.
				GameObject thrown = Engine.Live().Last(o => o.GetComponent<Object_hit>() != null && System.Math.Abs(o.transform.position.x - spawner.position.x) < 0.1f);
				Vector3 v = thrown.GetComponent<Rigidbody>().velocity;
				Assert.False(thrown.GetComponent<Rigidbody>().isKinematic);
				// Spawner 1 throws right (x 0.3 to 3.2), spawner 3 left (-3.2 to 0.3), spawner 2
				// either way, all upward at 9.8 to 15.
				Assert.InRange(v.x, spawner.name == "1" ? 0.3f : -3.2f, spawner.name == "3" ? 0.3f : 3.2f);
				Assert.InRange(v.y, 9.8f, 15);
			}
		}
		Assert.Equal(new[] { "1", "2", "3" }, last.Keys.OrderBy(k => k));
	}

	[Fact]
	public void BladeFollowsTheFingerAndStaysStillWhilePaused() {
		Play.Mode("Zen");
		// Pixel 960, 540 puts the blade at world 5.13, 2.89 (to two decimals); a touch while
		// paused leaves it there.
		Play.Do("touch 960 540", "wait 0.05");
		Transform blade = GameObject.Find("Sword").transform;
		Assert.Equal(5.13, blade.position.x, 2);
		Assert.Equal(2.89, blade.position.y, 2);
		Play.Do("click GameManager OnPausePressed", "touch 100 100", "wait 0.05");
		Assert.Equal(5.13, blade.position.x, 2);
		// After resume and release the blade follows Input.mousePosition, and pixel 640, 360 maps
		// to the world origin.
		Play.Do("click GameManager OnResume", "release");
		Input.mousePosition = new Vector3(640, 360, 0);
		Play.Do("wait 0.05");
		Assert.Equal((0, 0), (blade.position.x, blade.position.y));
	}

	[Fact]
	public void SlicingAFruitScoresAndSplits() {
		Play.Mode("Arcade");
		// One slice of prefab 1 gives Score 1 and Combo 1, a red stain, a light and two pre_tomato
		// clones.
		GameObject fruit = Play.Throw(1, 2, 1);
		Play.Slice(fruit);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Combo")));
		Assert.True(Play.Played("slice"));
		Color stain = Engine.Live().Single(o => o.name.StartsWith("Stain")).GetComponent<SpriteRenderer>().color;
		Assert.Equal((1, 0, 0), (stain.r, stain.g, stain.b));
		Assert.NotNull(GameObject.Find("Light(Clone)"));
		Assert.Equal(2, Engine.Live().Count(o => o.name == "pre_tomato(Clone)"));
		// GetComponentsInChildren returns the parent's body first: it stays kinematic while the
		// two halves fall free, the first moving right of the second.
		Rigidbody[] halves = fruit.GetComponentsInChildren<Rigidbody>();
		Assert.True(halves[0].isKinematic);
		Assert.False(halves[1].isKinematic || halves[2].isKinematic);
		Assert.True(halves[1].velocity.x > halves[2].velocity.x);
		Play.Do("wait 2");
		Assert.False(Play.Live(fruit));
	}

	[Fact]
	public void CoinClockAndBomb() {
		Play.Mode("Arcade");
		// Prefab 4 raises points from 1 to 2 with Score 3; prefab 13 adds 10 ExtraTime, which the
		// next frame folds into Time (60 + 10 = 70).
		Play.Slice(Play.Throw(4, -3, 0));
		Assert.Equal((2, 3), (PlayerPrefs.GetInt("points"), PlayerPrefs.GetInt("Score")));
		Assert.True(Play.Played("coin"));
		Play.Slice(Play.Throw(13, 0, 0));
		Assert.Equal(10, PlayerPrefs.GetInt("ExtraTime"));
		Play.Do("wait 0.05");
		Assert.Equal(70, PlayerPrefs.GetInt("Time"));
		// Prefab 12 zeroes Score in Arcade and leaves a smoke cloud that grows past scale 6 and
		// fades within 3 s; by 10 s points is back to 1 and the cloud is gone.
		Play.Slice(Play.Throw(12, 3, 0));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.True(Play.Played("bomb") && Play.Played("gas"));
		Transform smoke = GameObject.Find("SmokeCloud(Clone)").transform;
		Play.Do("wait 3");
		Assert.True(smoke.localScale.x > 6 && smoke.GetComponent<SpriteRenderer>().color.a < 1);
		Play.Do("wait 7");
		Assert.Equal(1, PlayerPrefs.GetInt("points"));
		Assert.Null(GameObject.Find("SmokeCloud(Clone)"));
	}

	[Fact]
	public void MissedFruitShowsAnXAndCostsALifeInClassic() {
		Play.Mode("Clasic");
		// Dropped from y -7.5, the fruit shows its X at y -5.44 within half a second and costs one
		// of three lives by one second.
		Play.Drop(0, 2);
		Play.Do("wait 0.5");
		Assert.Equal(-5.44f, GameObject.Find("IconGo(Clone)").transform.position.y);
		Play.Do("wait 0.5");
		Assert.Equal(2, PlayerPrefs.GetInt("Lives"));
		Assert.True(Play.Played("lost fruit"));
	}

	[Fact]
	public void ThreeFruitsInOneWindowGiveTheComboTile() {
		Play.Mode("Zen");
		// No swoosh plays in 0.7 s without a slice; the first slice plays it.
		Play.Do("wait 0.7");
		Assert.False(Play.Played("swoosh"));
		Play.Slice(Play.Throw(0, -3, 0));
		Assert.True(Play.Played("swoosh"));
		Play.Slice(Play.Throw(1, 0, 0));
		Play.Slice(Play.Throw(2, 3, 0));
		// Three quick slices reach Combo 3; half a second later the combo sound plays, one Bonus
		// tile shows combo 3 and Combo resets to 0.
		Assert.Equal(3, PlayerPrefs.GetInt("Combo"));
		Play.Do("wait 0.5");
		Assert.True(Play.Played("combo"));
		Assert.Equal("combo 3", GameObject.FindGameObjectsWithTag("Bonus").Single().GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("Combo"));
	}

	[Fact]
	public void HudShowsLivesOrCountdownAndScore() {
		Play.Mode("Clasic");
		Assert.Equal(("lives", "3", "0"), (Play.Sprite("TimeOrLives"), Play.Sprite("SecondNr"), Play.Sprite("Score1")));
		Assert.Null(GameObject.Find("FirstNr"));
		Play.Mode("Arcade");
		Play.Do("wait 1");
		// FirstNr holds units and SecondNr tens: Arcade's count reads 59 (9 and 5) 1.1 s in, and
		// Zen's reads 90.
		Assert.Equal(("9", "5"), (Play.Sprite("FirstNr"), Play.Sprite("SecondNr")));
		Play.Mode("Zen");
		Assert.Equal(("0", "9"), (Play.Sprite("FirstNr"), Play.Sprite("SecondNr")));
	}

	[Fact]
	public void CountdownSounds() {
		Play.Mode("Arcade");
		// From the 0.1 s start there is no tick by 49.6 s but one by 50.3 s, and the end sound
		// comes between 58.3 and 59.3 s.
		Play.Do("wait 49.5");
		Assert.False(Play.Played("tick"));
		Play.Do("wait 0.7");
		Assert.True(Play.Played("tick"));
		Play.Do("wait 8");
		Assert.False(Play.Played("end"));
		Play.Do("wait 1");
		Assert.True(Play.Played("end"));
		Play.Mode("Clasic");
		PlayerPrefs.SetInt("Lives", 0);
		Play.Do("wait 0.05");
		Assert.True(Play.Played("end"));
	}

	[Fact]
	public void PauseResumeRestartQuitAndGameOver() {
		Play.Mode("Clasic");
		GameObject pause = GameObject.Find("GameManager").GetComponent<GameManager>().pauseOptions;
		Play.Do("click GameManager OnPausePressed");
		Assert.Equal(0, Time.timeScale);
		Assert.True(pause.activeInHierarchy);
		// The panel stays active after OnResume though time runs at 1 again: still shown at 0.5 s,
		// gone by 0.9 s.
		Play.Do("click GameManager OnResume", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(pause.activeInHierarchy);
		Play.Do("wait 0.4");
		Assert.False(pause.activeInHierarchy);
		GameObject fruit = Play.Throw(0, 0, 0);
		PlayerPrefs.SetInt("Score", 5);
		Play.Do("click GameManager OnPausePressed", "click GameManager OnRestart");
		// Restart from pause unpauses, resets Score to 0 and Lives to 3, and removes thrown
		// objects and the panel.
		Assert.Equal((1f, 0, 3), (Time.timeScale, PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Lives")));
		Assert.False(Play.Live(fruit) || pause.activeInHierarchy);
		// Zero lives stops time, shows QuitOptions and removes the pause button.
		PlayerPrefs.SetInt("Lives", 0);
		Play.Do("wait 0.05");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("QuitOptions"));
		Assert.Null(GameObject.Find("PauseButton"));
		Play.Do("click GameManager OnQuit");
		Assert.Equal("StartScene", Application.loadedLevelName);
	}

	[Fact]
	public void EffectsCleanThemselvesUp() {
		Play.Mode("Clasic");
		Play.Slice(Play.Throw(2, 0, 0));
		GameObject splash = GameObject.Find("Splash(Clone)"), light = GameObject.Find("Light(Clone)");
		GameObject particles = Engine.Live().Last(o => o.name == "pre_ineapple(Clone)");
		GameObject stain = Engine.Live().Single(o => o.name.StartsWith("Stain"));
		Assert.Equal(4, particles.transform.localScale.x);
		Assert.Equal(2.5f, stain.transform.localScale.x);
		// Prefab 2's effects expire in order, checked 0.3, 0.6, 2.0 and 3.0 s after the slice:
		// light, particles, splash, then the stain once faded below half alpha.
		Play.Do("wait 0.3");
		Assert.False(Play.Live(light));
		Play.Do("wait 0.3");
		Assert.False(Play.Live(particles));
		Play.Do("wait 1.4");
		Assert.False(Play.Live(splash));
		Assert.True(stain.GetComponent<SpriteRenderer>().color.a < 0.5f);
		Play.Do("wait 1");
		Assert.False(Play.Live(stain));
		Play.Slice(Play.Throw(4, 3, 0));
		GameObject tile = GameObject.FindGameObjectsWithTag("Bonus").Single();
		// The Bonus tile outlives half a second but goes at once when the game is paused.
		Play.Do("wait 0.5");
		Assert.True(Play.Live(tile));
		Play.Do("click GameManager OnPausePressed");
		Assert.False(Play.Live(tile));
	}

	[Fact]
	public void BannerShownAtTheBottomRebuiltOnResumeAndGoneWithTheScene() {
		Play.Mode("Zen");
		// The banner shows at the bottom within 2 s, goes on pause, returns between 1 and 2 s
		// after resume, and goes with the scene.
		Play.Do("wait 2");
		Assert.Equal(GoogleMobileAds.Api.AdPosition.Bottom, GoogleMobileAds.Api.BannerView.shown.position);
		Play.Do("click GameManager OnPausePressed");
		Assert.Null(GoogleMobileAds.Api.BannerView.shown);
		Play.Do("click GameManager OnResume", "wait 1");
		Assert.Null(GoogleMobileAds.Api.BannerView.shown);
		Play.Do("wait 1");
		Assert.NotNull(GoogleMobileAds.Api.BannerView.shown);
		Play.Do("click MenuManger BackOnMainMenu");
		Assert.Null(GoogleMobileAds.Api.BannerView.shown);
	}
}
