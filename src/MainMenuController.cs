/*
 * Main menu. It applies the saved sound and music volumes and quits on Escape. When SoundValue is
 * above zero, each button plays a click and delays its action by the clip's length; otherwise it
 * acts at once. Play opens LoadingSceen on the first launch and WeaponSelection after that,
 * tracked by a flag in PlayerPrefs.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	private int isGamePlayingForFirstTime;
	public UICamera cam2D;
	public Camera mainCam;
	public AudioClip sound_BtnPressed;
	private void Start ()
	{
		Camera.main.audio.volume = PlayerPrefs.GetFloat ("SoundValue");
		cam2D.audio.volume = PlayerPrefs.GetFloat ("MusicValue");

		// The key is created as 0 when it is missing, so the read below always finds it, and 0
		// means Play has not been pressed yet.
		if (!PlayerPrefs.HasKey ("isGamePlayingForFirstTime")) {
			PlayerPrefs.SetInt ("isGamePlayingForFirstTime", 0);
		}
		isGamePlayingForFirstTime = PlayerPrefs.GetInt ("isGamePlayingForFirstTime", 1);
	}

	private void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	private void ButtonPressed_Play ()
	{
		if (PlayerPrefs.GetFloat ("SoundValue") > 0) {
			mainCam.audio.PlayOneShot (sound_BtnPressed);
			Invoke ("LoadSceenOnPlayButtonPressed", sound_BtnPressed.length);
		} else
			LoadSceenOnPlayButtonPressed ();
	}
	private void LoadSceenOnPlayButtonPressed ()
	{
		// Saving 1 here sends every later Play press to WeaponSelection.
		if (isGamePlayingForFirstTime == 0) {
			isGamePlayingForFirstTime = 1;
			PlayerPrefs.SetInt ("isGamePlayingForFirstTime", isGamePlayingForFirstTime);			
			Application.LoadLevel ("LoadingSceen");
		} else
			Application.LoadLevel ("WeaponSelection");
	}

	private void ButtonPressed_MoreGames ()
	{
		if (PlayerPrefs.GetFloat ("SoundValue") > 0) {
			mainCam.audio.PlayOneShot (sound_BtnPressed);
			Invoke ("OpenMoreGamesLink", sound_BtnPressed.length);
		} else
			OpenMoreGamesLink ();
	}
	private void ButtonPressed_Settings ()
	{
		if (PlayerPrefs.GetFloat ("SoundValue") > 0) {
			mainCam.audio.PlayOneShot (sound_BtnPressed);
			Invoke ("LoadSettingsMenu", sound_BtnPressed.length);
		} else
			LoadSettingsMenu ();
	}
	private void LoadSettingsMenu ()
	{
		Application.LoadLevel ("Settings");		
	}
	private void OpenMoreGamesLink ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Northwind%20Studio&hl=en");
	}
}
