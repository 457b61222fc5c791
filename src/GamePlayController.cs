/*
 * Runs the menu flow and the state of a run. Each button handler plays the click sound, sets which
 * of the seven menu panels is active and often asks the ad object for an interstitial. Tap to play
 * calls TapToPlayPressed on five controllers; pause, resume and game over push matching flags into
 * four of them, and Update counts distance only while the player controller reports a started,
 * unpaused, unfinished game. Retry and main menu reload the scene, and the static
 * isRetryBtnPressed tells the next Start which panel to open. The best distance is kept in
 * PlayerPrefs.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour 
{	
	/// <summary>
	/// Optional; every use is null-checked, so the scene runs without it.
	/// </summary>
	public GoogleAnalyticsV3 _googleAnalyticsV3;

	/// <summary>
	/// Static, so it survives Application.LoadLevel; 1 means the reload came from a retry button,
	/// and Start reads it and then sets it back to 0.
	/// </summary>
	public  static int isRetryBtnPressed = 0;


	//referenes of other scrits
	public CameraTiltController _cameraTiltController;
	public RealZombieGenerator _realZombieGenerator;
	public PlayerTiltController _playerTiltController;
	public GunHandler _gunHandler;
	public GunAndAmmoPackGenerator _gunAndAmmoPackGenerator;
	public SoundManager _soundManager;

	// Game status
	public int zombieKilled = 0;
	/// <summary>
	/// Grows by 0.3 on each Update frame of an active run; shown rounded to a whole number and
	/// saved as a truncated int best.
	/// </summary>
	public float distanceCovered = 0f;
	private static bool isStartSessionAnalytics = false;

	// Main Menu Game Object references
	public GameObject _menuMainMenu;
	public GameObject _menuSettings;
	public GameObject _menuTapToPlay;
	public GameObject _menuGamePlay;
	public GameObject _menuGameOver;
	public GameObject _menuPauseMenu;
	public GameObject _menuExitMenu;
	public Share _share;

	// GameOver Object References
	public UILabel _labelDistance;
	public UILabel _labelZombieKilled;
	public UILabel _labelBestDistance;
	public cameraShake _cameraShake;

	// Blood splatter
	public GameObject bloodSplatter;

	// GamePlay Object Reference
	public UILabel _label_GamePlay_Distance;
	public UILabel _label_GamePlay_ZombieKilled;

	// Use this for initialization
	void Awake () 
	{
		// Time scale is global and survives a scene load, so a reload after a pause would
		// otherwise start frozen.
		Time.timeScale = 1;
		zombieKilled = 0;
		distanceCovered = 0;
	}
	
	// Use this for initialization
	void Start () 
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// A fresh launch or a main menu reload leaves the flag at 0, so the main menu opens.
		if (isRetryBtnPressed == 0) 
		{
			_menuMainMenu.SetActive (true);
			_menuSettings.SetActive (false);		
			_menuTapToPlay.SetActive (false);
			_menuGamePlay.SetActive (false);		
			_menuGameOver.SetActive (false);
			_menuPauseMenu.SetActive (false);
			_menuExitMenu.SetActive (false);
		} 
		else if (isRetryBtnPressed == 1)//if retry btn pressed, show tap to play
		{
			// Cleared at once so a later reload without retry goes back to the main menu.
			isRetryBtnPressed = 0;
			_menuMainMenu.SetActive (false);
			_menuSettings.SetActive (false);		
			_menuTapToPlay.SetActive (true);
			_menuGamePlay.SetActive (false);		
			_menuGameOver.SetActive (false);
			_menuPauseMenu.SetActive (false);
			_menuExitMenu.SetActive (false);
		}
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		// The flag is static, so the session starts once a launch, not again on each reload.
		if (!isStartSessionAnalytics) 
		{
			isStartSessionAnalytics = true;

			if (_googleAnalyticsV3 != null)
			{
				_googleAnalyticsV3.StartSession();
			}
		}

		// Logged on every Start, so a retry reload also records a Main Menu screen view although
		// it opens tap to play.
		if (_googleAnalyticsV3 != null) 
		{
			_googleAnalyticsV3.LogScreen( "Main Menu" );
			Debug.Log("Google Analytics main Menu");
		}
	}

	#region Main Menu Functions
	public void BtnPressed_MainMenu_Play()
	{
		_soundManager.Play_BtnClicked ();
		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (false);
		_menuTapToPlay.SetActive (true);
		_menuGamePlay.SetActive (false);
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
		_menuExitMenu.SetActive (false);
		// SendMessage reaches any component on the object named GoogleMobileAdsObj that has a
		// ShowInterstitial method, as GoogleMobileAdsImplement does; that object must exist, or
		// Find returns null and the call throws.
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
	}

	public void BtnPressed_MainMenu_Settings()
	{
		_soundManager.Play_BtnClicked ();
		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (true);
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (false);
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
		_menuExitMenu.SetActive (false);
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
	}

	public void BtnPressed_MainMenu_Share()
	{
		_soundManager.Play_BtnClicked ();
		_share.CallToShareMethod ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
	}

	public void BtnPressed_MainMenu_RateUs()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.runner");
	}

	public void BtnPressed_MainMenu_MoreGames()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	public void BtnPressed_MainMenu_Exit()
	{
		_soundManager.Play_BtnClicked ();
		_soundManager.Play_BtnClicked ();
		_soundManager.Play_BtnClicked ();
		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (false);
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (false);
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
		// Only the exit panel stays on; its buttons are handled by the Btn_pressed_ExitMenu
		// methods below.
		_menuExitMenu.SetActive (true);
	}


	#endregion

	#region Settings Menu Functions
	public void BtnPressed_SettingsMenu_Cancel()
	{
		_soundManager.Play_BtnClicked ();
		_menuMainMenu.SetActive (true);
		_menuSettings.SetActive (false);		
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (false);		
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
		_menuExitMenu.SetActive (false);
		// Shows an interstitial straight through HZInterstitialAd instead of through the ad object
		// that most handlers use.
		HZInterstitialAd.show("default");
	}
	#endregion

	#region GamePlay Functions
	public void BtnPressed_GamePlay_Pause()
	{
		HZInterstitialAd.show("default");
		_soundManager.Play_BtnClicked ();
		// Only these four controllers get the pause flag. Time scale 0 freezes physics and scaled
		// timers, but Update still runs, so each controller's own flag check is what halts its
		// per-frame work.
		_playerTiltController.isGamePaused = true;
		_cameraTiltController.isGamePaused = true;
		_gunAndAmmoPackGenerator.isGamePaused = true;
		_gunHandler.isGamePaused = true;

		Time.timeScale = 0;

		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (false);		
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (false);		
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (true);
		_menuExitMenu.SetActive (false);
	}
		
	#endregion
	#region PauseMenu
	public void BtnPressed_PausedMenu_Resume()
	{
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		_soundManager.Play_BtnClicked ();
		// Must clear the same four flags the pause handler set, and restore time scale 1, or the
		// run stays frozen.
		_playerTiltController.isGamePaused = false;
		_cameraTiltController.isGamePaused = false;
		_gunHandler.isGamePaused = false;
		_gunAndAmmoPackGenerator.isGamePaused = false;

		Time.timeScale = 1;
		
		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (false);		
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (true);		
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
		_menuExitMenu.SetActive (false);
	}

	public void BtnPressed_PausedMenu_Retry()
	{
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		_soundManager.Play_BtnClicked ();
		// Restored before reloading because the pause left the global time scale at 0.
		Time.timeScale = 1;
		// Read by the reloaded scene's Start to skip the main menu and open tap to play.
		isRetryBtnPressed = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void BtnPressed_PausedMenu_MainMenu()
	{
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		_soundManager.Play_BtnClicked ();
		Time.timeScale = 1;
		// Reloads without setting the retry flag, so the new Start opens the main menu.
		Application.LoadLevel (Application.loadedLevel);
	}

	#endregion

	/// <summary>
	/// Ends the run: records the failure, shakes the camera, updates the best distance, stops the
	/// four controllers and hides every panel but game over, which appears three seconds later.
	/// </summary>
	public void GameOverMenu()
	{
		if (_googleAnalyticsV3 != null)
		{
			_googleAnalyticsV3.LogEvent(new EventHitBuilder()
			                            .SetEventCategory("Game Status:")
			                            .SetEventAction("Failed :"));
		}

		bloodSplatter.SetActive (true);

		_cameraShake.isGameOver = true;
		_cameraShake.Shake ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		_soundManager.Play_playerDie ();
		int bestDistance;
		bestDistance = PlayerPrefs.GetInt("BestDistance",0);
		// Example: saved best 120 and a run of 95.7 show 120 and save nothing; a run of 130.4
		// truncates to 130, which is saved and shown. A run equal to the best also takes the else
		// branch and rewrites the same value.
		if (bestDistance > distanceCovered){
			
			_labelBestDistance.text = bestDistance.ToString("0");
		
		}else{
			
			bestDistance = (int)distanceCovered;	
			PlayerPrefs.SetInt("BestDistance",bestDistance);
			_labelBestDistance.text = bestDistance.ToString("0");
		}
		// ToString("0") rounds, so a run of 130.6 shows 131 here while the saved best shows 130.
		_labelDistance.text = distanceCovered.ToString("0");
		_labelZombieKilled.text = zombieKilled.ToString();

		_playerTiltController.isGameOver = true;
		_cameraTiltController.isGameOver = true;
		_gunHandler.isGameOver = true;
		_gunAndAmmoPackGenerator.isGameOver = true;

		// The game over panel stays off here; Display_GameOverMenu_afterDelay turns it on.
		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (false);		
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (false);		
		_menuPauseMenu.SetActive (false);
		_menuExitMenu.SetActive (false);

		// Invoke uses scaled time; game over leaves time scale at 1, so the three seconds do pass.
		Invoke ("Display_GameOverMenu_afterDelay", 3);
	}

	void Display_GameOverMenu_afterDelay()
	{
		bloodSplatter.GetComponent<UITexture> ().alpha = 50;
		_menuGameOver.SetActive (true);

	}

	public void BtnPressed_GameOverMenu_Retry()
	{
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		_soundManager.Play_BtnClicked ();
		Time.timeScale = 1;
		// Same reload path as the pause menu retry: time scale back to 1 and the flag set for the
		// next Start.
		isRetryBtnPressed = 1;
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void BtnPressed_GameOverMenu_MainMenu()
	{
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		_soundManager.Play_BtnClicked ();
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Starts the run on five controllers, including the zombie generator, which the pause and game
	/// over paths leave alone.
	/// </summary>
	public void BtnPressed_GamePlay_TapToPlay()
	{
		if (_googleAnalyticsV3 != null) 
		{
			_googleAnalyticsV3.LogScreen( "Game Play" );
		}
		_soundManager.Play_BtnClicked ();
		_cameraTiltController.TapToPlayPressed ();
		_realZombieGenerator.TapToPlayPressed ();
		_playerTiltController.TapToPlayPressed();
		_gunHandler.TapToPlayPressed ();
		_gunAndAmmoPackGenerator.TapToPlayPressed ();

		_menuMainMenu.SetActive (false);
		_menuSettings.SetActive (false);		
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (true);		
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
	}
	
	public void Btn_pressed_ExitMenu_Yes()
	{
        // Has no effect while running in the editor.
        Application.Quit();
	}
	public void Btn_pressed_ExitMenu_No()
	{
		_soundManager.Play_BtnClicked ();
		_menuMainMenu.SetActive (true);
		_menuSettings.SetActive (false);		
		_menuTapToPlay.SetActive (false);
		_menuGamePlay.SetActive (false);		
		_menuGameOver.SetActive (false);
		_menuPauseMenu.SetActive (false);
		_menuExitMenu.SetActive (false);
	}
	public void Btn_pressed_ExitMenu_MoreGames()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Btn_pressed_ExitMenu_RateUs()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.runner");
	}
	public void Btn_pressed_ExitMenu_HotGame1()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game1");
	}
	public void Btn_pressed_ExitMenu_HotGame2()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game2");
	}
	public void Btn_pressed_ExitMenu_HotGame3()
	{
		_soundManager.Play_BtnClicked ();
		GameObject.Find("GoogleMobileAdsObj").SendMessage ("ShowInterstitial");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game3");
	}


    // Update is called once per frame
    void Update ()
    {
        // Only the player controller's flags gate the counter. Distance rises 0.3 per frame, not
        // per second, so at 60 frames per second a run gains 18 each second; time scale 0 does not
        // stop Update, so the pause flag is what halts it.
        if (_playerTiltController.isGameStarts && !_playerTiltController.isGamePaused && !_playerTiltController.isGameOver)
        {
            distanceCovered += 0.3f;
            _label_GamePlay_Distance.text = distanceCovered.ToString("0");
            _label_GamePlay_ZombieKilled.text = zombieKilled.ToString("0");
        }
	}
}
