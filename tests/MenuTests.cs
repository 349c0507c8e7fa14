/*
 * Tests of the menu scene from a first launch: the seeded prefs, panel switching, level locks, the
 * music choice, the exit prompt, Escape, the store links and the pointer example.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Launched {
	[Fact]
	public void FirstLaunchSeedsPrefsShowsMusicOnAndKeepsSavedValues () {
		Play ("wait 0.05");
		// PowerUps is read with a default of -1, so an unseeded key can't pass as 0.
		Assert.Equal ((0, 1, 1), (PlayerPrefs.GetInt ("PowerUps", -1), PlayerPrefs.GetInt ("LevelCheck"), PlayerPrefs.GetInt ("Sound")));
		Assert.True (Active ("MainMEnu") && Active ("MusicON") && Active ("SoundObj") && Active ("Lock2") && Active ("Lock15"));
		Assert.False (Active ("MusicOff") || Active ("LevelSelecct") || Active ("CarSelet") || Active ("ExitMenu"));

		PlayerPrefs.SetInt ("PowerUps", 3);
		// Launch on its own runs only Awake, so this checks that waking the menu again keeps a
		// saved value.
		Program.Launch ();
		Assert.Equal (3, PlayerPrefs.GetInt ("PowerUps"));
	}

	[Fact]
	public void PlayShowsTheLevelGrid () {
		Play ("Play");
		Assert.False (Active ("MainMEnu"));
		Assert.True (Active ("LevelSelecct"));
	}

	[Fact]
	public void LevelButtonSavesTheLevelAndShowsCarSelection () {
		Play ("Play", "LEvel7");
		Assert.Equal (7, PlayerPrefs.GetInt ("Level"));
		Assert.True (Active ("CarSelet"));
		Assert.False (Active ("LevelSelecct"));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CarButtonSavesTheCarAndLoadsTheLevel () {
		Play ("Play", "LEvel3", "CarSelect3");
		// The saved car is the button's number less one, while the loaded scene matches the chosen
		// level.
		Assert.Equal (2, PlayerPrefs.GetInt ("CarSelect"));
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (Active ("Car3"));
	}

	[Fact]
	public void ProgressHidesTheLocksUpToItEveryFrame () {
		PlayerPrefs.SetInt ("LevelCheck", 5);
		Program.Launch ();
		Play ("wait 0.05");
		Assert.False (Active ("Lock2") || Active ("Lock5"));
		Assert.True (Active ("Lock6") && Active ("Lock15"));

		// Reactivating a hidden lock and playing two more frames shows that the locks are hidden
		// again each frame, not just once at the start.
		Engine.Objects.Find (o => o.name == "Lock3").SetActive (true);
		Play ("wait 0.02");
		Assert.False (Active ("Lock3"));

		PlayerPrefs.SetInt ("LevelCheck", 15);
		Program.Launch ();
		Play ("wait 0.02");
		Assert.False (Active ("Lock15"));
	}

	[Fact]
	public void MusicChoiceTogglesAndHoldsAcrossLaunches () {
		Play ("OffMusic");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Program.Launch ();
		Play ("wait 0.02");
		Assert.True (Active ("MusicOff"));
		Assert.False (Active ("MusicON") || Active ("SoundObj"));

		Play ("ONMusic");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Active ("MusicON") && Active ("SoundObj"));
		Assert.False (Active ("MusicOff"));
	}

	[Fact]
	public void ExitPromptShowsOverTheMenuNoHidesItYesQuits () {
		Play ("ExitMenus");
		Assert.True (Active ("ExitMenu") && Active ("MainMEnu"));
		Play ("No");
		Assert.False (Active ("ExitMenu"));
		Assert.False (Application.hasQuit);
		Play ("Yes");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void EscapeOnTheGridBringsTheMenuBackAndOnTheMenuQuits () {
		Play ("Play");
		// Escape is held through two frames, but GetKeyDown is true only in the first, since each
		// Frame keeps its keys as held. So the grid returns to the menu without the second frame
		// quitting.
		Input.keys.Add (KeyCode.Escape);
		Play ("wait 0.03");
		Input.keys.Clear ();
		Assert.True (Active ("MainMEnu"));
		Assert.False (Application.hasQuit);
		// The wait with the key released empties held, so the escape line's press counts as new
		// and, on the menu, quits.
		Play ("wait 0.02", "escape");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void ShareAndMoreOpenTheStorePages () {
		Play ("Share", "More");
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.toycarapp", output.ToString ());
		Assert.Contains ("OpenURL https://play.google.com/store/apps/dev?id=", output.ToString ());
	}

	[Fact]
	public void PointerReleaseLogsAndClickDownCountsUp () {
		Play ("up", "OnClickDown", "OnClickDown");
		Assert.Contains ("The mouse click was released", output.ToString ());
		// AddNum is unset in the fresh persistent folder, so two presses bring it to 2.
		Assert.Equal (2, PlayerPrefs.GetFloat ("AddNum"));
	}
}
