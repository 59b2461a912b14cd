/*
 * Plays the level scenes through the typed commands of the Play base class. It checks food, hands,
 * scoring, level changes, pausing, music and power-ups against the engine's global state. Most
 * tests begin with StartLevel or ToLevel, so the tutorial is marked seen and the managers exist.
 * rolls.pick steers which random choices come up. Swat and WaitUntil advance the game in
 * 0.02-second steps until a condition holds or 5000 steps pass. Hands, foods and managers are
 * reached by tag, so each assertion reads whatever the scene holds at that moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	/// <summary>
	/// Takes the first object tagged Hands, so it throws if no hand has come yet.
	/// </summary>
	static MovingHands FirstHand() { return Tagged("Hands")[0].GetComponent<MovingHands>(); }
	static PowerUpsManager PowerUps() { return GameObject.Find("PowerUpsManager").GetComponent<PowerUpsManager>(); }

	[Fact]
	public void PlayShowsTheTutorialTheFirstTimeAndSkipsItOnceSeen() {
		Do("tap Play", "wait 0.1");
		Assert.True(Shows("Tutorial1"));
		Assert.Null(GameObject.FindWithTag("FoodManager"));
		// The four Ok taps step through the tutorial pop-ups. Only after the last tap must the
		// FoodManager exist and the Tutorial pref read 1.
		Do("tap Ok", "tap Ok", "tap Ok", "tap Ok", "wait 0.1");
		Assert.NotNull(GameObject.FindWithTag("FoodManager"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		// Reloading with the pref still 1 expects no tutorial and a FoodManager at once.
		Application.LoadLevel("01Breakfast");
		Do("wait 0.1");
		Assert.False(Shows("Tutorial1"));
		Assert.NotNull(GameObject.FindWithTag("FoodManager"));
	}

	[Fact]
	public void FoodsAppearOneByOneHandsComeAtTheIntervalAndASwatScores() {
		StartLevel();
		int foods = 0;
		// Fifteen 0.1-second waits cover 1.5 seconds. Each step may show at most one newly enabled
		// food, and by the end all ten are visible.
		for (int i = 0; i < 15; i++) {
			Do("wait 0.1");
			int now = Tagged("Food").Count(f => f.renderer.enabled);
			Assert.InRange(now - foods, 0, 1);
			foods = now;
		}
		Assert.Equal(10, foods);
		// After this wait exactly one hand is out, and 0.1 second later there must be two.
		Do("wait 0.3");
		Assert.Single(Tagged("Hands"));
		Do("wait 0.1");
		Assert.Equal(2, Tagged("Hands").Length);
		MovingHands hand = FirstHand();
		// One tap takes the hand's only life. Within 0.1 second the object is destroyed, so
		// Unity's bool conversion of it turns false, and the score is 10.
		Do("tap " + hand.name);
		Assert.Equal(0, hand.handLives);
		Do("wait 0.1");
		Assert.False(hand);
		Assert.Equal(10, Score);
	}

	[Fact]
	public void AHandBackAtItsStartFreesItsSlotOnceWithoutFoodAndWhenSwattedThere() {
		StartLevel();
		FoodManager food = Find<FoodManager>("FoodManager");
		HandsManager hands = Find<HandsManager>("HandsManager");
		// Ten GiveMeFood calls run before the first hand comes. Six seconds later that hand must
		// be gone and its slot back in handsPosAvailable.
		for (int i = 0; i < 10; i++) food.GiveMeFood();
		Do("wait 0.3");
		MovingHands hand = FirstHand();
		Transform slot = hand.actualSlot;
		Do("wait 6");
		Assert.False(hand);
		Assert.Contains(slot, hands.handsPosAvailable);
		hand = FirstHand();
		slot = hand.actualSlot;
		// Negative speed means the hand is heading back. Tapping it within 0.1 units of its slot's
		// x must leave that slot in handsPosAvailable exactly once, not twice.
		WaitUntil(() => hand.speed < 0 && System.Math.Abs(hand.transform.position.x - slot.position.x) < 0.1f);
		Do("tap " + hand.name, "wait 0.1");
		Assert.False(hand);
		Assert.Single(hands.handsPosAvailable, s => s == slot);
	}

	[Fact]
	public void TheCastBreaksAndThePlastersShowAsLivesFall() {
		// Rolls with max 4 answer 2 and all others their minimum; under this the test expects a
		// HandYeso as the first hand on level 4.
		rolls.pick = (min, max) => max == 4 ? 2 : min;
		ToLevel(4);
		HandYeso yeso = FirstHand().GetComponent<HandYeso>();
		Do("tap HandYeso(Clone)");
		Assert.False(yeso.yesoIntacto.renderer.enabled);
		Assert.True(yeso.yesoRoto.renderer.enabled);
		rolls.pick = (min, max) => max == 4 ? 3 : min;
		WaitUntil(() => GameObject.Find("HandMotoquero(Clone)"));
		HandMotoquero motoquero = GameObject.Find("HandMotoquero(Clone)").GetComponent<HandMotoquero>();
		// The first tap must show only curita1; the second adds curita2 and curita3 together.
		Do("tap HandMotoquero(Clone)");
		Assert.True(motoquero.curita1.renderer.enabled);
		Assert.False(motoquero.curita2.renderer.enabled);
		Do("tap HandMotoquero(Clone)");
		Assert.True(motoquero.curita2.renderer.enabled);
		Assert.True(motoquero.curita3.renderer.enabled);
	}

	/// <summary>
	/// The stored top three are 300, 200 and 100. For example, 250 goes in second, pushing 200 to
	/// third and dropping 100, and NewTopScore shows only for a score above 300.
	/// </summary>
	[Theory]
	[InlineData(400, 400, 300, 200, true)]
	[InlineData(250, 300, 250, 200, false)]
	[InlineData(150, 300, 200, 150, false)]
	[InlineData(50, 300, 200, 100, false)]
	public void WhenAllTheFoodIsTakenTheFinalScoreShowsAndTheTopThreeTakeItIn(int score, int first, int second, int third, bool newTop) {
		PlayerPrefs.SetInt("Score1", 300);
		PlayerPrefs.SetInt("Score2", 200);
		PlayerPrefs.SetInt("Score3", 100);
		StartLevel();
		Find<ScoreObject>("ScoreManager").iScore = score;
		// Forty seconds lets the hands take every food, after which the screen text carries the
		// final score.
		Assert.Contains("Final Score: " + score, Do("wait 40"));
		Assert.Empty(Tagged("Food"));
		Assert.Equal(new[] { first, second, third }, new[] { PlayerPrefs.GetInt("Score1"), PlayerPrefs.GetInt("Score2"), PlayerPrefs.GetInt("Score3") });
		Assert.Equal(newTop, Shows("NewTopScore"));
	}

	[Fact]
	public void LayingTheCutleryWinsWithThePerfectBonusAndContinueLoadsLevelTwo() {
		StartLevel();
		FoodManager food = Find<FoodManager>("FoodManager");
		// Swat taps hands until deactivateFoods is set, and the frame that ends the level must add
		// 300.
		int before = Swat(() => food.deactivateFoods);
		Assert.Equal(before + 300, Score);
		string screen = Do("wait 4");
		// All ten foods remain, and each counts 20, so 4 seconds later the score has risen by 200
		// more and Perfect shows.
		Assert.Equal(before + 300 + 10 * 20, Score);
		Assert.True(Shows("Perfect(Clone)"));
		Assert.Contains("Level: 1 | Score: " + Score, screen);
		int score = Score;
		Do("tap Continue", "wait 0.1");
		Assert.Equal("02Lunch", Application.loadedLevelName);
		Assert.Equal(2, Find<LevelManager>("LevelManager").level);
		Assert.Equal(score, Score);
	}

	[Fact]
	public void EachFoodLeftCountsTwentyAndTheBonusNeedsAllTen() {
		StartLevel();
		FoodManager food = Find<FoodManager>("FoodManager");
		// Fewer than nine foods means at least two were taken, so no Perfect bonus is expected.
		WaitUntil(() => Tagged("Food").Length < 9);
		int before = Swat(() => food.deactivateFoods);
		int left = Tagged("Food").Length;
		Assert.Equal(before, Score);
		Do("wait 4");
		// Here the ending frame adds nothing, and only the leftover foods count afterwards; for
		// example, seven left give 140.
		Assert.Equal(before + 20 * left, Score);
		Assert.False(Shows("Perfect(Clone)"));
		Assert.True(Shows("PopUpNextLevel(Clone)"));
	}

	[Fact]
	public void AfterBuildIndexFiveTheNextLevelWrapsToBreakfast() {
		// Five NextLevel calls go past build index five, so the scene wraps to 01Breakfast while
		// level still reaches 6.
		ToLevel(6);
		Assert.Equal("01Breakfast", Application.loadedLevelName);
		Assert.Equal(6, Find<LevelManager>("LevelManager").level);
	}

	[Fact]
	public void PauseStopsTimeAndSwatsCancelResumesRetryAndMenuLeave() {
		StartLevel();
		// With timeScale at 0, a tap on a hand must neither move it nor cost a life.
		Do("wait 1", "tap Pause");
		Assert.Equal(0, Time.timeScale);
		MovingHands hand = FirstHand();
		Vector3 at = hand.transform.position;
		Do("wait 1", "tap " + hand.name);
		Assert.Equal(at, hand.transform.position);
		Assert.Equal(1, hand.handLives);
		Do("tap Cancel", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(at, hand.transform.position);
		// Score and level are set here so that Retry can be seen resetting them to 0 and 1.
		Find<ScoreObject>("ScoreManager").iScore = 50;
		Find<LevelManager>("LevelManager").level = 3;
		Do("tap Pause", "tap Retry", "wait 0.1");
		Assert.Equal("01Breakfast", Application.loadedLevelName);
		Assert.Equal(0, Score);
		Assert.Equal(1, Find<LevelManager>("LevelManager").level);
		Do("tap Pause", "tap Menu", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BelowEightFoodsTheCuePlaysThenTheMiddleTrackAndBelowFiveTheFastOne() {
		StartLevel();
		AudioSource music = Find<AudioSource>("Music");
		// Below eight foods the hey clip must play first, then musicMid about a second later.
		WaitUntil(() => Tagged("Food").Length < 8);
		Do("wait 0.1");
		Assert.Equal("hey", music.clip.name);
		Do("wait 1");
		Assert.Equal("musicMid", music.clip.name);
		WaitUntil(() => Tagged("Food").Length < 5);
		Do("wait 1.1");
		Assert.Equal("musicFast", music.clip.name);
	}

	[Fact]
	public void PowerUpsComeFromLevelFourAndTheSuperGloveTakesThreeLivesForSixTaps() {
		// Rolls with max 2 answer 1, under which the test expects a SuperGlove. PowerUpsManager
		// must stay disabled on level 3 and be enabled on level 4.
		rolls.pick = (min, max) => max == 2 ? 1 : min;
		ToLevel(3);
		Assert.False(PowerUps().enabled);
		Find<LevelManager>("LevelManager").NextLevel();
		Do("wait 0.1");
		Assert.True(PowerUps().enabled);
		Swat(() => GameObject.Find("SuperGlove(Clone)"));
		// Max-4 rolls now give 3, expected to bring HandMotoquero hands.
		rolls.pick = (min, max) => max == 4 ? 3 : max == 2 ? 1 : min;
		Do("tap SuperGlove(Clone)");
		WaitUntil(() => Tagged("Hands").Count(h => h.name == "HandMotoquero(Clone)") > 1);
		// While the SuperGlove lasts, one tap must empty a motoquero's lives. After the six taps,
		// a fresh motoquero with three lives drops only to 2.
		Assert.Equal(0, TapMotoquero());
		for (int tap = 2; tap <= 6; tap++) TapMotoquero();
		WaitUntil(() => GameObject.Find("HandMotoquero(Clone)") && GameObject.Find("HandMotoquero(Clone)").GetComponent<MovingHands>().handLives == 3);
		Assert.Equal(2, TapMotoquero());
	}

	// Taps the first HandMotoquero on the table; answers its lives after the tap.
	static int TapMotoquero() {
		// The hand is fetched before the tap, since a hand the tap destroys could no longer be
		// found by name.
		MovingHands hand = GameObject.Find("HandMotoquero(Clone)").GetComponent<MovingHands>();
		Do("tap HandMotoquero(Clone)");
		return hand.handLives;
	}

	[Fact]
	public void TheTimerHalvesEveryHandsSpeedThroughFrictionHands() {
		ToLevel(4);
		// Speeds are recorded before the Timer tap so that each hand's new speed can be compared
		// with half its old one.
		Swat(() => GameObject.Find("Timer(Clone)"));
		MovingHands[] hands = Tagged("Hands").Select(h => h.GetComponent<MovingHands>()).ToArray();
		float[] speeds = hands.Select(h => h.speed).ToArray();
		Do("tap Timer(Clone)");
		// NotEmpty matters because an element-wise comparison of two empty sequences would pass.
		Assert.NotEmpty(hands);
		Assert.Equal(speeds.Select(s => s / 2), hands.Select(h => h.speed));
	}

	[Fact]
	public void ButtonChangeSceneLoadsBreakfastWhateverNumberItIsGiven() {
		new GameObject("Button").AddComponent<ButtonChangeScene>().NextLevel(3);
		Do("wait 0.02");
		Assert.Equal("01Breakfast", Application.loadedLevelName);
	}
}
