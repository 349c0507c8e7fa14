/*
 * Tests of a level scene reached through the menu buttons: its panels, the time scale, and the
 * prefs it reads and writes. A car button's press loads the pending scene in the frame that
 * follows it, running Awake, Start and a first Update before the asserts.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Launched {
	[Fact]
	public void LevelOpensWithPanelsResetTheSoundChoiceAndOnlyTheChosenCar () {
		Play ("OffMusic", "Play", "LEvel2", "CarSelect2");
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (Active ("GameControl") && Active ("Car2"));
		Assert.False (Active ("GameSound") || Active ("Car1") || Active ("Car3"));
		Assert.False (Active ("PauseMenu") || Active ("GameOver") || Active ("LevelCompletee"));
		// Launched doesn't reset the static Time.timeScale, so a test that ended paused could
		// leave 0 behind.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartsIt () {
		Play ("Play", "LEvel1", "CarSelect1", "PauseButon");
		Assert.True (Active ("PauseMenu"));
		Assert.False (Active ("GameControl") || Active ("GameSound"));
		Assert.Equal (0, Time.timeScale);
		Play ("Resume");
		Assert.False (Active ("PauseMenu"));
		Assert.True (Active ("GameControl") && Active ("GameSound"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteShowsHalfASecondLaterAndUnlocksTheNextLevel () {
		Play ("Play", "LEvel1", "CarSelect1");
		PlayerPrefs.SetInt ("LevelComplete", 1);
		Play ("wait 0.3");
		Assert.False (Active ("LevelCompletee"));
		Play ("wait 0.3");
		Assert.True (Active ("LevelCompletee"));
		Assert.False (Active ("GameControl"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelCheck"));
	}

	[Fact]
	public void LevelCompleteOfAnOlderLevelUnlocksNothingAndLevelTenReturnsToTheMenu () {
		// Completing level 2 with progress already at 10 leaves it at 10. Completing level 10
		// raises it to 11 and returns to scene 0 within the short wait.
		PlayerPrefs.SetInt ("LevelCheck", 10);
		Play ("Play", "LEvel2", "CarSelect1", "LevelComplete");
		Assert.True (Active ("LevelCompletee"));
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelCheck"));

		Play ("MainMEnu", "Play", "LEvel10", "CarSelect1", "LevelComplete", "wait 0.02");
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (11, PlayerPrefs.GetInt ("LevelCheck"));
	}

	[Fact]
	public void GameOverShowsHalfASecondLaterButNotWhilePaused () {
		Play ("Play", "LEvel1", "CarSelect1", "PauseButon");
		PlayerPrefs.SetInt ("GameOver", 1);
		// While paused the time scale is 0, so a full second passes without the panel showing.
		// After Resume, 0.6 seconds are enough.
		Play ("wait 1");
		Assert.False (Active ("GameOver"));
		Play ("Resume", "wait 0.6");
		Assert.True (Active ("GameOver"));
		Assert.False (Active ("GameControl"));
		Assert.Equal (0, Time.timeScale);

		Play ("Restart", "wait 0.6");
		Assert.False (Active ("GameOver"));
	}

	[Fact]
	public void RestartNextLevelAndMainMenuLoadTheirScenes () {
		// Restart reloads the same index, and nextLevel then goes from 4 to 5.
		Play ("Play", "LEvel4", "CarSelect1", "PauseButon", "Restart");
		Assert.Equal (4, Application.loadedLevel);
		Assert.False (Active ("PauseMenu"));
		Play ("nextLevel");
		Assert.Equal (5, Application.loadedLevel);
		Play ("MainMEnu");
		Assert.Equal (0, Application.loadedLevel);
	}
}
