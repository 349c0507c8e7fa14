/*
 * Drives a menu scene that shows one panel at a time: main menu, exit prompt, level select and car
 * select. It stores the player's choices in PlayerPrefs and then loads the chosen scene. Awake
 * seeds missing preference keys and sets the first panel layout, Start caches the unlocked-level
 * count, and Update handles Escape and redraws the level locks from that cached count every frame.
 * Clicking a level stores it under Level and opens car select. Picking a car stores its index and
 * loads the scene whose build index equals that level.
 */
using UnityEngine;
using LitJson;
using UnityEngine.UI;

public class Controllerr : MonoBehaviour {

	private bool checkee;
	/// <summary>
	/// Copy of the LevelCheck preference, taken once in Start. Later changes to the key are not
	/// seen until this component starts again, such as on a scene reload.
	/// </summary>
	private int levelCheck;
	public GameObject MainMEnu;
	public GameObject ExitMenu;
	public GameObject MusicON;
	public GameObject MusicOff;
	public GameObject LevelSelecct;
	/// <summary>
	/// Turned on and off together with the music buttons, so its active state follows the Sound
	/// preference.
	/// </summary>
	public GameObject SoundObj;
	public GameObject CarSelet;
	/// <summary>
	/// Lock objects for levels 2 to 15, shown or hidden by Update according to levelCheck; level 1
	/// has no lock field.
	/// </summary>
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public GameObject Lock11;
	public GameObject Lock12;
	public GameObject Lock13;
	public GameObject Lock14;
	public GameObject Lock15;

	/// <summary>
	/// Runs before Start, so the LevelCheck default written here is in place when Start reads it.
	/// </summary>
	void Awake () {


		// Seeds PowerUps with 0 only when the key is absent; an existing value is kept. Nothing in
		// this class reads it.
		if (PlayerPrefs.HasKey ("PowerUps")) {

		} else {

			PlayerPrefs.SetInt ("PowerUps",0);
		}
		// Initial layout: main menu and music-on button shown; exit prompt, music-off button,
		// level select and car select hidden.
		MainMEnu.SetActive (true);
		ExitMenu.SetActive (false);
		MusicON.SetActive (true);
		MusicOff.SetActive (false);
		LevelSelecct.SetActive (false);
		checkee = true;
		CarSelet.SetActive (false);
	

		if (PlayerPrefs.HasKey ("Sound")) {

		
		} else {

			// Because Sound defaults to 1 before the checks below, a first launch starts with
			// sound on.
			PlayerPrefs.SetInt ("Sound",1);
		}

		// Only the values 0 and 1 are handled. Any other stored value skips both blocks, which
		// leaves MusicON shown from the layout above and SoundObj in its scene state.
		if (PlayerPrefs.GetInt ("Sound") == 1) {

			SoundObj.SetActive (true);
			MusicON.SetActive (true);
			MusicOff.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Sound") == 0) {

			SoundObj.SetActive (false);
			MusicON.SetActive (false);
			MusicOff.SetActive (true);
		}

		// LevelCheck starts at 1, which Update's switch maps to every lock shown.
		if (PlayerPrefs.HasKey ("LevelCheck")) {


		} else {

			PlayerPrefs.SetInt ("LevelCheck", 1);
		}
	}

	void Start () {
		levelCheck = PlayerPrefs.GetInt ("LevelCheck");
	}


	/// <summary>
	/// Each LEvelN button writes N to Level and swaps level select for car select. None of them
	/// checks levelCheck itself.
	/// </summary>
	public void LEvel1()
	{
		PlayerPrefs.SetInt ("Level",1);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);


	}

	public void LEvel2()
	{

		PlayerPrefs.SetInt ("Level",2);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);



	}


	public void LEvel3()
	{
		PlayerPrefs.SetInt ("Level",3);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);



	}
	public void LEvel4()
	{

		PlayerPrefs.SetInt ("Level",4);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);
	}
	public void LEvel5()
	{

		PlayerPrefs.SetInt ("Level",5);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);

	}
	public void LEvel6()
	{

		PlayerPrefs.SetInt ("Level",6);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);
	}
	public void LEvel7()
	{

		PlayerPrefs.SetInt ("Level",7);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);

	}
	public void LEvel8()
	{

		PlayerPrefs.SetInt ("Level",8);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);

	}
	public void LEvel9()
	{

		PlayerPrefs.SetInt ("Level",9);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);

	}
	public void LEvel10()
	{

		PlayerPrefs.SetInt ("Level",10);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);
	}
	public void LEvel11()
	{

		PlayerPrefs.SetInt ("Level",11);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);
	}
	public void LEvel12()
	{

		PlayerPrefs.SetInt ("Level",12);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);

	}
	public void LEvel13()
	{

		PlayerPrefs.SetInt ("Level",13);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);

	}
	public void LEvel14()
	{

		PlayerPrefs.SetInt ("Level",14);
		LevelSelecct.SetActive (false);

		CarSelet.SetActive (true);
	}
	public void LEvel15()
	{

		PlayerPrefs.SetInt ("Level",15);
		LevelSelecct.SetActive (false);
		CarSelet.SetActive (true);
	}

	/// <summary>
	/// Opens level select; Escape in Update brings the main menu back from there.
	/// </summary>
	public void Play()
	{

		MainMEnu.SetActive (false);
		LevelSelecct.SetActive (true);

	}

	/// <summary>
	/// Shows the exit prompt but leaves the main menu active, so Escape in Update also quits
	/// straight from this state.
	/// </summary>
	public void ExitMenus()
	{

		MainMEnu.SetActive (true);
		ExitMenu.SetActive (true);
	}

	/// <summary>
	/// Share and More each open a fixed store page through the platform's URL handler and change no
	/// state here.
	/// </summary>
	public void Share()

	{

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.toycarapp");
	}

	/// <summary>
	/// Confirms the exit prompt. Application.Quit has no effect when running in the editor.
	/// </summary>
	public void Yes()
	{

		Application.Quit ();
	}

	/// <summary>
	/// Dismisses the exit prompt and returns to the main menu.
	/// </summary>
	public void No()
	{


		MainMEnu.SetActive (true);
		ExitMenu.SetActive (false);
		checkee = true;
	}

	public void More()
	{

		Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}

	/// <summary>
	/// OffMusic and ONMusic save the choice under Sound with the same 0 and 1 values that Awake
	/// reads, so the setting survives a restart.
	/// </summary>
	public void OffMusic()
	{

		MusicON.SetActive (false);
		MusicOff.SetActive (true);
		PlayerPrefs.SetInt ("Sound",0);
		SoundObj.SetActive (false);
	}

	public void ONMusic()
	{

		MusicON.SetActive (true);
		MusicOff.SetActive (false);
		PlayerPrefs.SetInt ("Sound",1);
		SoundObj.SetActive (true);
	}

	void Update () {
	
		// GetKeyDown is true only on the frame the key goes down, so a held key that brought the main
		// menu back does not quit on the next frame.
		if (Input.GetKeyDown (KeyCode.Escape)&&MainMEnu.activeSelf) {

			Application.Quit ();
		}


		// Runs only when level select is shown and the main menu is hidden. The main menu is
		// reactivated but level select is not hidden, so both end up active. Because the quit
		// check above already ran this frame, this press does not also quit.
		if (Input.GetKeyDown (KeyCode.Escape) && !MainMEnu.activeSelf && LevelSelecct.activeSelf) {

			MainMEnu.SetActive (true);
		}

		// levelCheck n hides locks 2 through n and shows n+1 through 15; e.g. levelCheck 5 unlocks
		// levels 2 to 5 and keeps Lock6 to Lock15 shown. Level 1 has no lock. 15 and 16 (level 15
		// unlocked, then completed) hide every lock; other values match no case and leave the locks
		// unchanged. This runs every frame, so a lock toggled elsewhere is reset on the next frame.
		switch (levelCheck) {
		// The first-run value: every lock from 2 to 15 is shown.
		case 1:
			Lock2.SetActive (true);
			Lock3.SetActive (true);
			Lock4.SetActive (true);
			Lock5.SetActive (true);
			Lock6.SetActive (true);
			Lock7.SetActive (true);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 2:
			Lock2.SetActive (false);
			Lock3.SetActive (true);
			Lock4.SetActive (true);
			Lock5.SetActive (true);
			Lock6.SetActive (true);
			Lock7.SetActive (true);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 3:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (true);
			Lock5.SetActive (true);
			Lock6.SetActive (true);
			Lock7.SetActive (true);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 4:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (true);
			Lock6.SetActive (true);
			Lock7.SetActive (true);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 5:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (true);
			Lock7.SetActive (true);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 6:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (true);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 7:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (true);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 8:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (true);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 9:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (true);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 10:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			Lock11.SetActive (true);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 11:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			Lock11.SetActive (false);
			Lock12.SetActive (true);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 12:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			Lock11.SetActive (false);
			Lock12.SetActive (false);
			Lock13.SetActive (true);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 13:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			Lock11.SetActive (false);
			Lock12.SetActive (false);
			Lock13.SetActive (false);
			Lock14.SetActive (true);
			Lock15.SetActive (true);

			break;
		case 14:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			Lock11.SetActive (false);
			Lock12.SetActive (false);
			Lock13.SetActive (false);
			Lock14.SetActive (false);
			Lock15.SetActive (true);

			break;
		case 15:
		case 16:
			Lock2.SetActive (false);
			Lock3.SetActive (false);
			Lock4.SetActive (false);
			Lock5.SetActive (false);
			Lock6.SetActive (false);
			Lock7.SetActive (false);
			Lock8.SetActive (false);
			Lock9.SetActive (false);
			Lock10.SetActive (false);
			Lock11.SetActive (false);
			Lock12.SetActive (false);
			Lock13.SetActive (false);
			Lock14.SetActive (false);
			Lock15.SetActive (false);

			break;
	

		}
	}



	/// <summary>
	/// CarSelect1 to CarSelect3 store the zero-based car indices 0, 1 and 2 under CarSelect, then
	/// load the scene whose build index is the stored Level. For example, Level 7 with the second
	/// car stores 1 and loads build index 7.
	/// </summary>
	public void CarSelect1()
	{

		PlayerPrefs.SetInt ("CarSelect", 0);

		// A LEvel button writes Level before car select opens. If the key were missing, GetInt
		// would return 0 and build index 0 would load.
		Application.LoadLevel (PlayerPrefs.GetInt ("Level"));
	}

	public void CarSelect2()
	{

		PlayerPrefs.SetInt ("CarSelect", 1);

		Application.LoadLevel (PlayerPrefs.GetInt ("Level"));
	}

	public void CarSelect3()
	{

		PlayerPrefs.SetInt ("CarSelect", 2);

		Application.LoadLevel (PlayerPrefs.GetInt ("Level"));
	}
}
