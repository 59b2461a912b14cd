/*
 * Checks the Menu scene and its pop-ups through the same typed commands. It covers the music and
 * sound objects with their stored mute flags, the Escape exit prompt, the settings, tutorial,
 * ranking and credits screens, and numbered screenshots. PlayerPrefs written before a scene loads
 * set what its screens read. Shown with tappable true counts only objects a tap can hit, which
 * confirms that the settings buttons work again once a pop-up closes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	static AudioSource Audio(string tag) { return Find<AudioSource>(tag); }

	[Fact]
	public void TheMenuMakesMusicAndSoundOnceAndAppliesTheStoredMute() {
		// Sound stored as 1 means muted, while Music, left unset, must play musicSlow unmuted.
		PlayerPrefs.SetInt("Sound", 1);
		Application.LoadLevel("Menu");
		Do("wait 0.1");
		Assert.Single(Tagged("Music"));
		Assert.Single(Tagged("Sound"));
		Assert.True(Audio("Sound").mute);
		Assert.False(Audio("Music").mute);
		Assert.Equal("musicSlow", Audio("Music").clip.name);
	}

	[Fact]
	public void EscapeOpensOnePromptThatClosesOrQuits() {
		// A second Escape while the prompt is open must not add another prompt.
		Do("key Escape", "key Escape");
		Assert.Equal(1, Shown("PopUpExit(Clone)"));
		Do("tap Close");
		Assert.False(Shows("PopUpExit(Clone)"));
		Do("key Escape", "tap Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheMenusAndThePauseScreensTogglesMuteAndStoreTheSetting() {
		Do("tap Settings");
		Assert.True(Shows("ScreenSettings"));
		Toggles();
		Do("tap Cancel");
		Assert.False(Shows("ScreenSettings"));
		StartLevel();
		Do("tap Pause");
		Toggles();
	}

	static void Toggles() {
		foreach (string channel in new[] { "Music", "Sound" }) {
			// Each channel's first tap mutes it and stores 1, and the second tap unmutes it and
			// stores 0.
			Do("tap But" + channel);
			Assert.True(Audio(channel).mute);
			Assert.Equal(1, PlayerPrefs.GetInt(channel));
			Do("tap But" + channel);
			Assert.False(Audio(channel).mute);
			Assert.Equal(0, PlayerPrefs.GetInt(channel));
		}
	}

	[Fact]
	public void TheTutorialStepsThroughFourPopUpsAndGivesTheSettingsBack() {
		Do("tap Settings", "tap Tutorial", "wait 0.2");
		for (int step = 1; step <= 4; step++) {
			Assert.True(Shows("Tutorial" + step));
			Do("tap Ok");
		}
		Assert.False(Shows("Tutorial4"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.True(Shows("ScreenSettings"));
		// After the fourth Ok, Tutorial and Credits must be tappable again.
		Assert.Equal(1, Shown("Tutorial", true));
		Assert.Equal(1, Shown("Credits", true));
	}

	[Fact]
	public void TheRankingListsTheThreeStoredScoresAndClosesBackToTheSettings() {
		PlayerPrefs.SetInt("Score1", 30);
		PlayerPrefs.SetInt("Score2", 20);
		PlayerPrefs.SetInt("Score3", 10);
		// The three stored scores must appear in order in the ranking pop-up's screen text.
		Assert.Contains("1: 30 | 2: 20 | 3: 10", Do("tap Settings", "tap Ranking", "wait 0.2"));
		Do("tap Close");
		Assert.False(Shows("PopUpRanking(Clone)"));
		Assert.Equal(1, Shown("Ranking", true));
		Assert.Equal(1, Shown("Cancel", true));
	}

	[Fact]
	public void CreditsShowTheRolesAndTheMenuReopensOnTheSettings() {
		// With Music stored as muted, the reopened settings screen is expected to show ButSound
		// but not ButMusic.
		PlayerPrefs.SetInt("Music", 1);
		Assert.Contains("Programming: (name)", Do("tap Settings", "tap Credits", "wait 0.1"));
		Assert.Equal("Credits", Application.loadedLevelName);
		Do("key Escape", "wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Shows("ScreenSettings"));
		Assert.False(Shows("ButMusic"));
		Assert.True(Shows("ButSound"));
	}

	[Fact]
	public void UWritesANewNumberedScreenshotEachPress() {
		// Resetting the static counter makes the two presses write Screenshot0 and Screenshot1;
		// the first must start with the scene name in brackets.
		MenuButtons.iPhoto = 0;
		Do("key U", "key U");
		Assert.StartsWith("[Menu]", File.ReadAllText("Screenshot0.jpg"));
		Assert.True(File.Exists("Screenshot1.jpg"));
		File.Delete("Screenshot0.jpg");
		File.Delete("Screenshot1.jpg");
	}
}
