/*
 * Reads from PlayerPrefs how many weapons are unlocked, hides the lock image and sets "UNEQUIPED"
 * on that many leading slots, and lets the player equip an unlocked weapon, saving its index as
 * SelectedWeapon. The Play and Missions buttons play a click at the saved sound level and load the
 * next scene once the clip ends.
 */
using UnityEngine;

public class WeaponSelection : MonoBehaviour {
    public UILabel[] label_WeaponInfo;    
    public GameObject[] lockedImage;
    /// <summary>
    /// A count, not an index: slots 0 through this value minus 1 are unlocked, and 0 means none.
    /// </summary>
    int currentUnlockedWeapon;
    int clickedWeapon;
    int SelectedWeaponNumber=-1;
    public AudioClip sound_BtnPressed;
    public Camera cam2D;
	// Use this for initialization
	void Start () {
        // The 2D camera's volume uses the saved music level.
        cam2D.audio.volume = PlayerPrefs.GetFloat("MusicValue");
        if(!PlayerPrefs.HasKey("CurrrentUnlockedWeapon"))
        {
            PlayerPrefs.SetInt("CurrrentUnlockedWeapon", 0);
        }
        currentUnlockedWeapon =  PlayerPrefs.GetInt("CurrrentUnlockedWeapon",0);
        DisplayLocksOnLockedItems();
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("Settings");
	}

    void DisplayLocksOnLockedItems()
    {
        // Only unlocked slots change; locked slots keep whatever their lock image and label
        // already show.
        for(int i =0;i<currentUnlockedWeapon;++i)
        {
            lockedImage[i].SetActive(false);
            label_WeaponInfo[i].text="UNEQUIPED";
        }
    }

    void Buttonpressed_Play()
    {

       
        if (PlayerPrefs.GetFloat("SoundValue") > 0)
        {
            Camera.main.audio.volume = PlayerPrefs.GetFloat("SoundValue");
            Camera.main.audio.PlayOneShot(sound_BtnPressed);
            Invoke("LoadGamePlay", sound_BtnPressed.length);
        }
        else
            LoadGamePlay();
    }
    void LoadGamePlay()
    {
        Application.LoadLevel("LoadingSceen");
    }

    void Buttonpressed_Missions()
    {
        if (PlayerPrefs.GetFloat("SoundValue") > 0)
        {
            Camera.main.audio.volume = PlayerPrefs.GetFloat("SoundValue");
            Camera.main.audio.PlayOneShot(sound_BtnPressed);
            Invoke("LoadMissionLevel", sound_BtnPressed.length);
        }
        else
            LoadMissionLevel();
    }
    void LoadMissionLevel()
    {
        Application.LoadLevel("MissionMenu");
    }
    void WeaponClicked_Mace()
    {
        clickedWeapon = (int)Weapons.Mace ;
        // Mace is index 0, so one unlocked weapon is enough; ChainSaw at index 1 needs at least
        // two.
        if (currentUnlockedWeapon > clickedWeapon)
        {
            Debug.Log("Weapon Selected : " + clickedWeapon);
            EquipedWeaponStoreAndDisplay(clickedWeapon);
        }
        else
        {
            Debug.Log("Weapon Locked : " + clickedWeapon);
        }
    }

    void WeaponClicked_ChainSaw()
    {
        clickedWeapon = (int)Weapons.ChainSaw;
        if (currentUnlockedWeapon > clickedWeapon)
        {
            Debug.Log("Weapon Selected : " + clickedWeapon);
            EquipedWeaponStoreAndDisplay(clickedWeapon);

        }
        else
        {
            Debug.Log("Weapon Locked : " + clickedWeapon);
        }
    }

    void EquipedWeaponStoreAndDisplay(int WeaponToEquip)
    {
        // Rewrites every unlocked label so only the chosen one reads "EQUIPED"; the choice is
        // saved only when its index is below the unlocked count.
        for (int i = 0; i < currentUnlockedWeapon; ++i)
        {
            if (i == WeaponToEquip)
            {
                label_WeaponInfo[WeaponToEquip].text = "EQUIPED";
                PlayerPrefs.SetInt("SelectedWeapon", WeaponToEquip);
            }
            else
            {
                label_WeaponInfo[i].text = "UNEQUIPED";
            }
        }
    }
    enum Weapons { Mace=0, ChainSaw};
}
