/*
 * Plays the button-click clip or the player-death clip once, on the audio source of the same
 * object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioClip btnClicked;
	public AudioClip playerDie;

	public void Play_BtnClicked()
	{
		audio.PlayOneShot(btnClicked);
	}

	public void Play_playerDie()
	{
		audio.PlayOneShot(playerDie);
	}
}
