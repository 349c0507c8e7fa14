/*
 * Controls one level's UI state through PlayerPrefs flags and panel objects. Awake resets the
 * flags, restores time, turns sound on or off, shows the selected car, and hides the pause,
 * game-over and level-complete panels. Update watches the LevelComplete and GameOver flags, which
 * Awake sets to 0, and when one becomes 1 it schedules LevelComplete or GameOveer after half a
 * second, once per scene load. Those methods, like PauseButon, freeze time and swap panels. The
 * remaining public methods resume, reload the scene, or load scene 0 or the next scene.
 */
using UnityEngine;

public class GamePlayClss : MonoBehaviour {
	// Use this for initialization

	public GameObject PauseMenu;

	public GameObject GameControl;

	public GameObject GameOver;
	public GameObject GameSound;
	
	public GameObject LevelCompletee;

	
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	void Awake () {

	
		PlayerPrefs.SetInt ("dst", 1);
		LevelCompletee.SetActive (false);
		// These guards let Update schedule each end-of-level call only once, and Awake resets them
		// so a reloaded scene starts fresh.
		levelCompleteCheck = true;
		gameOverCheck = true;
		GameControl.SetActive (true);
		PlayerPrefs.SetInt ("LevelComplete", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		// Time scale carries over between scene loads, so a level restarted from a frozen pause or
		// end screen needs it set back to 1.
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("PauseBtn", 1);
		PauseMenu.SetActive (false);
		GameOver.SetActive (false);
		// Sound values other than 0 or 1 leave GameSound as it was set in the scene.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			GameSound.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameSound.SetActive (true);
		}


		// CarSelect values 0, 1 or 2 enable Car1, Car2 or Car3 and disable the other two, while
		// any other value leaves the scene's own setting.
		if (PlayerPrefs.GetInt ("CarSelect") == 0) {
			Car2.SetActive (false);
			Car3.SetActive (false);
			Car1.SetActive (true);
			
		}
		if (PlayerPrefs.GetInt ("CarSelect") == 1) {
			Car1.SetActive (false);
			Car3.SetActive (false);
			Car2.SetActive (true);
			
		}
		if (PlayerPrefs.GetInt ("CarSelect") == 2) {
			Car1.SetActive (false);
			Car2.SetActive (false);
			Car3.SetActive (true);
			
		}
		
	}

	public void PauseButon()
	{
		GameControl.SetActive (false);
		GameSound.SetActive (false);
		PauseMenu.SetActive (true);
		
		PlayerPrefs.SetInt ("PauseBtn", 0);
		Time.timeScale = 0;
	}
	
	
	public void Resume()
	{
		// Sound comes back only if the setting allows it, since PauseButon turned it off
		// regardless.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameSound.SetActive (true);
		}
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("PauseBtn", 1);
		PauseMenu.SetActive (false);
		GameControl.SetActive (true);
		
	}
	
	
	public void Restart()
	{

		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void MainMEnu()
	{
		Application.LoadLevel (0);
	}
	
	public void GameOveer()
	{
		// The adds flag is set on both game over and level complete, and this class never reads
		// it.
		PlayerPrefs.SetInt ("adds", 1);
		Time.timeScale = 0;
		
		GameSound.SetActive (false);
		GameControl.SetActive (false);
		GameOver.SetActive (true);
	}


	
	public void LevelComplete()
	{
		PlayerPrefs.SetInt ("adds", 1);
		
		// Nothing returns here, so the lines below still run in this frame after loading scene 0
		// is requested.
		if (Application.loadedLevel == 10) {
			Application.LoadLevel (0);
		}

		// LevelCheck holds the furthest level reached. For example, finishing scene 3 while
		// LevelCheck is 3 makes it 4, but replaying scene 2 leaves it unchanged.
		if(Application.loadedLevel==PlayerPrefs.GetInt("LevelCheck"))
		{
			PlayerPrefs.SetInt("LevelCheck",PlayerPrefs.GetInt("LevelCheck")+1);

			print(PlayerPrefs.GetInt("LevelCheck"));
		}
		Time.timeScale = 0;
		
		GameSound.SetActive (false);
		
		GameControl.SetActive (false);
		LevelCompletee.SetActive (true);
		
	}

	public void nextLevel()
	{
		Application.LoadLevel (Application.loadedLevel + 1);
		PlayerPrefs.SetInt ("dst", 1);
	}
	
	
	// Update is called once per frame
	
	private bool levelCompleteCheck;
	
	private bool gameOverCheck;
	
	void Update () {

		if (PlayerPrefs.GetInt ("LevelComplete") == 1 && levelCompleteCheck) {
			// Invoke delays run on scaled time, so the half second passes only while timeScale is
			// above 0.
			Invoke ("LevelComplete",0.5f);
			levelCompleteCheck = false;
		}
		
		if (PlayerPrefs.GetInt ("GameOver") == 1 && gameOverCheck) {
			Invoke ("GameOveer", 0.5f);
			gameOverCheck = false;
		}
	}
}
