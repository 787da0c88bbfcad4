/*
 * Checks the scoring, life, HUD and game-over rules by placing or dropping GameLogic's prefabs
 * with Play and reading PlayerPrefs, HUD objects and timeScale.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests {
	static int Score { get { return PlayerPrefs.GetInt("Score"); } }

	[Fact]
	public void GameLogicLeavesOutBombsAndClocksByMode() {
		// 100 half-second steps give 50 s per mode, with Lives refilled so Classic never ends.
		foreach ((string mode, string[] never) in new[] { ("Clasic", new[] { "clock(Clone)" }), ("Zen", new[] { "clock(Clone)", "pre_smokeBomb(Clone)" }), ("Arcade", new string[0]) }) {
			Play.Mode(mode);
			HashSet<string> thrown = new HashSet<string>();
			for (int i = 0; i < 100; i++) {
				PlayerPrefs.SetInt("Lives", 3);
				Play.Do("wait 0.5");
				thrown.UnionWith(Engine.Live().Where(o => o.GetComponent<Object_hit>() != null).Select(o => o.name));
			}
			Assert.Empty(thrown.Intersect(never));
			Assert.Equal(mode != "Zen", thrown.Contains("pre_smokeBomb(Clone)"));
		}
	}

	[Fact]
	public void ObjectHitScoresByMultiplierCoinComboAndOneClock() {
		Play.Mode("Clasic");
		PlayerPrefs.SetInt("points", 2);
		// With points at 2, prefab 0 adds 2, prefab 4 adds 4 and prefab 12 adds none; Combo preset
		// to 3 makes the next fruit add 2 + 12.
		Play.Slice(Play.Throw(0, -4, 0));
		Assert.Equal(2, Score);
		Play.Slice(Play.Throw(4, -2, 0));
		Assert.Equal(6, Score);
		Play.Slice(Play.Throw(12, 0, 0));
		Assert.Equal(6, Score);
		GameObject fruit = Play.Throw(1, 2, 0);
		PlayerPrefs.SetInt("Combo", 3);
		Play.Do("wait 0.02");
		Play.Slice(fruit);
		Assert.Equal(6 + 2 + 12, Score);
		GameObject clock = Play.Throw(13, 4, 0);
		Play.Slice(clock);
		// Touching elsewhere between two slices of one clock still grants ExtraTime once.
		Play.Do("touch 0 0", "wait 0.05");
		Play.Slice(clock);
		Assert.Equal(10, PlayerPrefs.GetInt("ExtraTime"));
	}

	[Fact]
	public void LostFruitCostsALifeOnlyInClassicAndOnlyForFruit() {
		Play.Mode("Clasic");
		// A dropped prefab 12 costs no life in Classic; an Arcade fruit shows its X but keeps
		// lives.
		Play.Drop(12, 0);
		Play.Do("wait 1");
		Assert.Equal(3, PlayerPrefs.GetInt("Lives"));
		Assert.Null(GameObject.Find("IconGo(Clone)"));
		Play.Mode("Arcade");
		Play.Drop(0, 0);
		Play.Do("wait 0.5");
		Assert.NotNull(GameObject.Find("IconGo(Clone)"));
		Play.Do("wait 0.5");
		Assert.Equal(3, PlayerPrefs.GetInt("Lives"));
	}

	[Fact]
	public void HudDigitsForScoresAndCountdowns() {
		Play.Mode("Zen");
		// Digits read units first, with no objects for unused places: 47 gives 7, 4.
		foreach ((int score, string digits) in new[] { (7, "7"), (47, "74"), (358, "853") }) {
			PlayerPrefs.SetInt("Score", score);
			Play.Do("wait 0.02");
			Assert.Equal(digits, string.Concat(new[] { "Score1", "Score2", "Score3" }.Select(GameObject.Find).Where(o => o != null).Select(o => o.GetComponent<UnityEngine.UI.Image>().sprite.name)));
		}
		// Zen's 90 - 85 = 5 needs one digit; Arcade's 60 - 55 = 5 likewise, and a clock's +10
		// makes 15, shown 5 and 1.
		PlayerPrefs.SetInt("ExtraTime", -85);
		Play.Do("wait 0.02");
		Assert.Equal("5", Play.Sprite("FirstNr"));
		Assert.Null(GameObject.Find("SecondNr"));
		Play.Mode("Arcade");
		PlayerPrefs.SetInt("ExtraTime", -55);
		Play.Do("wait 0.02");
		Assert.Null(GameObject.Find("SecondNr"));
		Play.Slice(Play.Throw(13, 0, 0));
		Assert.Equal(("5", "1"), (Play.Sprite("FirstNr"), Play.Sprite("SecondNr")));
	}

	[Fact]
	public void GameOverByModeAndNoPauseOverIt() {
		Play.Mode("Arcade");
		// Arcade ignores zero lives and ends when ExtraTime -60 empties its 60 s.
		PlayerPrefs.SetInt("Lives", 0);
		Play.Do("wait 0.05");
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("ExtraTime", -60);
		Play.Do("wait 0.05");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(GameObject.Find("QuitOptions"));
		Assert.Null(GameObject.Find("PauseButton"));
		GameManager game = GameObject.Find("GameManager").GetComponent<GameManager>();
		Play.Do("click GameManager OnPausePressed");
		Assert.False(game.pauseOptions.activeInHierarchy);
		Assert.Empty(game.pauseOptions.GetComponentsInChildren<Animator>().Single().triggers);
	}
}
