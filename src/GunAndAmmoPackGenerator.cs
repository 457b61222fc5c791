/*
 * Spawns one random gun and one random ammo pack ahead of the player, then repeats every 8 seconds
 * while play runs. TapToPlayPressed sets the start flag and starts the loop. Each call reschedules
 * itself with Invoke, so the chain ends once a call finds the game paused or over.
 */
using UnityEngine;

public class GunAndAmmoPackGenerator : MonoBehaviour {

	public GameObject _player;
	public GameObject[] guns;
	public GameObject[] ammoPacks;
	public bool isGameStarts;
	public bool isGamePaused;
	public bool isGameOver;
	
	public void TapToPlayPressed()
	{
		isGameStarts = true;
		GenerateGunsAndAmmoPacks();
	}
	
	private void GenerateGunsAndAmmoPacks()
	{
		if(isGameStarts && !isGamePaused && !isGameOver)
		{
			// An int Random.Range excludes its upper bound, so subtracting Random.Range(-10, 10)
			// puts the gun -9 to +10 around the player's x, and 30 to 39 units ahead in z.
			Instantiate(guns[Random.Range(0, guns.Length)],
			                             new Vector3(_player.transform.position.x - Random.Range(-10, 10), -1.445373f,
			            _player.transform.position.z +Random.Range(30, 40)), transform.rotation);
			
			// The ammo pack uses the same x spread but lands 30 to 59 units ahead.
			Instantiate(ammoPacks[Random.Range(0, ammoPacks.Length)],
			                                  new Vector3(_player.transform.position.x - Random.Range(-10, 10), -2.875542f,
			            _player.transform.position.z +Random.Range(30, 60)), transform.rotation);
			// Without this reschedule only one pair would spawn.
			Invoke("GenerateGunsAndAmmoPacks", 8);
		}
		else if(isGameStarts && !isGamePaused && isGameOver)
		{
			// Drops any call still pending once the game is over.
			CancelInvoke("GenerateGunsAndAmmoPacks");	
		}
	}
}
