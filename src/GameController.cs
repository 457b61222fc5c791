/*
 * Runs one play session. Play is frozen at timeScale 0 until a tap starts it. Each frame while
 * running, distance is added from the player's speed and compared with the current mission task's
 * target, which moves on to the next task or mission and saves both in PlayerPrefs. The static
 * flags isGameOver and isJumped, together with static fields on the spawner, camera and player
 * scripts, link this class to them. Once isGameOver is true, a single game-over pass stops the
 * spawners, plays a clip and then shows the game-over menu. Task pop-ups stop the player for 3.2
 * seconds, then leave time frozen behind a resume menu until its button restores speed and time.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
	public AudioClip zombieEatingAfterGameOver;
	public AudioClip playerWalking;
	public Camera mainCam, cam2D;
	/// <summary>
	/// Static so other scripts can end the run. The restart and game-over buttons set it back to
	/// false because static values persist across scene loads.
	/// </summary>
	public static bool isGameOver=false;
	/// <summary>
	/// Guards the game-over branch in Update so the clip and the delayed GameOver call are
	/// scheduled once per run.
	/// </summary>
	private bool isGameOverAudioPlayed;
	public GameObject chainSaw;
	public GameObject resumeMenuAfterPopUp;
	public UILabel label_distnceThisRun;
	public MissionManagerClass refManager;
	
	/// <summary>
	/// Copy of playerCoveredDistance that is compared with the current task's target.
	/// </summary>
	private float distanceInThisRun;
	public UILabel label_CurrentMission;
	public static bool isJumped=false;
	public GameObject popUps;
	/// <summary>
	/// Mission and task numbers are 1-based and are read back from PlayerPrefs in Start.
	/// </summary>
	private int currentMissionNumber;
	private int currenttask;
	private int currentTaskValue;
	public GameObject bloodSplater;
	public static bool isAttacked=false;
	public UILabel currentMissionTasksRoDo;
	public UILabel label_DistanceCovered;
	private float playerCoveredDistance;
	private void Start ()
	{
		// Shared statics are reset first, since values left by a previous run survive the scene
		// load.
		RotateCamera.isGameEnds = false;
		RotateCamera.canPlayerMove = false;
		InstantiateEnemy.isGameOver = InstantiateEnemyInPlayersLine.isGameOver = InstantiateHurdles.isGameOver = false;
		mainCam.audio.volume = 0;
		// Missions 4 and later enable the chainsaw object.
		int savedMissionNumber = PlayerPrefs.GetInt ("CurrentMissionNumber", 1);
		if (savedMissionNumber >= 4) {
			chainSaw.SetActive (true);
		}
		PlayerMovement.playerInitialSpeed = 0;
		player.SendMessage ("SetPlayerSpeedFromGameController", 0, SendMessageOptions.DontRequireReceiver);
		currentMissionNumber = PlayerPrefs.GetInt ("CurrentMissionNumber", 1);
		currenttask = PlayerPrefs.GetInt ("currentMissionTaskNo", 1);
		pauseMenu.SetActive (false);
		tapToPlay.SetActive (true);
		// Time stays frozen until TapToPlay sets timeScale back to 1. Update still runs, so input
		// is read.
		Time.timeScale = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// WaitForSeconds uses scaled time and timeScale is 0 here, so the task labels are filled
		// only after play is unfrozen.
		StartCoroutine (printTasks ());
	}
	private IEnumerator printTasks ()
	{
		yield return new WaitForSeconds (0.01f);
		// Indices subtract 1 from the 1-based numbers; for example, mission 2 task 3 reads
		// missionManager[1].tasks[2].
		currentMissionTasksRoDo.text = refManager.missionManager [currentMissionNumber - 1].tasks [currenttask - 1].statementForTask;
		currentTaskValue = refManager.missionManager [currentMissionNumber - 1].tasks [currenttask - 1].valueOfTasks;
		label_CurrentMission.text = "Mission " + currentMissionNumber + " Tasks ";
	}

	// Update is called once per frame
	private void Update ()
	{
		// Escape pauses only after the run has been started by TapToPlay.
		if (Input.GetKeyDown (KeyCode.Escape) && isGameStarts == true) {
			mainCam.audio.volume = 0;
			isGamePaused = true;
			Time.timeScale = 0;
			gamePlayButtons.SetActive (false);
			pauseMenu.SetActive (true);
		}

		if ((isGameOver == false) && (isGameStarts == true) && (isGamePaused == false)) {
			playerCurrentSpeed = PlayerMovement.playerInitialSpeed;
			// Distance grows by speed times 0.15 on every frame. At speed 1 and 60 frames a
			// second, that adds 9 per second.
			playerCoveredDistance = playerCoveredDistance + (playerCurrentSpeed * 0.15f);
			label_DistanceCovered.text =playerCoveredDistance.ToString ("0");
			distanceInThisRun = playerCoveredDistance;
			label_distnceThisRun.text=(System.Convert.ToInt32(distanceInThisRun)).ToString ();
			// In mission 2, distance is zeroed every frame while the player is in a jump (isJumped
			// is set by the jump and cleared on landing), so a jump starts the distance over.
			if(currentMissionNumber==2 && isJumped)
			{
				distanceInThisRun=0;
				playerCoveredDistance=0;
			}
			// Tasks 1 to 3 advance within the same mission. Any later task is treated as the last
			// one, and finishing it moves to task 1 of the next mission.
			if (currenttask < 4) {
				// currentTaskValue holds the target distance of whichever task is current.
				if (distanceInThisRun >= currentTaskValue) {
					// Both counters are zeroed so the next task's target is measured from zero.
					distanceInThisRun = 0;
					playerCoveredDistance = 0;					
					currenttask += 1;
					PlayerPrefs.SetInt ("currentMissionTaskNo", currenttask);
					// The new target is read after the increment. DisplayTasks then stops the
					// player behind the task pop-up.
					currentTaskValue = refManager.missionManager [currentMissionNumber - 1].tasks [currenttask - 1].valueOfTasks;
					DisplayTasks ();
					currentMissionTasksRoDo.text = refManager.missionManager [currentMissionNumber - 1].tasks [currenttask - 1].statementForTask;
					label_CurrentMission.text = "Mission " + currentMissionNumber + " Tasks ";
				}
			} else {
				if (distanceInThisRun >= currentTaskValue) {
					distanceInThisRun = 0;
					playerCoveredDistance = 0;
					currenttask = 1;
					currentMissionNumber += 1;
					PlayerPrefs.SetInt ("CurrentMissionNumber", currentMissionNumber);
					PlayerPrefs.SetInt ("currentMissionTaskNo", currenttask);
					DisplayTasks ();
					currentMissionTasksRoDo.text = refManager.missionManager [currentMissionNumber - 1].tasks [currenttask - 1].statementForTask;
					currentTaskValue = refManager.missionManager [currentMissionNumber - 1].tasks [currenttask - 1].valueOfTasks;
					label_CurrentMission.text = "Mission " + currentMissionNumber + " Tasks ";
				}

			}
		} else if ((isGameOver == true) && (isGameStopedAfterGameOver == false) && (isGameOverAudioPlayed == false)) {
			player.SendMessage("StopSpeedIncrease");
			InstantiateEnemy.isGameOver = InstantiateEnemyInPlayersLine.isGameOver = InstantiateHurdles.isGameOver = true;
			RotateCamera.canPlayerMove=false;
			bloodSplater.SetActive(true);
			isGameOverAudioPlayed = true;
			RotateCamera.isGameEnds=true;
			mainCam.audio.volume = 0;
			player.SendMessage ("SetPlayerSpeedFromGameController", 0, SendMessageOptions.DontRequireReceiver);
			cam2D.audio.PlayOneShot (zombieEatingAfterGameOver);
			// GameOver is scheduled 0.1 s before the clip ends; a 2.5 s clip gives a 2.4 s delay.
			Invoke ("GameOver", zombieEatingAfterGameOver.length - 0.1f);
		} 
		
	}
	/// <summary>
	/// Hides the player, shows the game-over menu and removes every active Enemy and Hurdles
	/// object. It also sets the flag that keeps Update's game-over branch from running again.
	/// </summary>
	private void GameOver ()
	{
		cam2D.audio.volume = 0;
		PlayerMovement.playerInitialSpeed = -playerCurrentSpeed;
		PlayerMovement.playerInitialSpeed=0;
		bloodSplater.SetActive(false);
		CancelInvoke ("GameOver");
		player.SetActive (false);
		isGameStopedAfterGameOver = true;
		gamePlayButtons.SetActive (false);
		gameOverMenu.SetActive (true);
		DestroyEnemyGameObjectsWithTag ("Enemy");
		DestroyHurdlesGameObjectsWithTag ("Hurdles");
	}
	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so inactive tagged objects are left in
	/// place.
	/// </summary>
	private void DestroyHurdlesGameObjectsWithTag (string tag)
	{
		GameObject[] TriggerObjects = GameObject.FindGameObjectsWithTag (tag);
		foreach (GameObject TriggerObject in TriggerObjects) {
			Destroy (TriggerObject);
		} 
	}
	private void DestroyEnemyGameObjectsWithTag (string tag)
	{
		GameObject[] TriggerObjects = GameObject.FindGameObjectsWithTag (tag);
		foreach (GameObject TriggerObject in TriggerObjects) {
			Destroy (TriggerObject);
		} 
	}


	private float playerCurrentSpeed;
	public GameObject tapToPlay, pauseMenu;
	private bool isGameStarts, isGamePaused;
	public GameObject gamePlayButtons;
	
	public GameObject gameOverMenu;
	private bool isGameStopedAfterGameOver;
	public GameObject player;
	
	
	/// <summary>
	/// Unfreezes time and starts the run, then at once opens the task pop-up, which sets speed back
	/// to 0. canPlayerMove stays false until the resume-mission button.
	/// </summary>
	private void TapToPlay ()
	{
		RotateCamera.canPlayerMove = false;
		PlayerMovement.playerInitialSpeed = 1;
		player.SendMessage ("SetPlayerSpeedFromGameController", 1, SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = PlayerPrefs.GetFloat ("MusicValue");
		Time.timeScale = 1;
		tapToPlay.SetActive (false);
		isGameStarts = true;
		DisplayTasks ();
	}
	/// <summary>
	/// isGamePaused makes Update skip distance counting while the pop-up shows. DisablePopUps is an
	/// Invoke on scaled time, so it fires only while timeScale is above 0.
	/// </summary>
	private void DisplayTasks ()
	{
		gamePlayButtons.SetActive (false);
		cam2D.audio.volume = 0;
		popUps.SetActive (true);
		PlayerMovement.playerInitialSpeed = 0;
		player.SendMessage ("SetPlayerSpeedFromGameController", 0, SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = 0;
		cam2D.audio.volume = 0;
		isGamePaused = true;
		Invoke ("DisablePopUps", 3.2f);
	}
	/// <summary>
	/// Freezes time and shows the resume menu. Distance does not grow here even though isGamePaused
	/// is false, because playerInitialSpeed is 0.
	/// </summary>
	private void DisablePopUps ()
	{
		PlayerMovement.playerInitialSpeed = 0;
		player.SendMessage ("SetPlayerSpeedFromGameController", 0, SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = 0;
		cam2D.audio.volume = 0;
		Time.timeScale = 0;
		resumeMenuAfterPopUp.SetActive (true);
		isGamePaused = false;
		popUps.SetActive (false);
	}

	/// <summary>
	/// The only path out of the task pop-up: it restores both camera volumes, time, speed and
	/// player movement.
	/// </summary>
	private void ButtonPressed_ResumeToContinueMission ()
	{
		RotateCamera.canPlayerMove = true;
		gamePlayButtons.SetActive (true);
		cam2D.audio.volume = PlayerPrefs.GetFloat ("MusicValue");
		isGamePaused = false;
		Time.timeScale = 1;
		PlayerMovement.playerInitialSpeed = 1;
		player.SendMessage ("SetPlayerSpeedFromGameController", 1, SendMessageOptions.DontRequireReceiver);
		mainCam.audio.volume = PlayerPrefs.GetFloat ("MusicValue");
		gamePlayButtons.SetActive (true);
		resumeMenuAfterPopUp.SetActive (false);
	}
	private void ButtonPressed_PauseButton ()
	{
		mainCam.audio.volume = 0;
		cam2D.audio.volume = 0;
		isGamePaused = true;
		Time.timeScale = 0;
		gamePlayButtons.SetActive (false);
		pauseMenu.SetActive (true);
	}
	/// <summary>
	/// timeScale is global and carries into the loaded scene, so it is set back to 1 before
	/// loading.
	/// </summary>
	private void ButtonPressed_Restart ()
	{
		cam2D.audio.volume = PlayerPrefs.GetFloat ("MusicValue");
		PlayerMovement.playerInitialSpeed = 1;
		player.SendMessage ("SetPlayerSpeedFromGameController", 1, SendMessageOptions.DontRequireReceiver);
		isGameOver = false;
		isGameStopedAfterGameOver = true;
		Time.timeScale = 1;
		Application.LoadLevel ("LoadingSceen");
	}
	/// <summary>
	/// Restores only the main camera's volume; the 2D camera stays as the pause button left it.
	/// </summary>
	private void ButtonPressed_Resume ()
	{
		mainCam.audio.volume = PlayerPrefs.GetFloat ("MusicValue");
		isGamePaused = false;
		Time.timeScale = 1;
		gamePlayButtons.SetActive (true);
		pauseMenu.SetActive (false);
	}
	private void ButtonPressed_Home ()
	{
		PlayerMovement.playerInitialSpeed = 1;
		player.SendMessage ("SetPlayerSpeedFromGameController", 1, SendMessageOptions.DontRequireReceiver);
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	/// <summary>
	/// isGameOver is cleared here because the static would otherwise still be true in the next
	/// session.
	/// </summary>
	private void ButtonPressed_GameOver_Home ()
	{
		PlayerMovement.playerInitialSpeed = 1;
		player.SendMessage ("SetPlayerSpeedFromGameController", 1, SendMessageOptions.DontRequireReceiver);
		isGameOver = false;
		isGameStopedAfterGameOver = true;
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
	private void ButtonPressed_GameOver_Retry ()
	{
		PlayerMovement.playerInitialSpeed = 1;
		player.SendMessage ("SetPlayerSpeedFromGameController", 1, SendMessageOptions.DontRequireReceiver);
		isGameOver = false;
		isGameStopedAfterGameOver = true;
		Time.timeScale = 1;
		Application.LoadLevel ("LoadingSceen");
	}
}
