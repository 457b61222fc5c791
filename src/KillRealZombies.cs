/*
 * Links a zombie's collider to the RealZombieHandler on refParentTrans. A bullet hit marks the
 * zombie dead, and touching the Player while the zombie is alive ends the game. Start looks up all
 * three references, so those objects must exist in the scene at that point.
 */
using UnityEngine;

public class KillRealZombies : MonoBehaviour {
	
	public Transform refParentTrans;
	private RealZombieHandler _refRealZombieHandler;
	private PlayerTiltController _playerTiltController;
	private GamePlayController _gamePlayController;
	
	void Start () {
		_refRealZombieHandler = refParentTrans.gameObject.GetComponent<RealZombieHandler>();
		_playerTiltController = GameObject.Find("FPSPlayerController").GetComponent<PlayerTiltController>();
		_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
	}
	

	void Update () {
	
	}
	
	public void GetBulletHit()
	{
		_refRealZombieHandler.ZombieDied();
		// The flag stops later trigger contact with this zombie from ending the game.
		_refRealZombieHandler.isThisZombieDied = true;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!_refRealZombieHandler.isThisZombieDied && other.collider.tag == "Player")
		{
			Debug.Log("Player Ko Maar Do :) ");
			_playerTiltController.isGameOver = true;
			_gamePlayController.GameOverMenu();
		}
	}
}
