using UnityEngine;

/// <summary>
/// Sits on the ad's object beside ImageAdLoader and keeps the name of the game whose link the
/// player was sent to, so the trace outlives the run.
/// </summary>
public class DownloadTracerSaver : MonoBehaviour {

	public void SaveTrack(string GameName)
	{
		PlayerPrefs.SetString ("DownloadTrack", GameName);
	}
}
