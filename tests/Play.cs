using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's game afresh and plays its scenes with the commands a player types.
public abstract class Play {
	// Chance under the test's control: each roll answers pick(min, max), by default the lowest.
	protected class Rolls : System.Random {
		public Func<int, int, int> pick = (min, max) => min;
		public override int Next(int min, int max) { return pick(min, max); }
	}

	protected readonly Rolls rolls = new Rolls();

	protected Play() {
		UnityEngine.Random.generator = rolls;
		Host.Start();
	}

	protected static string Do(params string[] commands) {
		string screen = "";
		foreach (string command in commands) screen = Host.Run(command);
		return screen;
	}

	protected static T Find<T>(string tag) where T : Component { return GameObject.FindWithTag(tag).GetComponent<T>(); }
	protected static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }
	protected static int Score { get { return Find<ScoreObject>("ScoreManager").iScore; } }

	// How many objects of that name the screen shows; with tappable, only those a tap can hit.
	protected static int Shown(string name, bool tappable = false) {
		return Engine.Describe().Split('\n')[0].Split(' ').Count(w => w == name + "*" || !tappable && w == name);
	}

	protected static bool Shows(string name) { return Shown(name) > 0; }

	protected static void WaitUntil(Func<bool> done) {
		for (int i = 0; i < 5000 && !done(); i++) Do("wait 0.02");
	}

	// Opens 01Breakfast with the tutorial already seen and lets its managers start.
	protected static void StartLevel() {
		PlayerPrefs.SetInt("Tutorial", 1);
		Do("tap Play", "wait 0.1");
	}

	// Goes on from 01Breakfast to level n through LevelManager.NextLevel, as Continue does.
	protected static void ToLevel(int n) {
		StartLevel();
		for (int level = 1; level < n; level++) {
			Find<LevelManager>("LevelManager").NextLevel();
			Do("wait 0.1");
		}
	}

	// Runs frame by frame until done, tapping the first hand on the table every fifth frame;
	// answers the score before the last frame.
	protected static int Swat(Func<bool> done) {
		int before = 0;
		for (int i = 0; i < 5000 && !done(); i++) {
			GameObject hand = Tagged("Hands").FirstOrDefault();
			before = GameObject.FindWithTag("ScoreManager") ? Score : 0;
			Do(i % 5 == 0 && hand ? "tap " + hand.name : "wait 0.02");
		}
		return before;
	}
}
