using UnityEngine;

/// <summary>
/// Spawns a random zombie in one of the three lanes ahead of the player every few seconds, from the
/// tap-to-play press until the game is over.
/// </summary>
public class RealZombieGenerator : MonoBehaviour {

	public GameObject _player;
	public GameObject[] zombies;
	public float spawnInterval = 3;

	public void TapToPlayPressed()
	{
		GenerateZombie();
	}

	private void GenerateZombie()
	{
		if(!_player.GetComponent<PlayerTiltController>().isGameOver)
		{
			float[] lanes = { -3.5f, 0, 3.5f };
			Instantiate(zombies[Random.Range(0, zombies.Length)],
			            new Vector3(lanes[Random.Range(0, lanes.Length)], 0, _player.transform.position.z + Random.Range(20, 40)), transform.rotation);
			// Paused time (timeScale 0) holds the next spawn back.
			Invoke("GenerateZombie", spawnInterval);
		}
	}
}
