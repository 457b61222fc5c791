/*
 * Sets the 2D camera's music volume from saved settings. Its button plays a click at the saved
 * sound volume and delays loading LoadingSceen by the clip's length when sound is on.
 */
using UnityEngine;

public class MissionMenuController : MonoBehaviour
{
	public AudioClip sound_BtnPressed;
	public Camera cam2D;

	// Use this for initialization
	private void Start ()
	{
		cam2D.audio.volume = PlayerPrefs.GetFloat ("MusicValue");
	}

	private void MainSceneButtonPressed ()
	{
		if (PlayerPrefs.GetFloat ("SoundValue") > 0) {
			Camera.main.audio.volume = PlayerPrefs.GetFloat ("SoundValue");
			Camera.main.audio.PlayOneShot (sound_BtnPressed);
			Invoke ("LoadMainGamePlayScene", sound_BtnPressed.length);
		} else
			LoadMainGamePlayScene ();
	}
	private void LoadMainGamePlayScene ()
	{
		Application.LoadLevel ("LoadingSceen");
	}
}
