/*
 * Loads the saved music and sound levels into two sliders, defaulting each to 1.0, and applies the
 * slider positions to the 2D camera's and main camera's audio every frame. The two menu buttons
 * save both levels before leaving the scene.
 */
using UnityEngine;

public class SettingMenuController : MonoBehaviour {


    public UISlider slider_Sound;
    public UISlider slider_Music;
    public AudioClip sound_BtnPressed;
    public UICamera cam2D;
    public Camera mainCam;

	// Use this for initialization
	void Start () {
        if(!PlayerPrefs.HasKey("MusicValue"))
        {
            PlayerPrefs.SetFloat("MusicValue",1.0f);
        }
        if(!PlayerPrefs.HasKey("SoundValue"))
        {
            PlayerPrefs.SetFloat("SoundValue", 1.0f);
        }
        slider_Music.sliderValue = PlayerPrefs.GetFloat("MusicValue");
        slider_Sound.sliderValue = PlayerPrefs.GetFloat("SoundValue");
	}
	
	// Update is called once per frame
	void Update () {
        // Volumes follow the sliders live, but they are written to PlayerPrefs only by the button
        // handlers.
        cam2D.audio.volume = slider_Music.sliderValue;
        Camera.main.audio.volume = slider_Sound.sliderValue;

        // Escape leaves without saving, so slider changes made since the last button press are
        // lost.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("MainMenu");
    }

    void ButtonPressed_BackToMenu()
    {
        StoreMusicValue();
        StoreSoundValue();
        // With sound on, the click plays and the scene load waits exactly the clip's length so the
        // click is heard; at 0 the load happens immediately.
        if (PlayerPrefs.GetFloat("SoundValue") > 0)
        {
            Camera.main.audio.PlayOneShot(sound_BtnPressed);
            Invoke("LoadMainMenu", sound_BtnPressed.length);
        }
        else
            LoadMainMenu();

    }
    void LoadMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
   

    void LoadWeaponSelection()
    {
        Application.LoadLevel("WeaponSelection");
    }

    void ButtonPressed_WeaponSelection()
    {
        StoreMusicValue();
        StoreSoundValue();
        if (PlayerPrefs.GetFloat("SoundValue") > 0)
        {
            Camera.main.audio.PlayOneShot(sound_BtnPressed);
            Invoke("LoadWeaponSelection", sound_BtnPressed.length);
        }
        else
            LoadWeaponSelection();
    }

    void StoreMusicValue()
    {
        PlayerPrefs.SetFloat("MusicValue", slider_Music.sliderValue);
    }

    void StoreSoundValue()
    {
        PlayerPrefs.SetFloat("SoundValue", slider_Sound.sliderValue);
    }
}
