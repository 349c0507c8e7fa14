/*
 * Tests of the ad flow over relaunched runs: the downloader saves the version, the ad list and the
 * images from a temporary folder under the persistent one, and the banner then shows another
 * game's ad. Download points the downloader at that folder and plays frames.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The ad service is a folder here: the downloader's two addresses point at a version file and an
/// ad list in it, whose first ad is this game's own.
/// </summary>
public class AdTests : Launched {
	readonly string server = Directory.CreateTempSubdirectory ().FullName;
	string persistent => Application.persistentDataPath;

	public AdTests () {
		File.WriteAllText (server + "/version", "1");
		File.WriteAllText (server + "/ads", "[" + Ad (0, Program.GameName) + "," + Ad (1, "Truck Parking") + "]");
	}

	string Ad (int index, string name) {
		// Each image is five bytes ending in its index, so the byte comparisons below tell the two
		// ads apart.
		File.WriteAllBytes (server + "/ad" + index + ".png", new byte[] { 137, 80, 78, 71, (byte) index });
		return "{\"AdLink\":\"file://" + server + "/ad" + index + ".png\",\"GameLink\":\"https://store.example/" + index + "\",\"GameName\":\"" + name + "\"}";
	}

	/// <summary>
	/// Launch has run only Awake so far, so these fields are set before the first frame's Start,
	/// and the wait then plays about six frames.
	/// </summary>
	void Download () {
		var downloader = Engine.Scripts ().OfType<AdTexturesDownloader> ().Single ();
		downloader.AdsFileVersionURL = "file://" + server + "/version";
		downloader.AdsFileurl = "file://" + server + "/ads";
		Play ("wait 0.1");
	}

	[Fact]
	public void NewVersionDownloadsTheAdsAndIsCheckedAgainAfter12Hours () {
		Download ();
		Assert.Equal (File.ReadAllBytes (server + "/ad1.png"), File.ReadAllBytes (persistent + "/Ad1.png"));
		Assert.Equal (File.ReadAllText (server + "/ads"), File.ReadAllText (persistent + "/LocalGameLinks.txt"));
		Assert.Equal ((2, 1), (PlayerPrefs.GetInt ("TotalAdFiles"), PlayerPrefs.GetInt ("AdsFileVersion")));

		File.WriteAllText (server + "/version", "2");
		File.Delete (persistent + "/Ad0.png");
		Program.Launch ();
		Download ();
		Assert.False (File.Exists (persistent + "/Ad0.png"));

		// Backdating the last check by 13 hours makes the next launch fetch again, which restores
		// the deleted image and records the new version.
		PlayerPrefs.SetString ("LastVUpdateTime", DateTime.Now.AddHours (-13).ToString ());
		Program.Launch ();
		Download ();
		Assert.True (File.Exists (persistent + "/Ad0.png"));
		Assert.Equal (2, PlayerPrefs.GetInt ("AdsFileVersion"));
	}

	[Fact]
	public void BannerShowsAnotherGameOnceARunAndItsClickOpensTheGameAndSavesTheTrack () {
		Download ();
		Assert.False (Active ("AdImage"));
		Program.Launch ();
		Play ("wait 0.05", "GetTheGame");
		Assert.True (Active ("AdImage"));
		Assert.Equal (File.ReadAllBytes (server + "/ad1.png"), ((Texture2D) Engine.Scripts ().OfType<RawImage> ().Single ().texture).EncodeToPNG ());
		Assert.Contains ("OpenURL https://store.example/1", output.ToString ());
		Assert.Equal ("Truck Parking", PlayerPrefs.GetString ("DownloadTrack"));

		// A third launch in the same test leaves the banner hidden, because Launch doesn't clear
		// AdShown the way Launched's constructor does.
		Program.Launch ();
		Play ("wait 0.05");
		Assert.False (Active ("AdImage"));
	}

	[Fact]
	public async Task BannerStaysHiddenWhenEveryAdIsThisGame () {
		File.WriteAllText (persistent + "/LocalGameLinks.txt", "[" + Ad (0, Program.GameName) + "]");
		PlayerPrefs.SetInt ("TotalAdFiles", 1);
		// A Play that doesn't return within five seconds fails the test with a TimeoutException
		// instead of blocking the run.
		await Task.Run (() => Play ("wait 0.05")).WaitAsync (TimeSpan.FromSeconds (5));
		Assert.False (Active ("AdImage"));
	}
}
